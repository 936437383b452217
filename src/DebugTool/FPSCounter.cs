/*
 * Counts frames and unscaled seconds, and publishes their ratio each time the seconds reach
 * interval.
 */
using UnityEngine;

namespace DebugTool
{
    /// <summary>Frames per second, averaged over each interval of unscaled time.</summary>
    public class FPSCounter : MonoBehaviour
    {
        public float interval = 0.5f;
        public float fps { get; private set; }

        private int m_Frames;
        private float m_Time;

        void Update()
        {
            m_Frames++;
            m_Time += Time.unscaledDeltaTime;
            if (m_Time >= interval)
            {
                // The count is divided by the measured time, not by interval: 30 frames over 0.6 s
                // gives 50, not 60.
                fps = m_Frames / m_Time;
                m_Frames = 0;
                m_Time = 0;
            }
        }
    }
}
