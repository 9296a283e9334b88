// Stands in for the Unity engine (not the engine): the frame loop, coroutines, input, time, the
// application and scenes, written from the game scripts' calls. Engine and the public fields of Input
// and SceneManager are the host's entries: step a frame, feed input, register a scene, read a result.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The objects of the loaded scene, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();

        internal static IEnumerable<GameObject> Live() => objects.Where(o => !o.destroyed && o.activeInHierarchy).ToList();

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        internal static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Frame(float seconds)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            // Awake is never sent here, and OnEnable arrives only once, just before Start, and
            // even to a disabled script; Unity calls Awake and OnEnable when the object is made or
            // enabled, and skips Start while a script is disabled.
            foreach (var b in Behaviours().Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                b.Send("OnEnable");
                b.Send("Start");
            }
            foreach (var b in Behaviours().Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy)) b.Send("Update");
            foreach (var c in coroutines.ToList()) c.Resume();
            // Physics moves once per frame by the scaled frame time, and no FixedUpdate is sent,
            // unlike Unity's fixed timestep.
            foreach (var c in Live().SelectMany(o => o.components).ToList()) c.Step(Time.deltaTime);
            foreach (var b in Behaviours().Where(b => b.started && b.enabled)) b.Send("LateUpdate");

            foreach (var o in destroying.SelectMany(Tree).ToList())
            {
                o.destroyed = true;
                o.transform.parent = null;
                objects.Remove(o);
            }
            destroying.Clear();
            if (SceneManager.loading is int scene)
            {
                Clear();
                SceneManager.loadedScene = scene;
                SceneManager.scenes[scene]();
            }
            Input.buttons.Clear();
            Input.mouse = false;
        }

        static void Clear()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            coroutines.Clear();
            destroying.Clear();
            SceneManager.loading = null;
            UI.Button.selected = null;
        }

        /// <summary>Starts from an empty scene with fresh input, time and settings.</summary>
        public static void Reset()
        {
            Clear();
            SceneManager.loadedScene = -1;
            Input.axes.Clear();
            Input.keys.Clear();
            Input.buttons.Clear();
            Input.mouse = false;
            Time.timeScale = 1;
            Time.time = Time.deltaTime = 0;
            QualitySettings.SetQualityLevel(0);
            Application.quitRequested = false;
        }

        /// <summary>A physics contact between two colliders: the message goes to both objects, each given the other's collider.</summary>
        public static void Contact(GameObject a, GameObject b, string message)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return;
            b.SendMessage(message, ca);
            a.SendMessage(message, cb);
        }

        /// <summary>Instantiate: copies the object with its components and children, pointing references into the original at the copy.</summary>
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                                                  | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.parent = parent;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var clone = c.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in original.transform.children.ToList()) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }

    class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        double until;
        int frame;

        public Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        /// <summary>Runs up to the next yield; a wait counts scaled time from the frame after it.</summary>
        public void Step()
        {
            Engine.coroutines.Remove(this);
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); return; }
            if (!more) return;
            // Any yielded value other than WaitForSeconds, a nested IEnumerator included, waits
            // just one frame here, whereas Unity runs a yielded IEnumerator to its end before
            // resuming.
            until = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            frame = Time.frameCount;
            Engine.coroutines.Add(this);
        }

        public void Resume()
        {
            if (owner.gameObject.destroyed) Engine.coroutines.Remove(this);
            else if (frame < Time.frameCount && Time.time >= until - 1e-6) Step();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        internal static double time;
        internal static int frameCount;
    }

    public enum KeyCode { LeftShift }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>Buttons pressed this frame.</summary>
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>The left mouse button pressed this frame.</summary>
        public static bool mouse;

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only the left button, 0, can read true here; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouse;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static string persistentDataPath = Directory.CreateDirectory(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "platformgame")).FullName;
        public static bool quitRequested;
        /// <summary>
        /// Quit only sets a flag for the host to read, while a Unity player would close.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene builders by build index, as the editor's build settings list them.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static int loadedScene = -1;
        internal static int? loading;

        /// <summary>At the end of the frame the scene's objects go and the registered scene is built.</summary>
        public static void LoadScene(int sceneBuildIndex) => loading = sceneBuildIndex;
    }
}
