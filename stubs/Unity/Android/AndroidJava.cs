// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJNI; Java and
// the phone are not here). Written from the plugin wrappers that call it (src/FenneRio,
// src/NorviNo): calls on a Java object or class go to the phone stand-in (PhoneJava.cs), which
// answers the Java methods those wrappers call. As on a device, a class that is not on the phone
// throws AndroidJavaException (ClassNotFoundException), so does a method the Java side lacks
// (NoSuchMethodError); with UnityStandIn.Phone.IsAndroid false there is no Java VM at all and every
// lookup throws, as in the editor.
using System;
using System.Globalization;
using UnityStandIn;

namespace UnityEngine
{
    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal JavaPeer m_Peer;

        internal AndroidJavaObject(JavaPeer peer) { m_Peer = peer; }

        public AndroidJavaObject(string className, params object[] args)
        {
            m_Peer = PhoneJava.FindClass(className).New(args ?? new object[0]);
        }

        public void Call(string methodName, params object[] args)
        {
            Peer().Call(methodName, args ?? new object[0]);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return Convert<ReturnType>(Peer().Call(methodName, args ?? new object[0]));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Peer().CallStatic(methodName, args ?? new object[0]);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return Convert<ReturnType>(Peer().CallStatic(methodName, args ?? new object[0]));
        }

        public FieldType Get<FieldType>(string fieldName)
        {
            return Convert<FieldType>(Peer().Get(fieldName));
        }

        public void Set<FieldType>(string fieldName, FieldType val)
        {
            Peer().Set(fieldName, val);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return Convert<FieldType>(Peer().GetStatic(fieldName));
        }

        public void Dispose()
        {
            m_Peer = null;
        }

        JavaPeer Peer()
        {
            if (m_Peer == null) throw new AndroidJavaException("java.lang.NullPointerException: the Java object was disposed");
            return m_Peer;
        }

        static T Convert<T>(object value)
        {
            if (value == null) return default(T);
            if (value is T t) return t;
            if (value is JavaPeer peer && typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(peer);
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type == typeof(string)) return (T)(object)System.Convert.ToString(value, CultureInfo.InvariantCulture);
            return (T)System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(PhoneJava.FindClass(className)) { }
    }

    public static class AndroidJNI
    {
        /// <summary>0 (JNI_OK) on the phone; without a Java VM it throws, as the callers expect off Android.</summary>
        public static int AttachCurrentThread()
        {
            PhoneJava.RequireVm();
            return 0;
        }
    }
}
