/*
 * Holds one static flag; a call raises it so drawbridges waiting on it start turning.
 */
using UnityEngine;

namespace Framework
{
    public class DrawbridgeEvent {
        public static bool IsEcptoma = false;

        public static void SetDrawbridgeRotate() { 
                IsEcptoma = true; 
            }
        
    }
}
