// Stand-in for the Unity engine's objects, components and small services: only the members that
// the scripts, the example and the tests call, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>A copy of a GameObject in the current scene, with its tag and active state.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Unity's Instantiate copies every component and child of the original. This stub
            // makes a bare GameObject with only the name plus "(Clone)", the tag and the active
            // state, and a non-GameObject original throws here.
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        internal const BindingFlags AnyInstance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unity's SetActive also calls OnEnable or OnDisable on the object's scripts; this stub
        /// only sets the flag.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            // In Unity, GetComponent<Transform>() finds the transform. Here the transform is not
            // in the component list, so it gives null.
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Calls the named method, public or not, on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            var receivers = components.OfType<MonoBehaviour>()
                .Select(c => (script: c, method: c.GetType().GetMethod(methodName, AnyInstance)))
                .Where(r => r.method != null).ToList();
            if (receivers.Count == 0)
            {
                // Where Unity logs an error for a message no script receives, this stub prints a
                // line and goes on.
                Console.WriteLine("no script on " + name + " has " + methodName);
            }
            foreach (var (script, method) in receivers)
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        /// <summary>The first active object of that name in the current scene.</summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopAllCoroutines(this);
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; set; }
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public class Collider : Component
    {
    }

    public class Light : Component
    {
    }

    /// <summary>There is no sound device here: playing and stopping change nothing.</summary>
    public class AudioSource : Component
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelLoadTime);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>An int from min up to, but not including, max.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Application
    {
        /// <summary>The phone would open the page; here the request is printed.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL: " + url);
        }

        public static void LoadLevel(int index)
        {
            Engine.Request(index);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Request(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            Engine.Request(sceneName);
        }
    }
}
