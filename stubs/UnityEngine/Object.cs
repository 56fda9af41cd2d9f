// A plain stand-in for the Unity engine's objects: Object, GameObject, Component, Transform and
// MonoBehaviour, with only what the game's scripts and the start (play/) use. No renderer.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool gone => destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.gone;

        // As in Unity, a destroyed object compares equal to null and tests false.
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Copies a GameObject with its children and components; a script's field that points into
        /// the original points to the matching part of the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here, and the rotation argument is ignored. Unity
            // also accepts a component and applies the rotation.
            var copy = Copy((GameObject)original, null, map);
            foreach (var script in map.Values.OfType<MonoBehaviour>())
            {
                for (var type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(script);
                        if (value is Object part && map.TryGetValue(part, out var counterpart))
                        {
                            field.SetValue(script, counterpart);
                        }
                        else if (value is Object[] parts)
                        {
                            var copies = (Object[])parts.Clone();
                            for (int i = 0; i < copies.Length; i++)
                            {
                                if (copies[i] is Object element && map.TryGetValue(element, out counterpart))
                                {
                                    copies[i] = counterpart;
                                }
                            }
                            field.SetValue(script, copies);
                        }
                    }
                }
            }
            copy.transform.position = position;
            Engine.Wake();
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, whereas Unity adds "(Clone)", so Find by the
            // original name also reaches copies.
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script)
                {
                    script.awoken = script.started = false;
                }
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in Engine.objects.Where(g => g.transform.parent == original.transform).ToList())
            {
                Copy(child, copy.transform, map);
            }
            return copy;
        }

        /// <summary>
        /// The object and its children are gone at the end of the frame in which the delay ends.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Destroying a component does nothing here, whereas Unity removes it from its object.
            if (obj is GameObject g)
            {
                Engine.doomed.Add((g, Time.time + t));
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : class
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// A prefab belongs to no scene: its scripts don't run and Find doesn't see it.
        /// </summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        /// <summary>
        /// Only whole names match here, whereas Unity also accepts a slash-separated path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        /// <summary>
        /// Calls the method, public or not, on each of this object's scripts that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Call(script, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool gone => gameObject.destroyed;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// Calls the method after that many seconds of game time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add((this, Time.time + time, () => Engine.Call(this, methodName)));
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
