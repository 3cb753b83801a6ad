// Stand-in for the Unity engine's objects: only the members the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>
        /// Unlike Unity, which delays destruction until after the current Update loop, this stub
        /// marks the target, its components and its children destroyed at once, so they compare
        /// equal to null right away.
        /// </summary>
        public static void Destroy(Object target)
        {
            target.destroyed = true;
            if (target is GameObject gameObject)
            {
                foreach (Object part in gameObject.components.Concat<Object>(gameObject.children))
                {
                    Destroy(part);
                }
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as MonoBehaviour)?.gameObject ?? (GameObject)target).kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Live().OfType<T>().ToArray();
        }

        // As in the engine, a destroyed object compares equal to null.
        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        internal readonly List<GameObject> children = new List<GameObject>();
        internal bool kept;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            parent?.children.Add(this);
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>()
                .Concat(children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
        }
    }

    public class MonoBehaviour : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        /// <summary>
        /// Writes straight to the console, where Unity's print logs through Debug.Log.
        /// </summary>
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public readonly record struct Color(float r, float g, float b, float a)
    {
        public static Color yellow => new Color(1f, 0.92f, 0.016f, 1f);
        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public class AudioSource : MonoBehaviour
    {
        // There is no art: every clip lasts this long, in simulated seconds.
        public const float clipLength = 1.5f;
        float end;
        public bool isPlaying => Time.time < end;

        public void Play()
        {
            Console.WriteLine("(sound: " + name + ")");
            end = Time.time + clipLength;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color;
    }
}
