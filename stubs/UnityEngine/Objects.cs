// A stand-in for the Unity engine, written for this project; it is not the engine. The object
// model: objects, components, behaviours, game objects and transforms, with the messages the
// frame loop in Engine.cs sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string ownName;

        public virtual string name { get { return ownName; } }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : !Alive(this) && other == null; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Marks the object to go at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroyQueue.Add(obj);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = source.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.AwakeAll();
            if (original is GameObject) return copy;
            return copy.components[source.components.IndexOf((Component)original)];
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            IEnumerable<Object> found = type == typeof(GameObject)
                ? Engine.ActiveObjects()
                : Engine.ActiveComponents<Component>().Where(c => type.IsInstanceOfType(c));
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } }
        public string tag { get { return owner.tag; } }

        public Camera camera { get { return owner.camera; } }
        public Light light { get { return owner.light; } }
        public Rigidbody rigidbody { get { return owner.rigidbody; } }
        public Collider collider { get { return owner.collider; } }
        public Renderer renderer { get { return owner.renderer; } }
        public AudioSource audio { get { return owner.audio; } }
        public HingeJoint hingeJoint { get { return owner.hingeJoint; } }
        public GUIText guiText { get { return owner.guiText; } }
        public GUITexture guiTexture { get { return owner.GetComponent<GUITexture>(); } }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            owner.SendMessage(methodName, options);
        }

        /// <summary>A copy for Instantiate: the fields as they are, on a new owner.</summary>
        internal virtual Component CopyTo(GameObject newOwner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.owner = newOwner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        internal override Component CopyTo(GameObject newOwner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(newOwner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelfFlag = true;

        public string tag = "Untagged";
        /// <summary>Layer 2 is "Ignore Raycast": rays pass through its colliders.</summary>
        public int layer;
        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            ownName = name;
            components.Add(new Transform { owner = this });
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return activeSelfFlag; } }
        internal bool activeInHierarchy
        {
            get { return activeSelfFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            activeSelfFlag = value;
            if (activeInHierarchy) AwakeAll();
        }

        /// <summary>Awake for every behaviour of this object and its children not yet awoken.</summary>
        internal void AwakeAll()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.awoken) { b.awoken = true; Engine.Call(b, "Awake"); }
            }
            foreach (Transform child in transform.Children()) child.gameObject.AwakeAll();
        }

        public Camera camera { get { return GetComponent<Camera>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.type) == null) AddComponent(req.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && activeInHierarchy) { b.awoken = true; Engine.Call(b, "Awake"); }
            return c;
        }
        public Component AddComponent(string type) { return AddComponent(Engine.FindType(type)); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }
        public Component GetComponent(string type) { return GetComponent(Engine.FindType(type)); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        /// <summary>
        /// Components of inactive children are collected too; Unity's GetComponentsInChildren
        /// without includeInactive leaves out components on inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = components.OfType<T>().Where(c => !c.destroyed).ToList();
            foreach (Transform child in transform.Children()) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Send(methodName, null, false, options);
        }
        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Send(methodName, value, true, options);
        }

        internal void Send(string methodName, object value, bool hasValue, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                if (!b.destroyed) received |= hasValue ? Engine.Call(b, methodName, value) : Engine.Call(b, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Only whole names are compared, so a path such as "Parent/Child" matches only an object
        /// that carries that exact name; Unity's Find follows such paths down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.ActiveObjects().FirstOrDefault(g => g.name == name);
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// A tag that no object has simply gives null here; Unity throws when the tag is not
        /// defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.ActiveObjects().FirstOrDefault(g => g.tag == tag);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.ActiveObjects().Where(g => g.tag == tag).ToArray();
        }

        /// <summary>A copy of this object, its components and its children, for Instantiate.</summary>
        internal GameObject Copy(Transform parent)
        {
            // Every copied object, children included, gets "(Clone)" added to its name; Unity adds
            // it only to the root of the copy.
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, layer = layer, activeSelfFlag = activeSelfFlag };
            Transform t = copy.transform;
            t.parent = parent;
            t.localPosition = transform.localPosition;
            t.localRotation = transform.localRotation;
            t.localScale = transform.localScale;
            foreach (Component c in components.Skip(1)) copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in transform.Children()) child.gameObject.Copy(t);
            return copy;
        }
    }

    public sealed class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        Quaternion rot = Quaternion.identity;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        internal List<Transform> Children() { return children.Where(c => !c.owner.destroyed).ToList(); }
        public IEnumerator GetEnumerator() { return Children().GetEnumerator(); }

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
                Vector3 ps = value != null ? value.lossyScale : Vector3.one;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            }
        }

        public Quaternion localRotation { get { return rot; } set { rot = value.Normalized(); } }

        public Vector3 lossyScale
        {
            get
            {
                if (parentTransform == null) return localScale;
                Vector3 p = parentTransform.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return localPosition;
                Vector3 s = parentTransform.lossyScale;
                return parentTransform.position + parentTransform.rotation * new Vector3(s.x * localPosition.x, s.y * localPosition.y, s.z * localPosition.z);
            }
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 s = parentTransform.lossyScale;
                Vector3 l = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? rot : parentTransform.rotation * rot; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return rot.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }
        public void Rotate(float x, float y, float z) { localRotation = rot * Quaternion.Euler(x, y, z); }
        public void Translate(float x, float y, float z) { position += TransformDirection(new Vector3(x, y, z)); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
