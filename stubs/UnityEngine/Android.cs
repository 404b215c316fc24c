// Stand-in for the Unity engine (not Unity's code): AndroidJavaClass and AndroidJavaObject. They
// reach the Java classes by their names; here those are the ad SDK stand-in's classes in AdSdk/.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object javaObject;

        internal AndroidJavaObject(object javaObject) { this.javaObject = javaObject; }

        /// <summary>Runs the Java method of that name whose parameters fit the arguments' types, as JNI picks it.</summary>
        protected static object Invoke(Type type, object target, string methodName, object[] args)
        {
            MethodInfo m = type.GetMethod(methodName, Array.ConvertAll(args, a => a.GetType()));
            if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            return m.Invoke(target, args);
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(javaObject.GetType(), javaObject, methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return (ReturnType)Invoke(javaObject.GetType(), javaObject, methodName, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly Type javaClass;

        public AndroidJavaClass(string className) : base(null)
        {
            javaClass = typeof(AndroidJavaClass).Assembly.GetType(className);
            if (javaClass == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            object value = javaClass.GetField(fieldName).GetValue(null);
            return typeof(FieldType) == typeof(AndroidJavaObject) ? (FieldType)(object)new AndroidJavaObject(value) : (FieldType)value;
        }
    }
}
