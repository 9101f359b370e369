// Stand-in for ILRuntime's AppDomain: it runs no hot-update scripts, but keeps every binding that
// generated code registers, so a caller playing the interpreter can look each one up and call it.
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Enviorment
{
    public delegate object CLRFieldGetterDelegate(ref object target);

    public delegate void CLRFieldSetterDelegate(ref object target, object value);

    public unsafe delegate StackObject* CLRFieldBindingDelegate(ref object target, ILIntepreter intp,
        StackObject* esp, IList<object> mStack);

    public delegate object CLRCreateDefaultInstanceDelegate();

    public unsafe delegate StackObject* CLRRedirectionDelegate(ILIntepreter intp, StackObject* esp,
        IList<object> mStack, CLRMethod method, bool isNewObj);

    public class AppDomain
    {
        private readonly Dictionary<int, IType> types = new Dictionary<int, IType>();

        public Dictionary<FieldInfo, CLRFieldGetterDelegate> FieldGetters { get; } =
            new Dictionary<FieldInfo, CLRFieldGetterDelegate>();

        public Dictionary<FieldInfo, CLRFieldSetterDelegate> FieldSetters { get; } =
            new Dictionary<FieldInfo, CLRFieldSetterDelegate>();

        public Dictionary<FieldInfo, KeyValuePair<CLRFieldBindingDelegate, CLRFieldBindingDelegate>> FieldBindings
        {
            get;
        } = new Dictionary<FieldInfo, KeyValuePair<CLRFieldBindingDelegate, CLRFieldBindingDelegate>>();

        public Dictionary<Type, CLRCreateDefaultInstanceDelegate> CreateDefaultInstances { get; } =
            new Dictionary<Type, CLRCreateDefaultInstanceDelegate>();

        public Dictionary<MethodBase, CLRRedirectionDelegate> Redirections { get; } =
            new Dictionary<MethodBase, CLRRedirectionDelegate>();

        public void RegisterCLRFieldGetter(FieldInfo field, CLRFieldGetterDelegate getter)
        {
            FieldGetters[field] = getter;
        }

        public void RegisterCLRFieldSetter(FieldInfo field, CLRFieldSetterDelegate setter)
        {
            FieldSetters[field] = setter;
        }

        public void RegisterCLRFieldBinding(FieldInfo field, CLRFieldBindingDelegate copyToStack,
            CLRFieldBindingDelegate assignFromStack)
        {
            FieldBindings[field] =
                new KeyValuePair<CLRFieldBindingDelegate, CLRFieldBindingDelegate>(copyToStack, assignFromStack);
        }

        public void RegisterCLRCreateDefaultInstance(Type type, CLRCreateDefaultInstanceDelegate createDefaultInstance)
        {
            CreateDefaultInstances[type] = createDefaultInstance;
        }

        /// <summary>
        /// In this stub a null method throws ArgumentNullException, because a dictionary key cannot
        /// be null; ILRuntime's AppDomain instead returns without registering when the method is
        /// null.
        /// </summary>
        public void RegisterCLRMethodRedirection(MethodBase method, CLRRedirectionDelegate redirection)
        {
            Redirections[method] = redirection;
        }

        /// <summary>
        /// The type's entry, made on first use and found again by the hash that static field
        /// references carry.
        /// </summary>
        public IType GetType(Type type)
        {
            int hash = type.GetHashCode();
            if (!types.TryGetValue(hash, out var result))
            {
                result = new CLRType(type);
                types[hash] = result;
            }

            return result;
        }

        public IType GetType(int hash)
        {
            types.TryGetValue(hash, out var result);
            return result;
        }
    }
}
