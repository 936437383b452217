
/*
 * Holds one animation speed value; each new instance starts at 1.
 */
using UnityEngine;
namespace Framework
{
    public class RoleAnimatorSpeed
    {
        public float AnimatorSpeed { set; get; }
        public RoleAnimatorSpeed()
        {
            AnimatorSpeed = 1;
        }
    }
}
