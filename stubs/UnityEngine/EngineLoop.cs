// Stand-in for the Unity engine: MonoBehaviour, coroutines and the frame loop that the Host drives.
// Each frame runs, in Unity's order, FixedUpdate, the input (touches and keys, as NGUI takes them
// in the Update phase), Update, LateUpdate, the coroutines, then the destroys queued by
// Object.Destroy and a level load; game time advances by Time.fixedDeltaTime a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_bAwoken;
        internal bool m_bStarted;
        internal bool m_bLive;
        internal List<Coroutine> m_listCoroutines = new List<Coroutine>();

        internal void ResetLife()
        {
            m_bAwoken = m_bStarted = m_bLive = false;
            m_listCoroutines = new List<Coroutine>();
        }

        /// <summary>
        /// The first step runs whatever the behaviour's state. Unity refuses to start a coroutine
        /// on an inactive GameObject: it logs an error and runs nothing.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            m_listCoroutines.Add(c);
            // Unity runs a coroutine up to its first yield at once.
            EngineLoop.Step(this, c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, 0);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            m_listCoroutines.RemoveAll(c => c.m_cRoutine == routine);
        }

        public void StopAllCoroutines()
        {
            m_listCoroutines.Clear();
        }

        /// <summary>
        /// The delayed call is an ordinary coroutine, so StopCoroutine or StopAllCoroutines cancels
        /// it. In Unity, Invoke is kept apart from coroutines and only CancelInvoke stops it.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            StartCoroutine(EngineLoop.Delay(this, methodName, time));
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator m_cRoutine;
        internal float m_fWaitUntil;
        internal Coroutine m_cWaitFor;
        internal bool m_bDone;

        internal Coroutine(IEnumerator routine)
        {
            m_cRoutine = routine;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_fSeconds;

        public WaitForSeconds(float seconds)
        {
            m_fSeconds = seconds;
        }
    }

    /// <summary>
    /// The engine's frame loop. Not a Unity API: the Host and the tests call RunFrame.
    /// </summary>
    public static class EngineLoop
    {
        private static readonly List<MonoBehaviour> s_listLive = new List<MonoBehaviour>();
        private static readonly List<Object> s_listDestroy = new List<Object>();
        private static readonly Queue<Action> s_queuePosted = new Queue<Action>();
        private static readonly Dictionary<string, MethodInfo> s_dicMethods = new Dictionary<string, MethodInfo>();
        private static bool s_bLoadLevel;

        /// <summary>Builds the start scene's objects again when the game reloads its level.</summary>
        public static Action SceneBuilder;

        /// <summary>Runs an action at the start of the next frame (answers of the Android activity).</summary>
        public static void Post(Action action)
        {
            lock (s_queuePosted)
                s_queuePosted.Enqueue(action);
        }

        public static void RunFrame()
        {
            RunFrame(null);
        }

        /// <summary>One frame; input, if given, is the player's touch or key of this frame.</summary>
        public static void RunFrame(Action input)
        {
            List<Action> posted = new List<Action>();
            lock (s_queuePosted)
            {
                while (s_queuePosted.Count > 0)
                    posted.Add(s_queuePosted.Dequeue());
            }
            foreach (Action a in posted)
                a();

            MonoBehaviour[] live = s_listLive.ToArray();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.m_bLive && !mb.m_bStarted)
                {
                    mb.m_bStarted = true;
                    Invoke(mb, "Start", null, false);
                }
            }
            // FixedUpdate runs exactly once each frame, before Update. Unity runs it on a fixed
            // time step, so a frame may get none or several.
            foreach (MonoBehaviour mb in live)
            {
                if (mb.m_bLive)
                    Invoke(mb, "FixedUpdate", null, false);
            }
            if (input != null)
                input();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.m_bLive)
                    Invoke(mb, "Update", null, false);
            }
            Input.EndFrame();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.m_bLive)
                    Invoke(mb, "LateUpdate", null, false);
            }
            Time.Advance();
            // Coroutines resume here, after LateUpdate and after game time has advanced. Unity
            // resumes coroutines waiting on null or WaitForSeconds after Update and before
            // LateUpdate.
            foreach (MonoBehaviour mb in s_listLive.ToArray())
            {
                foreach (Coroutine c in mb.m_listCoroutines.ToArray())
                {
                    if (mb.m_bLive && !c.m_bDone)
                        Step(mb, c);
                }
            }
            Object[] destroy = s_listDestroy.ToArray();
            s_listDestroy.Clear();
            foreach (Object o in destroy)
                o.DestroyNow();
            if (s_bLoadLevel)
            {
                s_bLoadLevel = false;
                foreach (GameObject root in GameObject.s_listRoots.ToArray())
                    root.DestroyNow();
                if (SceneBuilder != null)
                    SceneBuilder();
            }
        }

        internal static void QueueLoadLevel()
        {
            s_bLoadLevel = true;
        }

        /// <summary>The application ends: OnApplicationQuit to every live behaviour, PlayerPrefs saved.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour mb in s_listLive.ToArray())
                Invoke(mb, "OnApplicationQuit", null, false);
            PlayerPrefs.Save();
        }

        internal static void QueueDestroy(Object o)
        {
            if (!s_listDestroy.Contains(o))
                s_listDestroy.Add(o);
        }

        /// <summary>Brings the behaviours of a tree in or out of the frames (Awake, OnEnable, OnDisable).</summary>
        internal static void Refresh(GameObject go)
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            Collect(go, all);
            foreach (MonoBehaviour mb in all)
            {
                GameObject owner = mb.m_cGameObject;
                bool live = owner != null && owner.IsLive(mb);
                if (live && !mb.m_bLive)
                {
                    mb.m_bLive = true;
                    s_listLive.Add(mb);
                    if (!mb.m_bAwoken)
                    {
                        mb.m_bAwoken = true;
                        Invoke(mb, "Awake", null, false);
                    }
                    if (mb.m_bLive)
                        Invoke(mb, "OnEnable", null, false);
                }
                else if (!live && mb.m_bLive)
                {
                    mb.m_bLive = false;
                    s_listLive.Remove(mb);
                    Invoke(mb, "OnDisable", null, false);
                }
            }
        }

        private static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            foreach (Component c in go.m_listComponents.ToArray())
            {
                if (c is MonoBehaviour)
                    list.Add((MonoBehaviour)c);
            }
            foreach (Transform child in go.transform.m_listChildren.ToArray())
                Collect(child.gameObject, list);
        }

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            MethodInfo found;
            lock (s_dicMethods)
            {
                if (s_dicMethods.TryGetValue(key, out found))
                    return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= argCount && !m.IsGenericMethodDefinition)
                    {
                        if (found == null || m.GetParameters().Length > found.GetParameters().Length)
                            found = m;
                    }
                }
                if (found != null)
                    break;
            }
            lock (s_dicMethods)
                s_dicMethods[key] = found;
            return found;
        }

        /// <summary>Calls a message method by name; a returned IEnumerator runs as a coroutine.</summary>
        internal static bool Invoke(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, withArg ? 1 : 0);
            if (m == null)
                return false;
            object[] args = m.GetParameters().Length == 1 ? new object[] { arg } : null;
            object result;
            try
            {
                result = m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return true;
            }
            if (result is IEnumerator)
                mb.StartCoroutine((IEnumerator)result);
            return true;
        }

        internal static void Step(MonoBehaviour mb, Coroutine c)
        {
            if (c.m_cWaitFor != null && !c.m_cWaitFor.m_bDone)
                return;
            if (Time.time < c.m_fWaitUntil)
                return;
            bool more;
            try
            {
                more = c.m_cRoutine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                c.m_bDone = true;
                mb.m_listCoroutines.Remove(c);
                return;
            }
            object y = c.m_cRoutine.Current;
            c.m_cWaitFor = null;
            if (y is WaitForSeconds)
                c.m_fWaitUntil = Time.time + ((WaitForSeconds)y).m_fSeconds;
            else if (y is Coroutine)
                c.m_cWaitFor = (Coroutine)y;
        }

        internal static IEnumerator Delay(MonoBehaviour mb, string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Invoke(mb, methodName, null, false);
        }
    }
}
