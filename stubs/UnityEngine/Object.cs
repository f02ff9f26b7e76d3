// Stand-in for the Unity engine (not Unity's code): objects, components and transforms.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed object tests false and equals null, as Unity's do.</summary>
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (a && b) ? ReferenceEquals(a, b) : !a && !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);

        public static T Instantiate<T>(T original) where T : Object {
            // Only a GameObject can be instantiated here, as any other Object fails the cast,
            // while Unity also copies a component together with its object.
            Transform t = ((GameObject)(Object)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            return (T)(Object)Engine.Copy((GameObject)(Object)original, position, rotation);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        /// <summary>
        /// Only a GameObject is accepted here, while Unity also takes a component and keeps its
        /// object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        /// <summary>The components of type T on the active scene objects, in scene order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object {
            return Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object {
        /// <summary>
        /// Any string is accepted as a tag, while Unity throws when a tag not defined in the
        /// project is set.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, kept;

        /// <summary>A new GameObject joins the loaded scene.</summary>
        public GameObject(string name) : this(name, true) { }

        private GameObject(string name, bool inScene) {
            this.name = name;
            this.inScene = inScene;
            transform = Attach(new Transform());
            if (inScene) {
                Engine.scene.Add(this);
            }
        }

        /// <summary>For the start: an object kept out of the scene, to be instantiated.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() {
            T component = Attach(new T());
            if (inScene && component is MonoBehaviour behaviour) {
                Engine.Send(behaviour, "Awake");
            }
            return component;
        }

        internal T Attach<T>(T component) where T : Component {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Engine.scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    /// <summary>Positions are kept in the world; a child moves with its parent. Rotation and scale move nothing.</summary>
    public sealed class Transform : Component {
        private Vector3 worldPosition;
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public Vector3 position {
            get => worldPosition;
            set {
                Vector3 shift = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) {
                    child.position += shift;
                }
            }
        }

        /// <summary>Keeps the world position; a child of a prefab leaves the scene with it.</summary>
        public Transform parent {
            get => parentTransform;
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                if (value is not null && !value.gameObject.inScene) {
                    Engine.LeaveScene(gameObject);
                }
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Rotate(float x, float y, float z) { rotation.eulerAngles += new Vector3(x, y, z); }
    }
}
