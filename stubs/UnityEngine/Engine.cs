// Stand-in for the Unity engine: the host side that holds the scene and runs it one fixed frame
// at a time, in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double resume)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static long frame;

        // The objects in the order they were made.
        public static IReadOnlyList<GameObject> Objects => objects;

        // Empties the scene, the prefabs and the input, so that a new scene starts fresh.
        public static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
            Physics.Clear();
            Resources.prefabs.Clear();
            Input.Clear();
            Random.InitState(0);
            frame = 0;
        }

        public static void Frame()
        {
            bool starting = true;
            while (starting)
            {
                starting = false;
                foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled))
                {
                    b.started = true;
                    starting = true;
                    Call(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "FixedUpdate", null);
            Physics.Step(Time.fixedDeltaTime);
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "Update", null);
            foreach (var c in coroutines.ToList())
            {
                // A coroutine stops with its object.
                if (!c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (now + 1e-4 >= c.resume)
                {
                    coroutines.Remove(c);
                    Advance(c.owner, c.routine);
                }
            }
            frame++;
            Input.EndFrame();
            foreach (GameObject g in objects.Where(g => g.destroying)) g.removed = true;
            objects.RemoveAll(g => g.removed);
            foreach (GameObject g in objects) g.transform.children.RemoveAll(t => t.gameObject.removed);
        }

        static List<MonoBehaviour> Behaviours() => Active<MonoBehaviour>();

        // The components of that type on active objects, as they are now.
        internal static List<T> Active<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        // Sends a message to every behaviour of a live, active object, as the engine does.
        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, message, argument);
        }

        static void Call(MonoBehaviour b, string message, object argument)
        {
            if (!b.gameObject.activeInHierarchy || message.EndsWith("Update") && !b.enabled) return;
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[key] = method;
            }
            try
            {
                method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // The engine logs a script's exception and goes on with the frame.
                Console.Error.WriteLine(e.InnerException);
            }
        }

        // Runs the routine up to its first yield; it resumes after the frames its wait asks for.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Advance(owner, routine);

        static double now => frame * (double)Time.fixedDeltaTime;

        static void Advance(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, routine.Current is WaitForSeconds w ? now + w.seconds : now + Time.fixedDeltaTime));
        }
    }
}
