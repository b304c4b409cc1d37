// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaProxy), standing in for the Android plugin
// and ad SDKs behind it: a call prints "java: Class.method(args)" and keeps each proxy passed to it; the host
// makes the Java side answer through the newest proxy of an interface.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            foreach (AndroidJavaProxy p in args.OfType<AndroidJavaProxy>()) AndroidJavaProxy.Passed.Add(p);
            string shown = string.Join(", ", args.Select(a => a is AndroidJavaProxy p ? Short(p.InterfaceName) : Convert.ToString(a)));
            Console.WriteLine("java: {0}.{1}({2})", Short(className), methodName, shown);
        }

        internal static string Short(string name) { return name.Substring(name.LastIndexOf('.') + 1); }
    }

    public class AndroidJavaProxy
    {
        /// <summary>Every proxy handed to the Java side, oldest first.</summary>
        public static readonly List<AndroidJavaProxy> Passed = new List<AndroidJavaProxy>();
        public readonly string InterfaceName;

        public AndroidJavaProxy(string javaInterface) { InterfaceName = javaInterface; }

        /// <summary>The Java side calls METHOD: the C# method of that name, its arguments converted.</summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            MethodInfo m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(mi => mi.Name == methodName && mi.GetParameters().Length == args.Length);
            object[] converted = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray();
            m.Invoke(this, converted);
            return null;
        }

        public static AndroidJavaProxy Newest(string interfaceName)
        {
            return Passed.LastOrDefault(p => p.InterfaceName.EndsWith("." + interfaceName));
        }
    }
}
