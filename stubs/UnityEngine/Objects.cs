// Stand-in for the Unity engine, which is not here: game objects, their components and transforms.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// An object of the loaded scene: it joins the scene when it is made and is dropped with it.
    /// </summary>
    public class GameObject
    {
        public string name;
        public int layer;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => GetComponent(typeof(T)) as T;
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    /// <summary>
    /// Position and rotation in world space. Moving or turning a transform moves and turns every
    /// transform below it the same way, so children keep their place on their parent.
    /// </summary>
    public class Transform : Component
    {
        Vector3 worldPosition;
        Quaternion worldRotation = Quaternion.identity;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => worldPosition;
            set => Move(Quaternion.identity, worldPosition, value - worldPosition);
        }

        public Quaternion rotation
        {
            get => worldRotation;
            set => Move(value * Quaternion.Inverse(worldRotation), worldPosition, Vector3.zero);
        }

        /// <summary>
        /// Setting the parent keeps the world position and rotation, as Unity does.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 forward => worldRotation * Vector3.forward;
        public Vector3 right => worldRotation * Vector3.right;
        public Vector3 up => worldRotation * Vector3.up;

        public void RotateAround(Vector3 point, Vector3 axis, float angle) => Move(Quaternion.AngleAxis(angle, axis), point, Vector3.zero);

        void Move(Quaternion turn, Vector3 pivot, Vector3 offset)
        {
            worldPosition = pivot + turn * (worldPosition - pivot) + offset;
            worldRotation = turn * worldRotation;
            foreach (Transform child in children)
            {
                child.Move(turn, pivot, offset);
            }
        }
    }

    /// <summary>
    /// There is no sound device here: Play logs that the source plays.
    /// </summary>
    public class AudioSource : Component
    {
        public void Play() => Debug.Log(gameObject.name + " plays");
    }
}
