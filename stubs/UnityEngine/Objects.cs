// A plain stand-in for the Unity engine, not the engine itself: the object model that the scripts
// in src/ use (GameObject, Component, MonoBehaviour, Transform, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute { }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;

        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool ended;

        /// <summary>Puts the new object into the running scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool active
        {
            get { return activeSelf; }
            set { SetActive(value); }
        }

        /// <summary>Deactivating stops the coroutines of this object's behaviours.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
            {
                Engine.StopCoroutines(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Here a new behaviour gets Awake only on the next played frame, unlike Unity, which calls
        /// Awake during AddComponent when the object is active.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        /// <summary>
        /// Here this is a plain string compare, so an undefined tag just gives false, unlike Unity,
        /// which reports an error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine, owner = this };
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
            return coroutine;
        }

        /// <summary>Stops the coroutine running this very enumerator, if there is one.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var coroutine in Engine.coroutines)
            {
                if (coroutine.routine == routine)
                {
                    coroutine.stopped = true;
                }
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal double resumeAt;
        internal int yieldedInFrame;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>No parenting: local rotation is the rotation.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 right => rotation * Vector3.right;

        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Turns forward toward the point, keeping up up.</summary>
        public void LookAt(Vector3 point)
        {
            var direction = point - position;
            float yaw = (float)(Math.Atan2(direction.x, direction.z) * 180 / Math.PI);
            float flat = (float)Math.Sqrt(direction.x * direction.x + direction.z * direction.z);
            float pitch = (float)(-Math.Atan2(direction.y, flat) * 180 / Math.PI);
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }

        /// <summary>Rotates by the eulers in local space.</summary>
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }
}
