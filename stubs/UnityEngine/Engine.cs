// Stand-in for the Unity engine (not Unity's code): the fixed step, messages, Instantiate, Destroy and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    /// <summary>What the engine's player loop does; the start calls Load, Step and Quit.</summary>
    public static class Engine {
        public const float fixedDeltaTime = 0.02f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<(Object target, int due)> destroys = new List<(Object, int)>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static int stepCount;

        /// <summary>One fixed step in Unity's order.</summary>
        public static void Step() {
            // Each step runs one FixedUpdate pass and one Update pass, while Unity may run
            // FixedUpdate zero or several times per rendered frame.
            stepCount++;
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours().Where(b => !b.started).ToList()).Count > 0) {
                foreach (MonoBehaviour behaviour in waiting) {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            Broadcast("FixedUpdate");
            Physics2D.Simulate(fixedDeltaTime);
            foreach (Touch touch in Input.touches.Where(t => t.phase == TouchPhase.Began && Camera.main)) {
                Vector2 point = Camera.main.ScreenToWorldPoint(touch.position);
                // OnMouseDown goes to every collider that holds the point, while Unity sends it
                // only to the collider its raycast hits.
                foreach (Collider2D box in Object.FindObjectsOfType<Collider2D>().Where(c => c.OverlapPoint(point))) {
                    Send(box.gameObject, "OnMouseDown");
                }
            }
            Broadcast("Update");
            foreach (var entry in destroys.Where(d => d.due <= stepCount).ToList()) {
                destroys.Remove(entry);
                Remove(entry.target);
            }
            if (SceneManager.pending != null) {
                Load(SceneManager.pending);
            }
        }

        /// <summary>Destroys every scene object not kept by DontDestroyOnLoad, then builds the named scene.</summary>
        public static void Load(string sceneName) {
            SceneManager.pending = null;
            foreach (GameObject root in scene.Where(g => !g.kept && g.transform.parent is null).ToList()) {
                Remove(root);
            }
            SceneManager.builders[sceneName]();
        }

        public static void Quit() { Broadcast("OnApplicationQuit"); }

        private static List<MonoBehaviour> Behaviours() => Object.FindObjectsOfType<MonoBehaviour>().ToList();

        private static void Broadcast(string message) {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started)) {
                Send(behaviour, message);
            }
        }

        internal static void Send(GameObject target, string message, params object[] args) {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList()) {
                Send(behaviour, message, args);
            }
        }

        /// <summary>Calls the script's method of that name, private ones too, while its object is active.</summary>
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args) {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method)) {
                method = messages[key] = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (method == null || !behaviour.gameObject.activeInHierarchy) {
                return;
            }
            try {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Destroy(Object target, float seconds) {
            // The delay is rounded to whole steps, so 2 s gives 100 steps, while Unity destroys by
            // elapsed time.
            destroys.Add((target, stepCount + (int)Math.Round(seconds / fixedDeltaTime)));
        }

        private static void Remove(Object target) {
            if (!target) {
                return;
            }
            if (target is Component component) {
                component.gameObject.components.Remove(component);
                if (component is MonoBehaviour behaviour) {
                    Send(behaviour, "OnDestroy");
                }
                component.destroyed = true;
                return;
            }
            GameObject root = (GameObject)target;
            List<GameObject> all = Hierarchy(root).ToList();
            foreach (GameObject g in all) {
                Send(g, "OnDestroy");
            }
            root.transform.parent = null;
            foreach (GameObject g in all) {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                scene.Remove(g);
            }
        }

        internal static void LeaveScene(GameObject target) {
            foreach (GameObject g in Hierarchy(target)) {
                g.inScene = false;
                scene.Remove(g);
            }
        }

        private static IEnumerable<GameObject> Hierarchy(GameObject root) {
            return new[] { root }.Concat(root.transform.children.SelectMany(c => Hierarchy(c.gameObject)));
        }

        /// <summary>
        /// Copies the hierarchy with its components' fields; a reference into the original hierarchy points
        /// at its counterpart in the copy. The copy is an active scene object, and its Awake runs at once.
        /// </summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation) {
            var counterparts = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, position - original.transform.position, counterparts);
            copy.name = original.name + "(Clone)";
            copy.SetActive(true);
            copy.transform.rotation = rotation;
            foreach (var pair in counterparts.Where(p => p.Key is Component && !(p.Key is Transform))) {
                for (Type type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType) {
                    // Every field is copied, private ones too, while Unity's Instantiate copies
                    // only serialized fields and leaves the rest at their defaults.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        object value = field.GetValue(pair.Key);
                        if (value is Object reference && counterparts.TryGetValue(reference, out Object counterpart)) {
                            value = counterpart;
                        }
                        field.SetValue(pair.Value, value);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in counterparts.Values.OfType<MonoBehaviour>().ToList()) {
                Send(behaviour, "Awake");
            }
            return copy;
        }

        private static GameObject Clone(GameObject original, Vector3 shift, Dictionary<Object, Object> counterparts) {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position + shift;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            counterparts[original] = copy;
            counterparts[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform))) {
                counterparts[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            }
            foreach (Transform child in original.transform.children) {
                Clone(child.gameObject, shift, counterparts).transform.parent = copy.transform;
            }
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        /// <summary>The start's builder for each scene name.</summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string pending;

        /// <summary>The load happens at the end of the step.</summary>
        public static void LoadScene(string sceneName) {
            if (!builders.ContainsKey(sceneName)) {
                throw new ArgumentException("no scene named " + sceneName);
            }
            pending = sceneName;
        }
    }
}
