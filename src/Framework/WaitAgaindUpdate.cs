/*
 * Runs a delay, lifetime and interval playback cycle as a state machine held in func, advanced by
 * OnUpdate with the caller's elapsed time. UpdateWait, UpdateRun and UpdateAgain each add time to
 * nowTime; once their duration is reached, they subtract it and switch func, so any overshoot
 * carries into the next phase. Subclasses hook in through Wait, EndWait, Run and End. Looping
 * returns from the interval to the lifetime phase; otherwise End stops playback.
 */
using System;
using UnityEngine;


namespace Framework
{
    public class WaitAgaindUpdate : MonoBehaviour
    {
        [SerializeField]
        [Header("生命周期")]
        [Space(-5)]
        protected float m_LifeTime = 1;

        [SerializeField]
        [Header("播放延时")]
        [Space(-5)]
        protected float m_Delay = 0;

        [SerializeField]
        [Header("重复播放间隔")]
        [Space(-5)]
        protected float m_Interval = 0f;

        [SerializeField]
        [Header("是否循环")]
        [Space(-5)]
        protected bool m_Looping = true;

        [SerializeField]
        [Header("是否播放")]
        [Space(-5)]
        public bool isRun = true;

        [SerializeField]
        [Header("当前时间")]
        [Space(-5)]
        public float nowTime;


        protected Action<float> func;

        public virtual void OnUpdate(float deltaTime)
        {
            if (isRun)
            {
                // A subclass's OnStart must leave func set, or the following call throws on a null
                // delegate.
                if (func == null)
                {
                    OnStart();
                }

                func(deltaTime);
            }
        }

        public virtual void OnStart()
        {
            AgainPlay();
        }

        public virtual void AgainPlay()
        {
            isRun = true;
            func = UpdateWait;
            nowTime = 0;
        }

        /// <summary>
        /// Unlike End, Stop resets func to the delay phase, so resuming replays the whole cycle
        /// from the start.
        /// </summary>
        public virtual void Stop()
        {
            isRun = false;
            func = UpdateWait;
            nowTime = 0;
        }


        public bool IsRun
        {
            get { return isRun; }
            // Setting this to true resumes the current phase; OnStart runs only when no phase has
            // been set yet.
            set
            {
                isRun = value;
                if (isRun)
                {
                    if (func == null)
                    {
                        OnStart();
                    }
                }
            }
        }


        public void UpdateWait(float deltaTime)
        {
            nowTime += deltaTime;
            if (m_Delay <= nowTime)
            {
                // The overshoot carries over: m_Delay 0.5, nowTime 0.45 and a 0.1 step leave
                // nowTime at 0.05 in the lifetime phase.
                nowTime -= m_Delay;
                func = UpdateRun;
                EndWait();
            }
            else
            {
                Wait();
            }
        }

        public void UpdateRun(float deltaTime)
        {
            nowTime += deltaTime;
            // Run is skipped on the frame the lifetime ends, and with m_LifeTime 0 and
            // non-negative steps it is never called.
            if (m_LifeTime <= nowTime)
            {
                nowTime -= m_LifeTime;
                if (m_Looping)
                {
                    func = UpdateAgain;
                }
                else
                {
                    End();
                }
            }
            else
            {
                Run();
            }
        }

        /// <summary>
        /// No hook runs during the interval, so subclasses hold their last Run state until the
        /// lifetime restarts.
        /// </summary>
        public void UpdateAgain(float deltaTime)
        {
            nowTime += deltaTime;
            if (m_Interval <= nowTime)
            {
                nowTime -= m_Interval;
                func = UpdateRun;
            }
        }

        public virtual void Wait()
        {
        }

        public virtual void EndWait()
        {
        }

        public virtual void Run()
        {
        }

        public virtual void End()
        {
            isRun = false;
            nowTime = 0;
        }

    }
}
