// Stand-in for ILRuntime's interpreter stack: StackObject slots hold integers inline and objects
// as an index into the managed stack list, as the generated bindings expect.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Stack
{
    public enum ObjectTypes
    {
        Null,
        Integer,
        StackObjectReference,
        StaticFieldReference,
        Object,
        FieldReference,
        ArrayReference
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;
        public int ValueLow;

        public static unsafe object ToObject(StackObject* esp, Enviorment.AppDomain appdomain, IList<object> mStack)
        {
            switch (esp->ObjectType)
            {
                case ObjectTypes.Integer:
                    return esp->Value;
                case ObjectTypes.Object:
                    return mStack[esp->Value];
                case ObjectTypes.Null:
                    return null;
                default:
                    throw new NotSupportedException(esp->ObjectType.ToString());
            }
        }
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    public unsafe class ILIntepreter : IDisposable
    {
        private readonly IntPtr stack;

        public ILIntepreter(Enviorment.AppDomain domain, int stackSize = 256)
        {
            AppDomain = domain;
            stack = Marshal.AllocHGlobal(sizeof(StackObject) * stackSize);
            new Span<byte>((void*)stack, sizeof(StackObject) * stackSize).Clear();
        }

        public Enviorment.AppDomain AppDomain { get; }

        public StackObject* StackBase
        {
            get { return (StackObject*)stack; }
        }

        public List<object> ManagedStack { get; } = new List<object>();

        /// <summary>
        /// Empties the slot, releasing the object it held in the managed stack.
        /// </summary>
        public void Free(StackObject* esp)
        {
            if (esp->ObjectType >= ObjectTypes.Object && esp->Value < ManagedStack.Count)
            {
                ManagedStack[esp->Value] = null;
            }

            esp->ObjectType = ObjectTypes.Null;
            esp->Value = -1;
            esp->ValueLow = 0;
        }

        public static StackObject* Minus(StackObject* a, int b)
        {
            return a - b;
        }

        /// <summary>
        /// Puts obj in the slot: null as Null, anything else as an index into the managed stack.
        /// Returns the next free slot.
        /// </summary>
        public static StackObject* PushObject(StackObject* esp, IList<object> mStack, object obj)
        {
            if (obj == null)
            {
                esp->ObjectType = ObjectTypes.Null;
                esp->Value = -1;
            }
            else
            {
                esp->ObjectType = ObjectTypes.Object;
                esp->Value = mStack.Count;
                mStack.Add(obj);
            }

            esp->ValueLow = 0;
            return esp + 1;
        }

        /// <summary>
        /// A slot that refers to another slot (a local passed by reference) gives that slot.
        /// </summary>
        public static StackObject* GetObjectAndResolveReference(StackObject* esp)
        {
            if (esp->ObjectType == ObjectTypes.StackObjectReference)
            {
                return *(StackObject**)&esp->Value;
            }

            return esp;
        }

        public void Dispose()
        {
            Marshal.FreeHGlobal(stack);
        }
    }

    /// <summary>
    /// An instance of a script type, its fields by index.
    /// </summary>
    public class ILTypeInstance
    {
        private readonly Dictionary<int, object> fields = new Dictionary<int, object>();

        public object this[int index]
        {
            get { return fields.TryGetValue(index, out var value) ? value : null; }
            set { fields[index] = value; }
        }
    }
}
