// Stand-in for the Unity engine, which cannot run here: only what the scripts in src/ and their host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;

        /// <summary>
        /// Unity copies the original's components and children and adds "(Clone)" to the name; this
        /// stub returns a new, empty object with the same name.
        /// </summary>
        public static GameObject Instantiate(GameObject original) => new GameObject(original.name);

        /// <summary>
        /// This removes the object at once, while Unity defers destruction until after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);

        public static void DontDestroyOnLoad(Component target) => target.gameObject.kept = true;
    }

    public class GameObject : Object
    {
        // The live objects; only these get frames.
        public static List<GameObject> scene = new();
        public Transform transform;
        public List<Component> components = new();
        public bool activeSelf { get; private set; } = true;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) component.Wake();
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) components.ForEach(component => component.Wake());
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        bool awake;

        // Awake runs once, the first time the object is active.
        internal void Wake()
        {
            if (!awake) Call("Awake");
            awake = true;
        }

        internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Transform : Component
    {
        public Vector2 localScale = new(1, 1);
        public List<Transform> children = new();

        public void SetParent(Transform parent, bool worldPositionStays) => parent.children.Add(this);
    }

    public record struct Vector2(float x, float y);

    public class MonoBehaviour : Component
    {
        List<IEnumerator> coroutines = new();

        // Runs to the first yield at once; frames resume it.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(routine);
        }

        internal void Resume()
        {
            foreach (var routine in coroutines.ToArray())
                if (!(routine.Current is WaitWhile wait && wait.predicate()) && !routine.MoveNext())
                    coroutines.Remove(routine);
        }
    }

    public record WaitWhile(Func<bool> predicate);

    public class AudioSource : Component
    {
        // Seconds, set by the host.
        public float clipLength;
        float timeLeft;
        public bool isPlaying => timeLeft > 0;

        public void Play() => timeLeft = clipLength;

        void Update() => timeLeft -= Time.deltaTime;
    }

    public static class Mathf { public static int FloorToInt(float f) => (int)Math.Floor(f); }

    public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

    public static class Time
    {
        public static float deltaTime;

        // One frame, run by the host: each active object's Updates, then its coroutines.
        public static void Frame(float seconds)
        {
            deltaTime = seconds;
            foreach (var obj in GameObject.scene.ToArray())
            {
                if (!obj.activeSelf) continue;
                foreach (var component in obj.components) component.Call("Update");
                foreach (var component in obj.components) (component as MonoBehaviour)?.Resume();
            }
        }
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit() => hasQuit = true;

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        // Set by the host to lay out each new scene.
        public static Action sceneLoaded;

        public static void LoadScene(int buildIndex) => LoadScene("" + buildIndex);

        public static void LoadScene(string sceneName)
        {
            loadedScene = sceneName;
            // Here the objects are swapped and the callback runs inside this call; Unity completes
            // a LoadScene on the next frame.
            GameObject.scene.RemoveAll(obj => !obj.kept);
            sceneLoaded();
        }
    }
}
