// Stand-in for the Unity engine's bridge to Android: there is no phone here, so each call prints
// one line saying what was asked. A string answer is the name of what was asked; an object answer
// can be called in turn.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string description;

        public AndroidJavaObject(string className, params object[] args)
        {
            description = className;
            Ask("new " + className + List(args));
        }

        protected AndroidJavaObject(string className)
        {
            description = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Ask(description + "." + methodName + List(args));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Answer<T>(Ask(description + "." + methodName + List(args)));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Answer<T>(Ask(description + "." + fieldName));
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Call<T>(methodName, args);
        }

        static string Ask(string asked)
        {
            Console.WriteLine("android: " + asked);
            return asked;
        }

        static string List(object[] args)
        {
            return "(" + string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : a is AndroidJavaObject o ? o.description : a.ToString())) + ")";
        }

        static T Answer<T>(string asked)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(asked);
            }
            return typeof(T) == typeof(string) ? (T)(object)asked : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
