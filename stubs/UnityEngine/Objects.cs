// Stand-in for Unity's engine (UnityEngine), not Unity itself: the object and component model that
// the game's scripts call - Object, GameObject, Component, Transform and MonoBehaviour.
using System.Collections;
using System.Collections.Generic;
using Host;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public override string ToString() { return name; }

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        /// <summary>Copies a GameObject (or a component's GameObject) with its children and the
        /// field values of its components, as an active object of the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Component part = original as Component;
            GameObject source = part == null ? (GameObject)(Object)original : part.gameObject;
            GameObject copy = source.Clone(null);
            copy.name = source.name + "(Clone)";
            // This stub ignores the rotation argument, whereas Unity applies it to the copy.
            copy.transform.position = position;
            if (part == null) return (T)(Object)copy;
            return (T)(Object)copy.components[source.components.IndexOf(part)];
        }

        // As in Unity, a destroyed object equals null.
        static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        bool active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { owner = this });
            Engine.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake on an added script at once when its object is active, but this
            // stub waits for Engine's next Wake.
            T part = new T { owner = this };
            components.Add(part);
            // As in Unity, a text brings its mesh renderer and a particle system its renderer.
            if (part is TextMesh) AddComponent<MeshRenderer>();
            if (part is ParticleSystem) AddComponent<Renderer>();
            return part;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component part in components)
                if (part is T found) return found;
            return null;
        }

        /// <summary>The first active object of the scene with this name.</summary>
        public static GameObject Find(string name) { return Engine.FindObject(o => o.name == name); }

        public static GameObject FindGameObjectWithTag(string tag) { return Engine.FindObject(o => o.tag == tag); }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
            copy.transform.CopyPlacement(transform, parent);
            foreach (Component part in components)
                if (!(part is Transform)) copy.components.Add(part.CopyFor(copy));
            foreach (Transform child in transform) child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

        internal virtual Component CopyFor(GameObject copy)
        {
            // MemberwiseClone copies every field, private ones included, and leaves arrays and
            // object references shared with the original. Unity's Instantiate copies only
            // serialized fields, duplicates arrays, and points references inside the copied
            // hierarchy at the copies.
            Component part = (Component)MemberwiseClone();
            part.owner = copy;
            return part;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        internal override Component CopyFor(GameObject copy)
        {
            MonoBehaviour part = (MonoBehaviour)base.CopyFor(copy);
            part.awoken = part.started = false;
            return part;
        }
    }

    public sealed class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 angles;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // The world position is the parent's position plus the local offset, ignoring the
            // parent's rotation and scale, which Unity applies.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                Attach(value);
                position = world;
            }
        }

        /// <summary>Kept in 0..360 degrees.</summary>
        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        /// <summary>
        /// This moves along world axes, whereas Unity's Translate(Vector3) moves along the object's
        /// own axes.
        /// </summary>
        public void Translate(Vector3 translation) { position = position + translation; }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        static float Wrap(float degrees) { return (degrees % 360 + 360) % 360; }

        internal void Attach(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        internal void CopyPlacement(Transform source, Transform newParent)
        {
            Attach(newParent);
            localPosition = source.localPosition;
            angles = source.angles;
            localScale = source.localScale;
        }
    }
}
