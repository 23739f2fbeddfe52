// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): only what the scripts in src/ call, written from them.
// Positions ignore the parents' rotation and scale; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Removes a GameObject and its children from the scene at once.</summary>
        public static void Destroy(Object obj)
        {
            // Given a component rather than a GameObject, the cast gives null and that is what is
            // passed on; Unity would destroy just that component, and only after the current
            // frame.
            Player.Remove(obj as GameObject);
        }

        /// <summary>Keeps the object (given a component, its object) across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        /// <summary>Deep-copies a GameObject with its children and components into the scene, named
        /// "name(Clone)", and runs its Awake.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here, and any other original fails this cast,
            // whereas Unity also clones a component together with its object.
            GameObject copy = ((GameObject)(Object)original).Copy(null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Player.Join(copy);
            Player.Wake(copy);
            return (T)(Object)copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Player.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool self = true, live, kept;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        /// <summary>Joins the loaded scene; given typeof(RectTransform), it is a UI object.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Add(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Player.Join(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return self; } }

        public bool activeInHierarchy
        {
            get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            self = value;
            Player.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = (T)Add(new T());
            Player.Wake(this);
            return c;
        }

        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the method on every script of this object, as the Android side's message does.</summary>
        public void SendMessage(string methodName)
        {
            // GetMethod without binding flags finds only public methods, so a private method of
            // that name is missed, unlike Unity's SendMessage, which also calls private ones.
            List<MonoBehaviour> receivers = components.OfType<MonoBehaviour>().Where(m => m.GetType().GetMethod(methodName) != null).ToList();
            if (receivers.Count == 0)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            foreach (MonoBehaviour m in receivers)
                Player.Call(m, methodName);
        }

        public static GameObject Find(string name)
        {
            return Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject go = (GameObject)MemberwiseClone();
            go.components = new List<Component>();
            go.live = go.kept = false;
            foreach (Component c in components)
            {
                Component k = go.Add(c.Copy());
                if (k is Transform t)
                    go.transform = t;
            }
            go.transform.parent = parent;
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Copy(go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the named method of this script after the given seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            Player.AddInvoke(this, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override Component Copy()
        {
            MonoBehaviour m = (MonoBehaviour)base.Copy();
            m.awoken = m.started = false;
            return m;
        }
    }

    public class Transform : Component
    {
        Transform up;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public Transform parent
        {
            get { return up; }
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return up == null ? localPosition : up.position + localPosition; }
            set { localPosition = up == null ? value : value - up.position; }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        internal override Component Copy()
        {
            Transform t = (Transform)base.Copy();
            t.up = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>The position within the parent, anchors taken as centred.</summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
