// Stand-in for the Unity engine's objects: scene objects, their components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine{
    // Base of all that lives in a scene
    public class Object
    {
        /// <summary>The object's name.</summary>
        public string name;
        internal bool destroyed;

        /// <summary>True while the object exists.</summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        /// <summary>An active component of type T, else null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Active().SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>A copy of original with its children and their components, placed under parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            // Components keep their field values but start anew
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children.ToList())
            {
                Instantiate(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>A copy of original placed under parent at position and rotation.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = Instantiate(original, parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>The object and its children leave the scene; null does nothing.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                go.Remove();
            }
        }
    }

    // An object of the scene, active or not, with its components
    public class GameObject : Object
    {
        /// <summary>The tag that FindGameObjectWithTag looks for.</summary>
        public string tag = "Untagged";
        /// <summary>The object's place and parent.</summary>
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>A new active object in the current scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>The object's own active flag.</summary>
        public bool activeSelf => active;

        // Active when the object and all its parents are
        internal bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Sets the object's own active flag.</summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>The first component of type T, else null.</summary>
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Adds a new component of type T.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>The first active object with that tag, else null.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        /// <summary>Every active object with that tag.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().Where(go => go.tag == tag).ToArray();
        }

        // Takes the object and its children out of the scene
        internal void Remove()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component component in components) component.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.Remove();
        }
    }

    // A part of a game object
    public class Component : Object
    {
        /// <summary>The object this is attached to.</summary>
        public GameObject gameObject;
        internal bool awoken, started;

        /// <summary>The object's transform.</summary>
        public Transform transform => gameObject.transform;

        /// <summary>The first component of type T on the same object.</summary>
        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    // Place, rotation and parent of an object; the position is kept relative to the parent
    public class Transform : Component
    {
        /// <summary>Position relative to the parent.</summary>
        public Vector3 localPosition;
        /// <summary>The object's rotation.</summary>
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>Position in the world.</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>The parent's transform, or null at the root.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>The child at index.</summary>
        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>Turns by the given angles in degrees.</summary>
        public void Rotate(Vector3 eulers)
        {
            rotation.eulerAngles = rotation.eulerAngles + eulers;
        }
    }

    // A script: the frame loop calls its Awake, Start and Update
    public class MonoBehaviour : Component
    {
        /// <summary>Runs routine up to its first yield; null when it ends without one.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.Resume(new Coroutine { routine = routine });
        }

        /// <summary>Writes to the engine's log, standard error.</summary>
        public static void print(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }
}
