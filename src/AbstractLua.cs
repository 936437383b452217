/*
 * Defines a ScriptableObject base for a Lua runtime in which every method is a virtual no-op or
 * returns an empty default, so a subclass overrides only what it needs. Main calls Awake on it,
 * then Init, LoadBundle and Require once resources are ready, and Update every frame.
 */
using UnityEngine;
using XLua;

public abstract class AbstractLua : ScriptableObject
{
    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void LateUpdate()
    {
    }

    public virtual void FixedUpdate()
    {
    }

    /// <summary>
    /// Returns null unless overridden, so code holding only the base type gets no LuaEnv.
    /// </summary>
    public virtual LuaEnv GetLuaEnv()
    {
        return null;
    }

    public virtual void Init()
    {
    }

    public virtual void Dispose()
    {
    }

    public virtual byte[] LoadFile(string path)
    {
        return null;
    }

    public virtual byte[] LoadFile(string path, string extension)
    {
        return null;
    }

    public virtual string LoadFileText(string path)
    {
        return "";
    }

    public virtual string LoadFileText(string path, string extension)
    {
        return "";
    }

    public virtual bool Exists(string path)
    {
        return false;
    }

    public virtual bool Exists(string path, string extension)
    {
        return false;
    }

    public virtual void LoadBundle()
    {
    }

    public virtual void UnloadBundle()
    {
    }

    public virtual void Tick()
    {
    }

    public virtual void Require(string filepath, bool reload = false)
    {
    }

    public virtual void GetGlobal<T>(string path, out T value)
    {
        value = default(T);
    }

    public virtual T GetGlobal<T>(string path)
    {
        return default(T);
    }
}
