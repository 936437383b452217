/*
 * Hooks for pooled objects on allocation and on recycling, where OnRecycle returns a bool.
 */
using Framework;
using UnityEngine;

namespace Framework
{
    public interface IPoolObject
    {
        void OnAlloc();
        bool OnRecycle();
    }
}
