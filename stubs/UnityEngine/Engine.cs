// Stand-in for the Unity engine's player loop: scene loading, the life-cycle messages, frames on game time, coroutines, delayed destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int resumeFrame;
        internal bool endOfFrame;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public static class Engine
    {
        public const float FrameTime = 1f / 32f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(float at, Action action)> timers = new List<(float, Action)>();
        private static int frame;

        // While the scene is being built no message is sent; Load() then wakes it as Unity does.
        public static bool loading;

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            timers.Clear();
            Time.time = 0f;
            frame = 0;
        }

        public static void Load()
        {
            loading = false;
            foreach (GameObject go in Objects.Where(o => o.transform.parent == null))
            {
                Activated(go, false);
            }
        }

        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds; Time.time < end;)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            // Each frame advances game time by a fixed 1/32 second, unlike Unity, where deltaTime
            // follows the real time between frames.
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                Send(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.endOfFrame && Time.time >= c.resumeAt && frame > c.resumeFrame)
                {
                    Step(c);
                }
            }
            foreach (var timer in timers.Where(t => t.at <= Time.time).ToArray())
            {
                timers.Remove(timer);
                timer.action();
            }
            foreach (Coroutine c in coroutines.Where(c => c.endOfFrame).ToArray())
            {
                Step(c);
            }
        }

        public static void Later(float seconds, Action action)
        {
            timers.Add((Time.time + seconds, action));
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken).ToArray();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            // A coroutine ends here only once its owner is destroyed, while Unity also stops an
            // owner's coroutines when its GameObject is deactivated.
            if (c.owner == null || !c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = wait == null ? 0f : Time.time + wait.seconds;
            c.resumeFrame = frame;
            c.endOfFrame = c.routine.Current is WaitForEndOfFrame;
        }

        internal static void Send(Component target, string methodName, params object[] args)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(target, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.WriteLine("Exception in " + t.Name + "." + methodName + ": " + e.InnerException);
                    }
                    return;
                }
            }
        }

        internal static void Wake(Component c)
        {
            Behaviour b = c as Behaviour;
            if (loading || b == null || b.awoken)
            {
                return;
            }
            b.awoken = true;
            Send(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy)
            {
                Send(b, "OnEnable");
            }
        }

        internal static void Activated(GameObject go, bool wasActive)
        {
            if (loading || wasActive == go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && !b.awoken && !wasActive)
                {
                    Wake(b);
                }
                else if (b != null && b.awoken && b.enabled)
                {
                    Send(b, wasActive ? "OnDisable" : "OnEnable");
                }
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Activated(child.gameObject, wasActive);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (go != null)
            {
                foreach (Transform child in go.transform)
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components.Skip(1).ToArray())
                {
                    DestroyNow(c);
                }
                go.transform.parent?.children.Remove(go.transform);
                go.transform.destroyed = true;
                objects.Remove(go);
            }
            else if (component != null)
            {
                Behaviour b = component as Behaviour;
                if (b != null && b.enabled && b.awoken && b.gameObject.activeInHierarchy)
                {
                    Send(b, "OnDisable");
                }
                Send(component, "OnDestroy");
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }
    }
}
