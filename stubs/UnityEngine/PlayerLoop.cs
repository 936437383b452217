// Stand-in for the Unity engine (a host program, not rebuilt): the player loop. Each frame runs posted
// SynchronizationContext work and scene loads, then Start, FixedUpdate, Update, Invoke, coroutines,
// LateUpdate, rendering, one OnGUI pass, end-of-frame coroutines and the destroys of the frame. Run() loops until
// Application.Quit(); Step() runs one frame (tests drive it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<Func<bool>> s_Pumps = new List<Func<bool>>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static LoopContext s_Context;
        internal static bool s_Quit;

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float time, repeat;
        }

        sealed class LoopContext : SynchronizationContext
        {
            readonly Queue<KeyValuePair<SendOrPostCallback, object>> m_Queue = new Queue<KeyValuePair<SendOrPostCallback, object>>();
            public override void Post(SendOrPostCallback d, object state)
            {
                lock (m_Queue) m_Queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }
            /// <summary>
            /// Send runs the callback at once on the calling thread in this stub; Unity's
            /// main-thread context, called from another thread, waits until the main thread has run
            /// it.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) { d(state); }
            public void Drain()
            {
                while (true)
                {
                    KeyValuePair<SendOrPostCallback, object> item;
                    lock (m_Queue)
                    {
                        if (m_Queue.Count == 0) return;
                        item = m_Queue.Dequeue();
                    }
                    Guard(() => item.Key(item.Value));
                }
            }
        }

        /// <summary>Installs the main-thread SynchronizationContext (Unity has one on its main thread).</summary>
        public static void Install()
        {
            if (s_Context == null) s_Context = new LoopContext();
            SynchronizationContext.SetSynchronizationContext(s_Context);
        }

        /// <summary>Runs frames until Application.Quit(), pacing them to Application.targetFrameRate.</summary>
        public static void Run()
        {
            Install();
            while (!s_Quit)
            {
                double start = Time.Now;
                Step();
                int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
                // A targetFrameRate of zero or below is paced at 60 frames a second in this stub;
                // Unity instead uses the platform's default rate, which on desktop is not capped.
                int wait = (int)((1.0 / fps - (Time.Now - start)) * 1000);
                if (wait > 0 && !s_Quit) Thread.Sleep(wait);
            }
            foreach (MonoBehaviour b in s_Behaviours.ToArray()) SendMessage(b, "OnApplicationQuit");
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Install();
            Time.BeginFrame();
            Graphics.BeginFrame();
            s_Context.Drain();
            foreach (Func<bool> pump in s_Pumps.ToArray())
                if (!pump()) s_Pumps.Remove(pump);
            SceneManager.ProcessLoads();

            MonoBehaviour[] all = s_Behaviours.ToArray();
            foreach (MonoBehaviour b in all)
            {
                if (!b.m_Started && b.isActiveAndEnabled && !b.m_Destroyed)
                {
                    b.m_Started = true;
                    object r = Call(b, "Start", null, false);
                    if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r, "Start");
                }
            }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                ForEachLive(all, "FixedUpdate");
            }
            ForEachLive(all, "Update");
            RunInvokes();
            RunCoroutines(false);
            ForEachLive(all, "LateUpdate");
            Rendering.Universal.UniversalRenderPipeline.Render();
            GUILayout.BeginPass();
            ForEachLive(all, "OnGUI");
            RunCoroutines(true);
            // Destroys are carried out at the very end of the frame in this stub, after rendering,
            // OnGUI and end-of-frame coroutines. Unity carries them out after the Update loop and
            // before rendering.
            RunDestroys();
        }

        static void ForEachLive(MonoBehaviour[] all, string message)
        {
            foreach (MonoBehaviour b in all)
                if (b.m_Started && b.isActiveAndEnabled && !b.m_Destroyed) SendMessage(b, message);
        }

        /// <summary>Clears the world: every object, coroutine, invoke and scene (used between tests).</summary>
        public static void Reset()
        {
            foreach (GameObject root in SceneManager.AllRootObjects()) root.DestroyNow();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_Pumps.Clear();
            s_Quit = false;
            SceneManager.Reset();
        }

        /// <summary>Adds work polled once a frame on the main thread until it returns false.</summary>
        public static void AddPump(Func<bool> pump) { s_Pumps.Add(pump); }
        internal static bool HasPump(Func<bool> pump) { return s_Pumps.Contains(pump); }

        internal static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
        }

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            MethodInfo m;
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue(key, out m)) return m;
            }
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && mi.GetParameters().Length == argCount && !mi.IsAbstract)
                    {
                        m = mi;
                        break;
                    }
                }
            }
            lock (s_Methods) s_Methods[key] = m;
            return m;
        }

        static MethodInfo Resolve(object target, string name, bool hasArg)
        {
            Type t = target.GetType();
            return hasArg ? FindMethod(t, name, 1) ?? FindMethod(t, name, 0) : FindMethod(t, name, 0) ?? FindMethod(t, name, 1);
        }

        /// <summary>Calls a message method by name (any visibility, no or one argument); returns its result.</summary>
        internal static object Call(object target, string name, object arg, bool hasArg)
        {
            MethodInfo m = Resolve(target, name, hasArg);
            if (m == null) return null;
            object result = null;
            object[] args = m.GetParameters().Length == 1 ? new object[] { arg } : null;
            Guard(() => result = m.Invoke(target, args));
            return result;
        }

        internal static bool SendMessage(object target, string name, object arg = null)
        {
            if (Resolve(target, name, arg != null) == null) return false;
            Call(target, name, arg, arg != null);
            return true;
        }

        internal static void Activate(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.m_Destroyed) return;
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                s_Behaviours.Add(b);
                SendMessage(b, "Awake");
                if (b.m_Destroyed || !b.gameObject.activeInHierarchy) return;
            }
            if (b.m_Enabled && !b.m_EnableCalled)
            {
                b.m_EnableCalled = true;
                SendMessage(b, "OnEnable");
            }
        }

        internal static void Deactivate(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            if (!b.gameObject.activeInHierarchy) StopCoroutines(b, x => true);
            if (b.m_EnableCalled)
            {
                b.m_EnableCalled = false;
                SendMessage(b, "OnDisable");
            }
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                if (b.m_EnableCalled)
                {
                    b.m_EnableCalled = false;
                    SendMessage(b, "OnDisable");
                }
                if (b.m_Awoken) SendMessage(b, "OnDestroy");
                StopCoroutines(b, x => true);
                CancelInvoke(b, null);
                s_Behaviours.Remove(b);
            }
            c.m_Destroyed = true;
            if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in s_Destroys.ToArray())
            {
                if (d.Value > Time.time) continue;
                s_Destroys.Remove(d);
                if (!Object.IsNull(d.Key)) d.Key.DestroyNow();
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Exists(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry i in s_Invokes.ToArray())
            {
                if (i.time > Time.time || !s_Invokes.Contains(i)) continue;
                if (i.repeat > 0) i.time += i.repeat;
                else s_Invokes.Remove(i);
                if (i.owner.m_Destroyed) s_Invokes.Remove(i);
                else Call(i.owner, i.method, null, false);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine, methodName);
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Owner == (object)owner && match(c))
                {
                    c.m_Done = true;
                    s_Coroutines.Remove(c);
                }
            }
        }

        /// <summary>Steps a coroutine until it yields something to wait for; a yielded IEnumerator runs nested at once.</summary>
        static void Advance(Coroutine c)
        {
            c.m_Wait = null;
            c.m_Frame = Time.frameCount;
            while (!c.m_Done)
            {
                if (c.m_Stack.Count == 0)
                {
                    c.m_Done = true;
                    break;
                }
                IEnumerator top = c.m_Stack.Peek();
                bool more = false;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.m_Done = true;
                    break;
                }
                if (!more)
                {
                    c.m_Stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    c.m_Stack.Push((IEnumerator)current);
                    continue;
                }
                WaitForSeconds wfs = current as WaitForSeconds;
                c.m_Wait = wfs != null ? (object)(Time.time + wfs.m_Seconds) : current;
                return;
            }
            s_Coroutines.Remove(c);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done || c.m_Frame == Time.frameCount && !endOfFrame) continue;
                if (c.m_Owner.m_Destroyed)
                {
                    c.m_Done = true;
                    s_Coroutines.Remove(c);
                    continue;
                }
                object w = c.m_Wait;
                bool ready;
                // Any yield that is not matched below resumes in the next frame's Update phase in
                // this stub, WaitForFixedUpdate included, whereas Unity resumes WaitForFixedUpdate
                // after the next FixedUpdate.
                if (w is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame) ready = false;
                else if (w is float) ready = Time.time >= (float)w;
                else if (w is Coroutine) ready = ((Coroutine)w).m_Done;
                else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
                else ready = true;
                if (ready) Advance(c);
            }
        }
    }
}
