// Stand-in for the Unity engine, not Unity itself: Object, GameObject, Component, Transform and
// MonoBehaviour, with only the members that the game's scripts call, doing the engine's work for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = Copy(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Value is Component c && !(c is Transform))
                {
                    CopyFields((Component)pair.Key, c, map);
                }
            }
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Awake(clone);
            return clone;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.local = original.transform.local;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                map[c] = copy.Add(c.GetType());
            }
            foreach (Transform child in original.transform)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        // the fields of the scripts and of the engine's own components, references inside the copied tree pointing at the copies
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Every instance field is copied, private ones included, unlike Unity, whose
            // Instantiate copies only serialized fields.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object copied))
                    {
                        value = copied;
                    }
                    f.SetValue(to, value);
                }
            }
        }

        public static void Destroy(Object obj)
        {
            Engine.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Live().SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name, params Type[] components) : this(name, false, components) { }

        GameObject(string name, bool prefab, Type[] components)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            if (!prefab)
            {
                Engine.objects.Add(this);
            }
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        // for the host: an object kept outside the scene, to be copied by Instantiate (no messages, not found by Find)
        public static GameObject Prefab(string name, params Type[] components)
        {
            return new GameObject(name, true, components);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
            {
                Engine.Awake(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = Add(type);
            if (!Engine.building && Engine.objects.Contains(this) && activeInHierarchy)
            {
                Engine.Awake(c);
            }
            return c;
        }

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // a name, or a path of names such as "/Canvas/Sprite" (a leading "/" starts at a root)
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            return Engine.Live().FirstOrDefault(g => Matches(g.transform, parts, name.StartsWith("/")));
        }

        static bool Matches(Transform t, string[] parts, bool rooted)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null || t.name != parts[i])
                {
                    return false;
                }
            }
            return !rooted || t == null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Live().FirstOrDefault(g => g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 local;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // Child positions ignore the parent's rotation and scale, unlike Unity, where both
            // transform a child's local position.
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        // keeps the world position, so that the children move with their parent afterwards
        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
            position = world;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        internal readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// It returns nothing in this stub, unlike Unity, which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { body = routine };
            routines.Add(r);
            Engine.Step(this, r);
        }

        public void StopAllCoroutines()
        {
            foreach (Routine r in routines)
            {
                r.done = true;
            }
            routines.Clear();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    internal class Routine
    {
        internal IEnumerator body;
        internal double resumeAt;
        internal int frame;
        internal bool done;
    }
}
