// Stand-in for the Unity engine (not Unity itself): the player loop, and what the host (the example
// and the tests) uses in place of a scene file: registering scenes, setting serialized fields,
// running frames and starting anew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void RegisterScene(string name, Action build) => SceneManager.builders[name] = build;

        // Sets a field, private or not, as a scene file's serialized value would; returns the target.
        public static T Set<T>(this T target, string field, object value)
        {
            FieldInfo info = null;
            for (Type type = target.GetType(); info == null && type != null; type = type.BaseType)
            {
                info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            (info ?? throw new ArgumentException("no field " + field)).SetValue(target, value);
            return target;
        }

        // One frame: Start for new behaviours, FixedUpdate and the physics step, Update, then the
        // coroutines, Invoke calls and scene loads that are due.
        public static void Step()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            // FixedUpdate and the physics step run exactly once per frame with Time.deltaTime
            // here, while Unity runs them zero or more times per frame on a fixed timestep.
            Live().ForEach(b => Call(b, "FixedUpdate"));
            Physics.Simulate(Time.deltaTime);
            Live().ForEach(b => Call(b, "Update"));
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.frame < Time.frameCount && Ready(coroutine))
                {
                    Advance(coroutine);
                }
            }
            foreach (var invoke in invokes.Where(i => i.due <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner)
                {
                    Call(invoke.owner, invoke.method);
                }
            }
            SceneManager.Progress();
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds - 1e-4f; Time.time < end;)
            {
                Step();
            }
        }

        public static void Reset()
        {
            GameObject.all.ToList().ForEach(g => g.destroyed = true);
            GameObject.all.Clear();
            SceneManager.builders.Clear();
            SceneManager.loaded.Clear();
            SceneManager.loading.Clear();
            SceneManager.active = default;
            coroutines.Clear();
            invokes.Clear();
            Time.time = 0;
            Time.frameCount = 0;
            Input.Reset();
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Physics.touching.Clear();
            Debug.logs.Clear();
            Application.quitRequested = false;
            Cursor.texture = null;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        static List<MonoBehaviour> Live() => GameObject.all.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        // Calls a message by name whatever its access, with the argument if it takes one.
        internal static void Call(object target, string name, object argument = null)
        {
            if (target is Object o && !o)
            {
                return;
            }
            (Type, string) key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                methods[key] = method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner) => coroutines.RemoveAll(c => c.owner == owner);

        internal static void Invoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, Time.time + time));

        static void Advance(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.waiting = coroutine.routine.Current;
            coroutine.frame = Time.frameCount;
            coroutine.until = Time.time + ((coroutine.waiting as WaitForSeconds)?.seconds ?? 0);
        }

        static bool Ready(Coroutine coroutine) => coroutine.waiting switch
        {
            WaitForSeconds => Time.time >= coroutine.until - 1e-4f,
            WaitUntil wait => wait.predicate(),
            Coroutine other => other.done,
            AsyncOperation operation => operation.isDone,
            _ => true,
        };
    }
}
