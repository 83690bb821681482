// Stand-in for Unity's engine (UnityEngine), written from what Blockingo's scripts and host call.
// It is no part of the game: objects, components, the hierarchy and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other is Object ? this == (Object)other : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Destruction is immediate in this stub: the object compares equal to null and leaves the
        /// scene at once. Unity delays destruction to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject)
            {
                ((GameObject)obj).Remove();
            }
            if (obj is Component)
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
                obj.destroyed = true;
            }
        }

        // Copies the prefab with its children and components into the scene; references
        // to the prefab's own parts are pointed at the copies.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(copies);
            foreach (Object part in copies.Values)
            {
                for (Type type = part.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    // Only fields that hold a single Object are redirected to the copies. Unity
                    // also redirects references inside serialized arrays and lists.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value = field.GetValue(part) as Object;
                        if ((object)value != null && copies.ContainsKey(value))
                        {
                            field.SetValue(part, copies[value]);
                        }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copies[original];
        }
    }

    // Thrown where a script uses an object it has destroyed.
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            EngineLoop.scene.Add(this);
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (destroyed)
            {
                throw new MissingReferenceException("The GameObject " + name + " has been destroyed but is still used.");
            }
            active = value;
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        // Calls the method on every script of this object, with the value where it takes one.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                if (!(component is MonoBehaviour) || component == null)
                {
                    continue;
                }
                foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name != methodName || parameters.Length > 1)
                    {
                        continue;
                    }
                    if (parameters.Length == 0)
                    {
                        EngineLoop.Call(component, method);
                    }
                    else if (value == null ? !parameters[0].ParameterType.IsValueType : parameters[0].ParameterType.IsInstanceOfType(value))
                    {
                        EngineLoop.Call(component, method, value);
                    }
                    else
                    {
                        continue;
                    }
                    received = true;
                    break;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in EngineLoop.Objects())
            {
                if (gameObject.activeInHierarchy && gameObject.name == name)
                {
                    return gameObject;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that has not been defined gives null here, or an empty array from
            // FindGameObjectsWithTag. Unity throws for an undefined tag.
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject gameObject in EngineLoop.Objects())
            {
                if (gameObject.activeInHierarchy && gameObject.tag == tag)
                {
                    found.Add(gameObject);
                }
            }
            return found.ToArray();
        }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = tag;
            copy.active = active;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components)
            {
                if (component != transform)
                {
                    // MemberwiseClone copies every field, private and unserialized ones included.
                    // Unity's Instantiate copies only serialized fields.
                    Component part = (Component)component.Clone();
                    part.gameObject = copy;
                    if (part is MonoBehaviour)
                    {
                        ((MonoBehaviour)part).started = false;
                    }
                    copy.components.Add(part);
                    copies[component] = part;
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copies).transform.parent = copy.transform;
            }
            return copy;
        }

        internal void Remove()
        {
            if (transform.parent != null)
            {
                transform.parent.children.Remove(transform);
            }
            EngineLoop.scene.Remove(this);
            MarkDestroyed();
        }

        void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // A parent's position carries to its children; its rotation and scale do not.
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                // The object is dropped from the scene's root list even when the new parent is
                // null. In Unity, clearing the parent makes the object a root object again.
                EngineLoop.scene.Remove(gameObject);
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // A direct child by name, inactive ones included.
        public Transform Find(string name)
        {
            // A "/" path is not followed here. Unity's Transform.Find walks a path such as "a/b".
            foreach (Transform child in children)
            {
                if (child.gameObject.name == name)
                {
                    return child;
                }
            }
            return null;
        }
    }

    public class RectTransform : Transform
    {
    }
}
