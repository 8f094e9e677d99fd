// Stand-in for UnityEngine.AndroidJavaObject: a Java object on the stand-in Android host.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Every Call/CallStatic is recorded in AndroidHost.Calls. On the activity, a call whose last
    /// argument is an AndroidJavaProxy is answered on the next frame (see AndroidHost).
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            ClassName = className;
        }

        internal bool IsActivity
        {
            get { return ReferenceEquals(this, AndroidHost.Activity); }
        }

        public void Call(string methodName, params object[] args)
        {
            AndroidHost.Called(this, methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return AndroidHost.Called(this, methodName, args) is T result ? result : default(T);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return AndroidHost.Called(this, methodName, args) is T result ? result : default(T);
        }

        /// <summary>
        /// UnityPlayer.currentActivity is the activity; anything else is default(T).
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            if (ClassName == AndroidHost.UnityPlayerClass && fieldName == "currentActivity" && typeof(T).IsAssignableFrom(typeof(AndroidJavaObject)))
            {
                return (T)(object)AndroidHost.Activity;
            }
            return default(T);
        }

        public void Dispose()
        {
        }
    }
}
