/*
 * Holds a single transform reference that Lua code reads and assigns.
 */
using DG.Tweening;
using UnityEngine;

namespace Framework
{
    public class MoveToPlayer
    {
        public Transform targetTrans;
    }
}
