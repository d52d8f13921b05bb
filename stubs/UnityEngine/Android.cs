// Stand-in for the game's Android side (not its Java code): the activity
// com.soltevio.atlasword.MainActivity with its share panel and third-party sign-in, reached through
// Unity's Java bridge. No sign-in service is called: the account that the stand-in device has
// signed in is a setting.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal static readonly AndroidJavaObject currentActivity = new AndroidJavaObject();

        /// <summary>openid, token, name and head of the account signed in on the device; null when none is.</summary>
        public static string[] account;
        /// <summary>Title, url and text of the last share panel opened.</summary>
        public static string[] lastShare;

        AndroidJavaProxy authListener;

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "setOnAuthListener")
            {
                authListener = (AndroidJavaProxy)args[0];
            }
            else if (methodName == "openShare")
            {
                lastShare = new[] { (string)args[0], (string)args[1], (string)args[2] };
                Console.WriteLine("(share panel: " + string.Join(" | ", lastShare) + ")");
            }
            else if (methodName == "thirdLogin")
            {
                if (account == null)
                    authListener.Invoke("onError", new object[] { "no account is signed in" });
                else
                    authListener.Invoke("onSuccess", new object[] { args[0], account[0], account[1], account[2], account[3] });
            }
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public T GetStatic<T>(string fieldName) where T : class { return currentActivity as T; }
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }

        /// <summary>Calls the proxy's method by name, private ones too, as the Java side does.</summary>
        public virtual object Invoke(string methodName, object[] args)
        {
            return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
        }
    }
}
