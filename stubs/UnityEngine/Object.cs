// Stand-in for the Unity engine (not Unity's code): objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones a GameObject with its children and components; fields and list entries
        /// that point into the original hierarchy point into the clone.</summary>
        public static Object Instantiate(Object original)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            // The cast means a Component original throws, where Unity clones its GameObject and
            // returns the copied component. The copy also keeps the original's name, without
            // Unity's "(Clone)" suffix.
            GameObject copy = GameObject.Copy((GameObject)original, null, map);
            foreach (object clone in new List<object>(map.Values))
            {
                if (!(clone is Component) || clone is Transform) continue;
                for (Type t = clone.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(clone);
                        if (v == null) continue;
                        object mapped;
                        if (map.TryGetValue(v, out mapped))
                        {
                            f.SetValue(clone, mapped);
                        }
                        else if (v is IList && !(v is Array))
                        {
                            var list = (IList)Activator.CreateInstance(v.GetType());
                            foreach (object e in (IList)v)
                                list.Add(e != null && map.TryGetValue(e, out mapped) ? mapped : e);
                            f.SetValue(clone, list);
                        }
                    }
                }
            }
            return copy;
        }

        /// <summary>Removes the GameObject after t seconds of game time.</summary>
        public static void DestroyObject(Object obj, float t = 0)
        {
            // Only a GameObject can be passed: a component throws here, whereas Unity removes just
            // that component.
            Engine.destroyAt.Add(new KeyValuePair<double, GameObject>(Engine.time + t, (GameObject)obj));
        }
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.go = this;
            Engine.roots.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T) return c as T;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.go = this;
            components.Add(c);
            return c;
        }

        /// <summary>This object's component or the first in its active children, depth first.</summary>
        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null && child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        internal void Destroy()
        {
            destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.Destroy();
        }

        internal static GameObject Copy(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name);
            go.active = src.active;
            go.transform.parent = parent;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.rotation = src.transform.rotation;
            go.transform.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                Component clone = c.CloneFor(go);
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in src.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }

        public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }

        /// <summary>This object's component or the nearest ancestor's.</summary>
        public T GetComponentInParent<T>() where T : class
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }

        internal Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.go = owner;
            c.awoken = c.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.Resume(c);
            return c;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        /// <summary>The parent's position plus localPosition.</summary>
        public Vector3 position
        {
            // Parent rotation and scale are ignored, unlike Unity, where position goes through the
            // parent's full transform.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Unlike Unity, this keeps localPosition rather than the world position, so
                // reparenting moves the object.
                if (parentTransform == null) Engine.roots.Remove(go);
                else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value == null) Engine.roots.Add(go);
                else value.children.Add(this);
            }
        }
    }
}
