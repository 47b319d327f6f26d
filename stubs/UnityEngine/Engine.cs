// A stand-in for the Unity engine (a host, not rebuilt): only the members that the scripts in src/
// call, and the host's part (Host.RunFrame) that creates the frames Unity would run.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// Stops a component, or a whole GameObject with its components, at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // This stub marks the object at once; Unity delays the actual destruction until after
            // the current Update loop.
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string name;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            // The transform is never added to components, so GetComponent<Transform>() gives null
            // in this stub, whereas Unity returns the Transform.
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        /// <summary>
        /// Adds the component and runs its Awake, as Unity does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            component.Send("Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T && !component.destroyed)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(gameObject => gameObject.name == name && !gameObject.destroyed);
        }

        /// <summary>
        /// Calls the method on every component that has it, as the host does for a plug-in's
        /// callback.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no component has is skipped silently here; Unity's SendMessage logs an
            // error by default when no receiver is found.
            foreach (Component component in components.ToArray())
            {
                if (!component.destroyed)
                {
                    component.Send(methodName, value);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void Send(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 eulerAngles;

        public void Rotate(Vector3 axis, float angle)
        {
            // Angles simply add per axis and are never wrapped; Unity rotates through a quaternion
            // and reports eulerAngles within 0 to 360.
            eulerAngles = new Vector3(eulerAngles.x + axis.x * angle, eulerAngles.y + axis.y * angle,
                eulerAngles.z + axis.z * angle);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal class Repeat
        {
            public MonoBehaviour target;
            public string methodName;
            public float next;
            public float rate;
        }

        internal static readonly List<Repeat> repeats = new List<Repeat>();
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            repeats.Add(new Repeat { target = this, methodName = methodName, next = Time.frameTime + time, rate = repeatRate });
        }
    }

    /// <summary>
    /// The host's part: one call runs one frame of the given length.
    /// </summary>
    public static class Host
    {
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.frameTime += deltaTime;
            foreach (GameObject gameObject in GameObject.scene.ToArray())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour == null || behaviour.destroyed || !behaviour.enabled)
                    {
                        continue;
                    }
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        behaviour.Send("Start");
                    }
                    behaviour.Send("Update");
                }
            }
            foreach (MonoBehaviour.Repeat repeat in MonoBehaviour.repeats.ToArray())
            {
                while (!repeat.target.destroyed && repeat.next <= Time.frameTime)
                {
                    repeat.next += repeat.rate;
                    repeat.target.Send(repeat.methodName);
                }
            }
        }
    }

    public static class Time
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();
        internal static float frameTime;

        public static float deltaTime { get; internal set; }

        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
