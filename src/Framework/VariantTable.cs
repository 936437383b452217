/*
 * Key-value store whose entries wrap an int, long, float, string or object payload in a
 * VariantValue. The dictionary is created lazily by the first setter. Each getter returns the
 * caller's default when the table or the key is missing. Otherwise it reads the field that matches
 * its own type, whichever setter wrote the entry. Setting a key replaces its whole entry, so a key
 * keeps only the last value written.
 */
using System.Collections.Generic;

namespace Framework
{
    public class VariantTable
    {
        private Dictionary<string, VariantValue> m_Table;

        /// <summary>
        /// Only setters call this, so a table that is only read or cleared never allocates.
        /// </summary>
        private void CreateTableIfNot()
        {
            if(m_Table == null)
            {
                m_Table = new Dictionary<string, VariantValue>();
            }
        }

        public bool Contains(string key)
        {
            // Returns false on a table that was never written. Once the table exists, a null key
            // throws from the dictionary.
            return m_Table != null && m_Table.ContainsKey(key);
        }

        public void SetInt(string key, int value)
        {
            CreateTableIfNot();
            // A fresh VariantValue replaces the previous entry, so fields set earlier under this
            // key are not kept.
            m_Table[key] = new VariantValue() { iValue = value };
        }

        public int GetInt(string key, int _default = 0)
        {
            // Every getter returns the default before the table exists, instead of reading from a
            // null dictionary.
            if(m_Table == null) return _default;
            VariantValue val;
            if(m_Table.TryGetValue(key, out val))
            {
                return val.iValue;
            }
            return _default;
        }

        public void SetLong(string key, long value)
        {
            CreateTableIfNot();
            m_Table[key] = new VariantValue() { lValue = value };
        }

        public long GetLong(string key, long _default = 0L)
        {
            if(m_Table == null) return _default;
            VariantValue val;
            if(m_Table.TryGetValue(key, out val))
            {
                return val.lValue;
            }
            return _default;
        }

        public void SetFloat(string key, float value)
        {
            CreateTableIfNot();
            m_Table[key] = new VariantValue() { fValue = value };
        }

        public float GetFloat(string key, float _default = 0)
        {
            if(m_Table == null) return _default;
            VariantValue val;
            if(m_Table.TryGetValue(key, out val))
            {
                return val.fValue;
            }
            return _default;
        }

        public void SetString(string key, string value)
        {
            CreateTableIfNot();
            m_Table[key] = new VariantValue() { oValue = value };
        }

        public string GetString(string key, string _default = "")
        {
            if(m_Table == null) return _default;
            VariantValue val;
            if(m_Table.TryGetValue(key, out val))
            {
                // The cast throws InvalidCastException if the key was set through SetObject with a
                // non-string. A stored null comes back as null, not as the default.
                return (string)val.oValue;
            }
            return _default;
        }

        public void SetObject(string key, object value)
        {
            CreateTableIfNot();
            // SetString and SetObject both write oValue, so GetObject can read a string entry and
            // GetString can read an object entry that holds a string.
            m_Table[key] = new VariantValue() { oValue = value };
        }

        public object GetObject(string key, object _default = null)
        {
            if(m_Table == null) return _default;
            VariantValue val;
            if(m_Table.TryGetValue(key, out val))
            {
                return val.oValue;
            }
            return _default;
        }

        public void Clear()
        {
            if(m_Table != null)
            {
                // The dictionary stays allocated, so later sets reuse it and Contains keeps
                // working.
                m_Table.Clear();
            }
        }
    }
}
