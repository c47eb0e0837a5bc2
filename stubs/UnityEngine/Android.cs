// Stand-in for the Unity engine (UnityEngine): the Android Java bridge, for a device that isn't here.
// Each Java call writes one line (class, method, arguments) and returns the default value; an
// AndroidJavaObject result is a new object named for the call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        internal string name;
        internal AndroidJavaObject() { }

        public AndroidJavaObject(string className, params object[] args)
        {
            name = className;
            Java.Line("new " + className, args);
        }

        // The activity's runOnUiThread runs the runnable at once.
        public void Call(string methodName, params object[] args)
        {
            Java.Line(name + "." + methodName, args);
            if (methodName == "runOnUiThread") ((AndroidJavaRunnable)args[0])();
        }

        public T Call<T>(string methodName, params object[] args) => Java.Result<T>(name + "." + methodName, args);
        public void CallStatic(string methodName, params object[] args) => Java.Line(name + "." + methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Java.Result<T>(name + "." + methodName, args);
        public T GetStatic<T>(string fieldName) => Java.Result<T>(name + "." + fieldName, null);
        public IntPtr GetRawClass() => Java.Handle(name);
        public IntPtr GetRawObject() => Java.Handle(name);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { name = className; }
    }

    // A Java interface implemented in C#: Java's calls arrive through Invoke, by method name.
    public class AndroidJavaProxy
    {
        internal readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            var m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == (args?.Length ?? 0));
            if (m == null) throw new MissingMethodException(javaInterface, methodName);
            return m.Invoke(this, args) as AndroidJavaObject;
        }
    }

    public struct jvalue
    {
        internal object value;
    }

    public static class AndroidJNIHelper
    {
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature) => Java.Handle(methodName);
        public static jvalue[] CreateJNIArgArray(object[] args) => args.Select(a => new jvalue { value = a }).ToArray();
    }

    public static class AndroidJNI
    {
        public static void CallVoidMethod(IntPtr obj, IntPtr methodID, jvalue[] args) =>
            Java.Line(Java.Name(obj) + "." + Java.Name(methodID), args.Select(a => a.value).ToArray());
    }

    static class Java
    {
        // Raw JNI handles stand for names, so a JNI call can still be written as its line.
        static readonly List<string> handles = new List<string>();

        internal static IntPtr Handle(string name)
        {
            lock (handles) { handles.Add(name); return (IntPtr)handles.Count; }
        }

        internal static string Name(IntPtr handle)
        {
            lock (handles) return handles[(int)handle - 1];
        }

        internal static void Line(string call, object[] args) =>
            Console.WriteLine("Java " + call + (args == null ? "" : "(" + string.Join(", ", args.Select(Format)) + ")"));

        static string Format(object a) =>
            a == null ? "null" : a is string s ? "\"" + s + "\"" : a is AndroidJavaObject o ? o.name :
            a is AndroidJavaProxy p ? p.javaInterface : a.ToString();

        internal static T Result<T>(string call, object[] args)
        {
            Line(call, args);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject { name = call } : default(T);
        }
    }
}
