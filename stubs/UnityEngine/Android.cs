// A plain stand-in for the Unity engine's bridge to Android: an object keeps its class name and
// the calls made on it, and starting an activity prints the intent with all that was put into it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        /// <summary>
        /// Records the call and returns this object, as the Intent's setters do.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<AndroidJavaObject>(methodName, args);
            if (methodName == "startActivity")
            {
                Debug.Log(className + " startActivity " + string.Join(", ", args));
            }
        }

        /// <summary>
        /// A new object that records the static method and its arguments.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>
        /// The static's name, or an object for it.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            return typeof(T) == typeof(string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject(fieldName);
        }

        public override string ToString() => className + (calls.Count > 0 ? " [" + string.Join(", ", calls) + "]" : "");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
