/*
 * Typed PlayerPrefs entries that load on construction and write only on change. A shared nesting
 * counter defers PlayerPrefs.Save while batched updates run. BeginUpdate and EndUpdate must be
 * paired: the outermost EndUpdate performs the flush, and Save inside a batch does nothing.
 */
using UnityEngine;
using System;

namespace Framework
{
    //options to avoid IO blocking when batch update
    public class PlayerPrefsValue
    {
        static protected int m_Save = 0;
        static public void BeginUpdate()
        {
            ++m_Save;
        }
        static public void EndUpdate()
        {
            // An unmatched EndUpdate pushes the counter below zero. After that, no Save fires
            // until the counter climbs back to zero.
            if (--m_Save == 0)
                PlayerPrefs.Save();
        }
        static public void Save()
        {
            if (m_Save == 0)
                PlayerPrefs.Save();
        }
    }
    public abstract class PlayerPrefsValueT<T> : PlayerPrefsValue
    {
        public string key;
        public T value;
        protected abstract T DoGet( T _default);
        protected abstract void DoSet();
        public PlayerPrefsValueT(string key, T _default)
        {
            this.key = key;
            // DoGet is called from the base constructor, so key is already set for it, but the
            // subclass's constructor body has not run yet.
            this.value = DoGet(_default);
        }
        public void Set(T value)
        {
            // object.Equals handles null on either side. An unchanged value skips both the write
            // and the save.
            if(!object.Equals(this.value, value))
            {
                this.value = value;
                DoSet();
                PlayerPrefsValue.Save();
            }
        }
    }
}
