// Stand-in of the Unity engine: the base of everything the engine keeps. A destroyed object
// compares == null, as in the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool isDestroyed;

        string objectName;

        /// <summary>
        /// A component's name is its GameObject's.
        /// </summary>
        public string name
        {
            get => this is Component component && component.gameObject != null ? component.gameObject.name : objectName;
            set
            {
                if (this is Component component && component.gameObject != null)
                {
                    component.gameObject.name = value;
                }
                else
                {
                    objectName = value;
                }
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = a is null || a.isDestroyed;
            bool bIsNull = b is null || b.isDestroyed;
            if (aIsNull || bIsNull)
            {
                return aIsNull && bIsNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other is null && isDestroyed;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>
        /// Copies a GameObject tree: new objects and components, serialized data copied, references
        /// inside the tree pointed at the copy, references to assets kept.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            // Only a GameObject original is copied here; Unity also accepts a component, copies
            // its whole GameObject and returns the copied component.
            GameObject source = original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy_Tree(source, parent, map);
            foreach (var pair in map)
            {
                if (pair.Value is Component component && !(component is Transform))
                {
                    Serialization_Rules.Copy_Serialized_Fields(pair.Key, component, map);
                }
            }
            copy.SetActive(source.activeSelf);
            return copy as T;
        }

        static GameObject Copy_Tree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source name, while Unity adds "(Clone)" to the root's name.
            var copy = new GameObject(source.name);
            copy.activeSelf_ = false;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.Attach(parent);
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    Component added = copy.AddComponent(component.GetType());
                    if (component is Behaviour behaviour)
                    {
                        ((Behaviour)added).enabled_ = behaviour.enabled_;
                    }
                    map[component] = added;
                }
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                Copy_Tree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        /// <summary>
        /// Destruction is immediate here: the object compares == null at once. Unity delays it
        /// until after the current frame's Update.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component component in gameObject.components)
                {
                    component.isDestroyed = true;
                }
                gameObject.transform.Attach(null);
                PlayerLoop.Unregister(gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject?.components.Remove(component);
            }
            if (obj != null)
            {
                obj.isDestroyed = true;
            }
        }

        /// <summary>
        /// One scene is ever loaded here, so every object outlives it already.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }
}
