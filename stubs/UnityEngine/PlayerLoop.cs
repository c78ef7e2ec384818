// Stand-in of the Unity engine: the player loop that the start and the tests drive. Each frame:
// Start for new scripts, FixedUpdate at fixed steps, Update, coroutines, then posted work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<Component> awoken = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static Loop_Synchronization_Context context = new Loop_Synchronization_Context();
        static float fixedTimeLeft;

        internal static void Register(GameObject gameObject) => scene.Add(gameObject);

        internal static void Unregister(GameObject gameObject) => scene.Remove(gameObject);

        /// <summary>
        /// A GameObject kept as an asset, outside the scene: its scripts never run.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { isPrefab = true };
        }

        /// <summary>
        /// Runs work on the loop's thread in the next frame.
        /// </summary>
        public static void Post(Action work)
        {
            context.Post(_ => work(), null);
        }

        internal static void Enable(Component component)
        {
            if (component is MonoBehaviour script)
            {
                if (awoken.Add(script))
                {
                    Call(script, "Awake");
                }
                if (script.enabled && !script.isDestroyed)
                {
                    Call(script, "OnEnable");
                }
            }
        }

        public static void Step()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            Input.Next_Frame();
            foreach (MonoBehaviour script in Running_Scripts().Where(s => started.Add(s)))
            {
                Call(script, "Start");
            }
            for (fixedTimeLeft += Time.deltaTime; fixedTimeLeft >= Time.fixedDeltaTime; fixedTimeLeft -= Time.fixedDeltaTime)
            {
                foreach (MonoBehaviour script in Running_Scripts().Where(started.Contains))
                {
                    Call(script, "FixedUpdate");
                }
            }
            foreach (MonoBehaviour script in Running_Scripts().Where(started.Contains))
            {
                Call(script, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner == null || !coroutine.owner.gameObject.activeInHierarchy || !Advance(coroutine))
                {
                    coroutines.Remove(coroutine);
                }
            }
            context.Pump();
            Time.time += Time.deltaTime;
        }

        /// <summary>
        /// Steps frames at the frame rate's pace in real time while keepRunning says so.
        /// </summary>
        public static void Run(Func<bool> keepRunning)
        {
            var clock = Stopwatch.StartNew();
            double nextFrame = 0;
            while (keepRunning())
            {
                Step();
                nextFrame += Time.deltaTime * 1000;
                int wait = (int)(nextFrame - clock.Elapsed.TotalMilliseconds);
                if (wait > 0)
                {
                    Thread.Sleep(wait);
                }
                else
                {
                    nextFrame = clock.Elapsed.TotalMilliseconds;
                }
            }
        }

        /// <summary>
        /// OnApplicationQuit on every script of the scene.
        /// </summary>
        public static void Quit()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            foreach (MonoBehaviour script in scene.ToArray().Where(o => !o.Root().isPrefab).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                Call(script, "OnApplicationQuit");
            }
        }

        /// <summary>
        /// Tears the scene down: every object is destroyed and the clock and keys start afresh.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in scene.ToArray())
            {
                Object.Destroy(gameObject);
            }
            coroutines.Clear();
            awoken.Clear();
            started.Clear();
            // Work still posted or awaited by the torn-down scene never runs in the next one.
            context = new Loop_Synchronization_Context();
            Input.Hold_Keys();
            Input.Next_Frame();
            Input.Next_Frame();
            Application.targetFrameRate = -1;
            Time.time = 0;
            fixedTimeLeft = 0;
        }

        internal static Coroutine Start_Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine(owner, routine);
            if (Advance(coroutine))
            {
                coroutines.Add(coroutine);
            }
            return coroutine;
        }

        static bool Advance(Coroutine coroutine)
        {
            try
            {
                return coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
        }

        static IEnumerable<MonoBehaviour> Running_Scripts()
        {
            return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(s => s.enabled && !s.isDestroyed).ToArray();
        }

        /// <summary>
        /// Calls the engine message by name, whatever its access; an exception is logged and the
        /// loop goes on, as in the engine.
        /// </summary>
        static void Call(MonoBehaviour script, string message)
        {
            for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(script, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogError(e.InnerException);
                    }
                    return;
                }
            }
        }
    }
}
