// Stand-in for the Unity engine (a host program, not rebuilt): the Android Java bridge as plain
// holders. There is no Java VM on this desktop build: calls reach nothing and typed calls give the
// type's default.
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args) { }

        public T Call<T>(string methodName, params object[] args) { return default(T); }

        public T GetStatic<T>(string fieldName) { return default(T); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}

namespace UnityEngine.Android
{
}
