// Stand-in for the Unity engine, which cannot run here: only the members of UnityEngine and
// UnityEngine.UI that this project's scripts, its example and its tests call, in plain C#.
// No rendering and no physics: components only hold what is set on them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        private static readonly List<Object> made = new List<Object>();

        public string name;

        public Object() {
            made.Add(this);
        }

        // A new GameObject holding a copy of each of the original's components, named as Unity names clones
        public static GameObject Instantiate(GameObject original) {
            GameObject clone = new GameObject();
            clone.name = original.name + "(Clone)";
            clone.tag = original.tag;
            clone.transform.position = original.transform.position;
            foreach (Component component in original.components) {
                if (!(component is Transform)) {
                    Component copy = (Component)component.MemberwiseClone();
                    made.Add(copy);
                    clone.Attach(copy);
                }
            }
            return clone;
        }

        // Every object of type T made so far, in the order they were made
        public static T[] FindObjectsOfType<T>() where T : Object {
            return made.OfType<T>().ToArray();
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() {
            name = "New Game Object";
            transform = AddComponent<Transform>();
        }

        internal void Attach(Component component) {
            component.gameObject = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the named method, private ones too, on each of this object's components that has it
        public void SendMessage(string methodName) {
            // A name that no component has does nothing here, while Unity logs an error for a
            // message with no receiver.
            foreach (Component component in components.ToArray()) {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                method?.Invoke(component, null);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
    }

    // Positions are world positions: there is no local space, so a parent never moves its children.
    public class Transform : Component {
        public Vector3 position;
        public Transform parent { get; private set; }

        public void SetParent(Transform parent, bool worldPositionStays) {
            this.parent = parent;
        }
    }

    public class MonoBehaviour : Component {
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogError(object message) {
            Console.Error.WriteLine(message);
        }
    }

    // A blank placeholder: it has only its name
    public class Sprite : Object {
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    public enum RigidbodyType2D {
        Dynamic, // what a new Rigidbody2D is, as in Unity
        Static
    }

    public class Rigidbody2D : Component {
        public RigidbodyType2D bodyType;
    }

    public class BoxCollider2D : Component {
    }
}

namespace UnityEngine.UI {

    public class Text : MonoBehaviour {
    }
}
