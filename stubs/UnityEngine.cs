// A plain stand-in for the Unity engine, which can't be had here: only what the scripts and the
// start call. There are no scenes, frames or devices; AndroidJavaObject makes a C# class from stubs/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Every object made is live: nothing is destroyed.
    /// </summary>
    public class Object
    {
        static readonly List<Object> objects = new List<Object>();

        public string name;

        public Object()
        {
            objects.Add(this);
        }

        public static Object FindObjectOfType(Type type)
        {
            return objects.Find(type.IsInstanceOfType);
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        public GameObject(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Attaches a new component and runs its Awake, public or private, as the engine does.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            typeof(T).GetMethod("Awake", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;

        /// <summary>
        /// Runs the routine to its end at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public static class Application
    {
        public static readonly string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game");
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// The bridge to Java: makes the C# class of that full name and calls its methods by name.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly object target;

        public AndroidJavaObject(string className, params object[] args)
        {
            target = Activator.CreateInstance(Type.GetType(className, true), args);
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)target.GetType().GetMethod(methodName).Invoke(target, args);
        }
    }
}
