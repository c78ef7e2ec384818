// Stand-in of the Unity engine: an object in the scene (or in a prefab) holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool isPrefab;

        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            PlayerLoop.Register(this);
        }

        public bool activeSelf => activeSelf_;

        /// <summary>
        /// Active itself and through all its parents, and part of the scene rather than a prefab.
        /// </summary>
        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelf_ || isDestroyed)
                {
                    return false;
                }
                return transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Deactivating enables or disables nothing here, whereas Unity calls OnDisable on
        /// components it deactivates.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf_ = value;
            if (!wasActive && activeInHierarchy)
            {
                foreach (Component component in All_Components_In_Tree())
                {
                    PlayerLoop.Enable(component);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            Serialization_Rules.Create_Null_Serialized_Fields(component);
            components.Add(component);
            if (activeInHierarchy)
            {
                PlayerLoop.Enable(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>
        /// Looks on this object first, then through its children, depth first.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too here; Unity's GetComponentInChildren returns only
            // components on active objects unless asked otherwise.
            foreach (Component component in All_Components_In_Tree())
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        internal List<Component> All_Components_In_Tree()
        {
            var all = new List<Component>(components);
            foreach (Transform child in transform.children)
            {
                all.AddRange(child.gameObject.All_Components_In_Tree());
            }
            return all;
        }

        internal GameObject Root()
        {
            return transform.parent == null ? this : transform.parent.gameObject.Root();
        }
    }
}
