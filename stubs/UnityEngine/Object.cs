// A stand-in for the engine, not the engine: objects, components and behaviours, written from the
// scripts' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Clones the original's tag, active state and components at position; the clone joins the
        /// scene and its behaviours get Start in a later frame.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)");
            clone.tag = original.tag;
            clone.transform.position = position;
            clone.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                clone.components.Add(component.CopyTo(clone));
            }
            clone.SetActive(original.activeSelf);
            return clone;
        }

        /// <summary>
        /// Removes obj t seconds later, at the end of that frame; a later call keeps the first time.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0)
        {
            Host.Destroy(obj, t);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// True once the object has left the scene (the engine compares it with null instead).
        /// </summary>
        public bool destroyed { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Host.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        /// <summary>
        /// Deactivating stops the coroutines of the object's behaviours for good; a destroyed
        /// object throws, as in the engine.
        /// </summary>
        public void SetActive(bool value)
        {
            if (destroyed)
            {
                throw new InvalidOperationException("The object " + name + " has been destroyed but you are still trying to access it.");
            }
            activeSelf = value;
            if (!value)
            {
                Host.StopCoroutines(this);
            }
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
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
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Calls methodName, public or private, on each behaviour of an active object; the host
        /// delivers trigger contacts and button clicks this way.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in GetComponents<MonoBehaviour>())
            {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.started = false;
            }
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Runs the routine at once up to its first yield; the frame loop resumes it after its wait.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(this, routine);
        }

        internal bool Live
        {
            get { return gameObject.activeSelf && !gameObject.destroyed; }
        }

        /// <summary>
        /// The engine finds Start, Update and the other messages by name, private ones too.
        /// </summary>
        internal void Call(string message, object argument = null)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && Live)
            {
                var arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }
}
