// Device stand-in (plain), not a Unity type: the Java side of the phone that the Android bridge
// stand-in (AndroidJava.cs) talks to (Java and the phone are not here). It holds the classes the
// game looks up: com.unity3d.player.UnityPlayer, whose static field currentActivity is the game's
// activity with the plugin methods (PhoneActivity.cs). Every other class is absent from this phone
// (for example the INIpay class kr.co.Midera.QuaveVex.plugin.inipay.INIPC), and looking it up
// throws ClassNotFoundException, as on a device without it.
using System;
using System.Globalization;
using UnityEngine;

namespace UnityStandIn
{
    /// <summary>A Java object or class on the phone side.</summary>
    internal abstract class JavaPeer
    {
        public abstract string ClassName { get; }

        public virtual JavaPeer New(object[] args) { throw NoSuchMethod("<init>", false); }
        public virtual object Call(string method, object[] args) { throw NoSuchMethod(method, false); }
        public virtual object CallStatic(string method, object[] args) { throw NoSuchMethod(method, true); }
        public virtual object Get(string field) { throw NoSuchField(field, false); }
        public virtual void Set(string field, object value) { throw NoSuchField(field, false); }
        public virtual object GetStatic(string field) { throw NoSuchField(field, true); }

        protected AndroidJavaException NoSuchMethod(string method, bool isStatic)
        {
            return new AndroidJavaException("java.lang.NoSuchMethodError: no " + (isStatic ? "static" : "non-static")
                + " method with name='" + method + "' in class " + ClassName);
        }

        protected AndroidJavaException NoSuchField(string field, bool isStatic)
        {
            return new AndroidJavaException("java.lang.NoSuchFieldError: no " + (isStatic ? "static" : "non-static")
                + " field with name='" + field + "' in class " + ClassName);
        }

        // Argument readers: the bridge passes C# values (string, bool, byte, short, int, float, arrays).
        protected static string Str(object[] args, int i) => i < args.Length ? args[i] as string ?? args[i]?.ToString() : null;
        protected static bool Bool(object[] args, int i) => i < args.Length && args[i] != null && Convert.ToBoolean(args[i], CultureInfo.InvariantCulture);
        protected static int Int(object[] args, int i) => i < args.Length && args[i] != null ? Convert.ToInt32(args[i], CultureInfo.InvariantCulture) : 0;
        protected static float Float(object[] args, int i) => i < args.Length && args[i] != null ? Convert.ToSingle(args[i], CultureInfo.InvariantCulture) : 0f;
    }

    internal static class PhoneJava
    {
        public const string UnityPlayerClassName = "com.unity3d.player.UnityPlayer";

        public static void RequireVm()
        {
            if (!Phone.IsAndroid) throw new AndroidJavaException("no Java VM: not running on an Android device");
        }

        public static JavaPeer FindClass(string className)
        {
            RequireVm();
            if (className == UnityPlayerClassName) return UnityPlayerClass.Instance;
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }
    }

    internal sealed class UnityPlayerClass : JavaPeer
    {
        public static readonly UnityPlayerClass Instance = new UnityPlayerClass();

        public override string ClassName => PhoneJava.UnityPlayerClassName;

        public override object GetStatic(string field)
        {
            if (field == "currentActivity") return PhoneActivity.Instance;
            return base.GetStatic(field);
        }
    }
}
