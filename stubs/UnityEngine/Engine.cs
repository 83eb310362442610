// Stand-in for the Unity engine's player loop: scenes, frames and coroutines.
// Not Unity's API; the example drives it in place of the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public object wait;
            public double until;
            public int frame;
        }

        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static int? pending;
        static int frame;
        internal static double time, levelLoadTime;

        public static string SceneName { get; private set; }

        /// <summary>Every object of the current scene, shown or hidden.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Registers the builder of a scene under its build index and name.</summary>
        public static void AddScene(int index, string name, Action build)
        {
            scenes[index] = (name, build);
        }

        /// <summary>Starts the player afresh: default time and sound, then the first scene at once.</summary>
        public static void Start(int index)
        {
            Time.timeScale = 1;
            AudioListener.volume = 1;
            pending = null;
            Load(index);
        }

        /// <summary>Asks for a scene; it is loaded at the end of the frame.</summary>
        public static void Request(int index)
        {
            pending = index;
        }

        public static void Request(string name)
        {
            foreach (var scene in scenes)
            {
                if (scene.Value.name == name)
                {
                    pending = scene.Key;
                    return;
                }
            }
            Console.WriteLine("no scene named " + name);
        }

        /// <summary>
        /// One frame: scaled time moves on, new scripts get Start, active ones Update, then the
        /// coroutines that are due go on, the end-of-frame ones last, and an asked scene loads.
        /// </summary>
        public static void Frame(double deltaTime)
        {
            time += deltaTime * Time.timeScale;
            frame++;
            foreach (var behaviour in behaviours.ToArray())
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours.ToArray())
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            // WaitForSeconds counts in float seconds, so a millionth of a second is close enough.
            Resume(r => r.wait is WaitForSeconds ? time + 1e-6 >= r.until : !(r.wait is WaitForEndOfFrame) && r.frame < frame);
            Resume(r => r.wait is WaitForEndOfFrame);
            if (pending is int index)
            {
                pending = null;
                Load(index);
            }
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            routines.RemoveAll(r => r.owner == owner);
        }

        static void Load(int index)
        {
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            levelLoadTime = time;
            SceneName = scenes[index].name;
            scenes[index].build();
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, GameObject.AnyInstance)?.Invoke(behaviour, null);
        }

        static void Resume(Func<Routine, bool> due)
        {
            foreach (var routine in routines.ToArray())
            {
                if (routines.Contains(routine) && due(routine))
                {
                    Step(routine);
                }
            }
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.wait = routine.body.Current;
            routine.frame = frame;
            if (routine.wait is WaitForSeconds wait)
            {
                routine.until = time + wait.seconds;
            }
        }
    }
}
