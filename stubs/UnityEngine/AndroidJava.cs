// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy,
// AndroidJavaRunnable). The "Java" classes are the C# classes of the SDK stand-in in this assembly
// whose full names are the Java class names; members are called by name through reflection.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        private readonly Type javaClass;
        private readonly object javaObject;

        public AndroidJavaObject(string className, params object[] args)
        {
            javaClass = FindClass(className);
            javaObject = Activator.CreateInstance(javaClass, ToJava(args));
        }

        private protected AndroidJavaObject(Type javaClass, object javaObject)
        {
            this.javaClass = javaClass;
            this.javaObject = javaObject;
        }

        internal static AndroidJavaObject Wrap(object javaObject)
        {
            return javaObject == null ? null : new AndroidJavaObject(javaObject.GetType(), javaObject);
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(javaObject, methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return FromJava<T>(Invoke(javaObject, methodName, args));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(null, methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return FromJava<T>(Invoke(null, methodName, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            var field = javaClass.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
            {
                throw new MissingFieldException(javaClass.FullName, fieldName);
            }

            return FromJava<T>(field.GetValue(null));
        }

        public override string ToString()
        {
            return javaClass.FullName;
        }

        protected static Type FindClass(string className)
        {
            // A class that is not found throws TypeLoadException in this stub, where Unity throws
            // AndroidJavaException.
            return typeof(AndroidJavaObject).Assembly.GetType(className) ??
                   throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
        }

        private object Invoke(object target, string methodName, object[] args)
        {
            var javaArgs = ToJava(args);
            var flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            var method = javaClass.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && Fits(m, javaArgs));
            // A method not matched by name and argument types throws MissingMethodException here,
            // where Unity throws AndroidJavaException.
            if (method == null)
            {
                throw new MissingMethodException(javaClass.FullName, methodName);
            }

            try
            {
                return method.Invoke(target, javaArgs);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static bool Fits(MethodInfo method, object[] args)
        {
            var parameters = method.GetParameters();
            return parameters.Length == args.Length && parameters.Select((p, i) =>
                args[i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(args[i])).All(fit => fit);
        }

        private static object[] ToJava(object[] args)
        {
            return (args ?? new object[0]).Select(a => a is AndroidJavaObject o ? o.javaObject : a).ToArray();
        }

        private static T FromJava<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)Wrap(value);
            }

            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(FindClass(className), null)
        {
        }
    }

    /// <summary>
    /// A C# implementation of a Java interface. The Java side calls it through Invoke, which runs
    /// the proxy's own method of that name, public or not, wrapping Java objects it is handed.
    /// </summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public virtual object Invoke(string methodName, params object[] args)
        {
            // This takes the first method with this name and argument count, whatever the argument
            // types, and returns its result as a plain object. Unity looks the method up by the
            // arguments' runtime types and boxes the result into an AndroidJavaObject.
            var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null)
            {
                throw new MissingMethodException(javaInterface, methodName);
            }

            var parameters = method.GetParameters();
            var csArgs = args.Select((a, i) =>
                parameters[i].ParameterType == typeof(AndroidJavaObject) ? AndroidJavaObject.Wrap(a) : a).ToArray();
            try
            {
                return method.Invoke(this, csArgs);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
