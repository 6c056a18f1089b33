// Stand-in for the Unity engine's player loop: the host calls Step once a frame. Awake runs when a
// component is added (after the whole prefab is wired, for objects built by Build), Start before a
// behaviour's first Update, then Update, coroutines and OnGUI, for active objects only; OnDestroy runs on
// Destroy. The magic methods are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static List<MonoBehaviour> building;

        // Set when the activity is asked to quit.
        public static bool quit;

        // Runs a builder that creates and wires objects, then wakes what it added, as Unity does on
        // loading a scene or instantiating a prefab.
        public static GameObject Build(Func<GameObject> builder)
        {
            var outer = building;
            building = new List<MonoBehaviour>();
            var root = builder();
            var added = building;
            building = outer;
            foreach (var b in added) Call(b, "Awake");
            return root;
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            behaviours.Add(b);
            if (building != null) building.Add(b);
            else Call(b, "Awake");
        }

        internal static void Removed(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            behaviours.Remove(b);
            coroutines.RemoveAll(r => r.owner == b);
            Call(b, "OnDestroy");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            if (Advance(coroutine)) coroutines.Add(coroutine);
            return coroutine;
        }

        // Runs the routine to its next yield; false once it has ended.
        static bool Advance(Coroutine c)
        {
            if (!c.routine.MoveNext()) return false;
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            return true;
        }

        // One frame of deltaTime seconds.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in behaviours.ToArray())
            {
                if (b.destroyed || !b.gameObject.activeInHierarchy) continue;
                if (started.Add(b)) Call(b, "Start");
                Call(b, "Update");
            }
            foreach (var c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.resumeAt <= Time.time + 1e-4f && !Advance(c))
                    coroutines.Remove(c);
            foreach (var b in behaviours.ToArray())
                if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnGUI");
            Input.mouseDown = Input.mouseUp = false;
            Input.keyUp = null;
        }

        // The host's input for the next frame.
        public static void Touch(Vector3 position, bool down)
        {
            Input.mousePosition = position;
            if (down) Input.mouseDown = true; else Input.mouseUp = true;
        }

        public static void KeyUp(string name) { Input.keyUp = name; }

        // Destroys every object, running OnDestroy, and forgets the saved prefs held in memory: the next
        // start begins as a new run of the program would.
        public static void Reset()
        {
            foreach (var go in GameObject.all.Where(g => g.transform.parent == null).ToArray()) go.DestroyTree();
            GameObject.all.Clear();
            behaviours.Clear();
            started.Clear();
            coroutines.Clear();
            PlayerPrefs.Reload();
            Time.time = 0;
            quit = false;
        }

        public static IEnumerable<GameObject> Objects => GameObject.all.ToArray();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static void Call(MonoBehaviour b, string name)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(b, null);
        }
    }
}
