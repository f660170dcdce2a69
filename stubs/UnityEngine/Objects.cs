// Stands in for the Unity engine: the scene's objects, their components and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject from = ((Component)original).gameObject;
            GameObject copy = new GameObject(from.name + "(Clone)");
            copy.components.Clear();
            foreach (Component part in from.components)
            {
                // MemberwiseClone gives shallow copies that share any list or object their fields
                // point to, and no Awake is sent; Unity's Instantiate copies serialized fields
                // deeply and calls Awake.
                Component made = (Component)part.MemberwiseClone();
                made.gameObject = copy;
                copy.components.Add(made);
            }
            copy.transform = (Transform)copy.GetComponent(typeof(Transform));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy.GetComponent(original.GetType());
        }

        /// <summary>
        /// Takes only a GameObject, since the cast throws for a component; Unity's Destroy also
        /// removes single components.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            ((GameObject)obj).destroyAt = Time.time + t;
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> live = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public Transform transform;
        internal float destroyAt = float.PositiveInfinity;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(need.type) == null)
                    AddComponent(need.type);
            Component made = (Component)Activator.CreateInstance(type);
            made.gameObject = this;
            components.Add(made);
            (made as MonoBehaviour)?.Send("Awake");
            return made;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class MonoBehaviour : Component
    {
        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public float until;
        }

        static List<Routine> routines = new List<Routine>();
        internal static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        internal object Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, null);

        public void StartCoroutine(string methodName)
        {
            Routine routine = new Routine { owner = this, name = methodName, steps = (IEnumerator)Send(methodName) };
            routines.Add(routine);
            Step(routine);
        }

        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(r => r.owner == this && r.name == methodName);
        }

        static void Step(Routine routine)
        {
            // A routine started from Update that yields null gets a wake time of now, so Resume
            // steps it again in the same Frame; Unity waits for the next frame.
            if (routine.steps.MoveNext() && routines.Contains(routine))
                routine.until = Time.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            else
                routines.Remove(routine);
        }

        internal static void Resume()
        {
            foreach (Routine routine in routines.ToArray())
                if (routines.Contains(routine) && routine.until <= Time.time)
                    Step(routine);
        }

        internal static void Reset()
        {
            routines.Clear();
            started.Clear();
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
