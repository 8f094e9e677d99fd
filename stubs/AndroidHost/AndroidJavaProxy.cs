// Stand-in for UnityEngine.AndroidJavaProxy: a C# object the Android host calls back by method name.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        /// <summary>
        /// Calls the C# method `methodName` (public or private, instance) of this proxy's class with
        /// `args`; throws when there is no such method.
        /// </summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            if (args == null)
            {
                args = new object[0];
            }
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            MethodInfo method = null;
            for (Type type = GetType(); type != null && method == null; type = type.BaseType)
            {
                method = type.GetMethods(flags | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            }
            if (method == null)
            {
                throw new MissingMethodException("AndroidJavaProxy " + javaInterface + " (" + GetType().Name + ") has no method " + methodName + " taking " + args.Length + " argument(s).");
            }
            try
            {
                return method.Invoke(this, args) as AndroidJavaObject;
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
