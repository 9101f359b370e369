// Stand-in for ILRuntime's type system: CLRType sets a CLR type's fields by index, ILType keeps a
// script type's statics, CLRMethod names a bound method, CheckCLRTypes converts a stack value.
using System;
using System.Reflection;
using ILRuntime.Runtime.Intepreter;

namespace ILRuntime.CLR.TypeSystem
{
    public interface IType
    {
    }

    public class CLRType : IType
    {
        private readonly FieldInfo[] fields;
        private readonly FieldInfo[] staticFields;

        public CLRType(Type type)
        {
            fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            staticFields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// target is a boxed value for a struct owner, so the field is set in that box.
        /// </summary>
        public void SetFieldValue(int hash, ref object target, object value)
        {
            fields[hash].SetValue(target, value);
        }

        public void SetStaticFieldValue(int hash, object value)
        {
            staticFields[hash].SetValue(null, value);
        }
    }

    public class ILType : IType
    {
        public ILTypeInstance StaticInstance { get; } = new ILTypeInstance();
    }
}

namespace ILRuntime.CLR.Method
{
    public class CLRMethod
    {
        public CLRMethod(MethodBase method)
        {
            Method = method;
        }

        public MethodBase Method { get; }
    }
}

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        public static object CheckCLRTypes(this Type pt, object obj)
        {
            if (obj == null || pt.IsInstanceOfType(obj))
            {
                return obj;
            }

            return Convert.ChangeType(obj, pt);
        }
    }
}
