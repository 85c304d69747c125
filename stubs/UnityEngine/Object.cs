// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and Transform.
// Objects live in Host's scene; a destroyed Object compares equal to null, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Cloner.Instantiate(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Cloner.Instantiate(original, position, rotation, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Cloner.Instantiate(original, null, null, parent);

        // Destroyed at the end of the frame, or t seconds (scaled) later.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsNull(obj)) Host.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            // Unity logs a warning when this is called on a GameObject that has a parent; this
            // stub says nothing and leaves the object unmarked.
            if (go != null && go.transform.parent == null) go.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) return t;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool isAsset, keepOnLoad;
        bool active = true;

        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; internal set; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed &&
            (transform.parent == null ? !isAsset : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Host.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(c => r.m_Type0.IsInstanceOfType(c))) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is RectTransform rt)
            {
                // A RectTransform takes the place of the Transform.
                Transform old = transform;
                rt.CopyFrom(old);
                components[components.IndexOf(old)] = rt;
                rt.gameObject = this;
                transform = rt;
                old.destroyed = true;
            }
            else Attach(c);
            if (c is MonoBehaviour mb && Host.suspend == 0) mb.RefreshState();
            return c;
        }

        /// <summary>
        /// Unity's GameObject.Find treats a name containing '/' as a path through the hierarchy.
        /// This stub only compares the whole name with each active object's name.
        /// </summary>
        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(go => go.activeInHierarchy && go.name == name);

        /// <summary>
        /// Unity throws a UnityException for a tag the project does not define. This stub has no
        /// tag list, so it gives null for any tag that no active object carries, and
        /// FindGameObjectsWithTag gives an empty array the same way.
        /// </summary>
        public static GameObject FindWithTag(string tag) =>
            Host.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(go => go.activeInHierarchy && go.tag == tag).ToArray();

        // Calls the method on every MonoBehaviour of this object that has one, with value if it takes
        // an argument. The host sends trigger messages this way, as the physics engine would.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                if (!mb.destroyed) mb.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject gameObjectRef;
        public GameObject gameObject { get => gameObjectRef; internal set => gameObjectRef = value; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set { isEnabled = value; if (this is MonoBehaviour mb && Host.suspend == 0) mb.RefreshState(); }
        }
    }

    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        internal void CopyFrom(Transform t)
        {
            localPos = t.localPos; localRot = t.localRot; localScl = t.localScl;
            parentTransform = t.parentTransform;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(t)] = this;
            children.AddRange(t.children);
            foreach (Transform c in children) c.parentTransform = this;
        }

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

        /// <summary>
        /// Private in this stub, whereas Unity's Transform.lossyScale is public.
        /// </summary>
        Vector3 lossyScale => parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl);

        public Vector3 position
        {
            get => parentTransform == null ? localPos
                : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPos);
            set
            {
                if (parentTransform == null) { localPos = value; return; }
                Vector3 s = parentTransform.lossyScale;
                Vector3 p = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                localPos = new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
            set => localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            Host.Refresh(gameObject);
        }

        // Moves along the object's own axes, as Unity's Translate(Vector3) does.
        public void Translate(Vector3 translation) => position += rotation * translation;

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public int childCount => children.Count;
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list here, where Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    // No AttributeUsage, as in Unity: TutorialManager puts it on a delegate.
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
