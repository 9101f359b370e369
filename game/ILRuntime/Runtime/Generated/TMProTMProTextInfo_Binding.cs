using System;
using System.Collections.Generic;
using System.Reflection;

using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class TMPro_TMP_MeshInfo_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo field;
            Type type = typeof(global::TMPro.TMP_MeshInfo);
            field = type.GetField("vertices", flag);
            app.RegisterCLRFieldGetter(field, get_vertices_0);
            app.RegisterCLRFieldSetter(field, set_vertices_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_vertices_0, AssignFromStack_vertices_0);
            field = type.GetField("mesh", flag);
            app.RegisterCLRFieldGetter(field, get_mesh_1);
            app.RegisterCLRFieldSetter(field, set_mesh_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_mesh_1, AssignFromStack_mesh_1);
            field = type.GetField("colors32", flag);
            app.RegisterCLRFieldGetter(field, get_colors32_2);
            app.RegisterCLRFieldSetter(field, set_colors32_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_colors32_2, AssignFromStack_colors32_2);
            app.RegisterCLRCreateDefaultInstance(type, () => new global::TMPro.TMP_MeshInfo());


        }

        /// <summary>
        /// Writes a modified TMP_MeshInfo copy back to wherever the script's value lives, because a
        /// struct taken off the stack is a copy and changes to it are otherwise lost. The pointer
        /// is resolved first so a reference to a local, field, static or array slot reaches the
        /// real storage.
        /// </summary>
        static void WriteBackInstance(ILRuntime.Runtime.Enviorment.AppDomain __domain, StackObject* ptr_of_this_method, IList<object> __mStack, ref global::TMPro.TMP_MeshInfo instance_of_this_method)
        {
            ptr_of_this_method = ILIntepreter.GetObjectAndResolveReference(ptr_of_this_method);
            switch(ptr_of_this_method->ObjectType)
            {
                case ObjectTypes.Object:
                    {
                        // A local or argument holding the struct is boxed in the managed stack, so
                        // the slot is replaced with the new boxed copy.
                        __mStack[ptr_of_this_method->Value] = instance_of_this_method;
                    }
                    break;
                case ObjectTypes.FieldReference:
                    {
                        var ___obj = __mStack[ptr_of_this_method->Value];
                        // For a field of a script object, the field index in ValueLow addresses
                        // the script instance directly. For a CLR object, the field is set through
                        // its CLRType, and the boxed object is passed by ref so a boxed struct
                        // owner is updated too.
                        if(___obj is ILTypeInstance)
                        {
                            ((ILTypeInstance)___obj)[ptr_of_this_method->ValueLow] = instance_of_this_method;
                        }
                        else
                        {
                            var t = __domain.GetType(___obj.GetType()) as CLRType;
                            t.SetFieldValue(ptr_of_this_method->ValueLow, ref ___obj, instance_of_this_method);
                        }
                    }
                    break;
                case ObjectTypes.StaticFieldReference:
                    {
                        // Value holds the type's hash for a static field reference. A script type
                        // keeps statics in StaticInstance, while a CLR type is set through
                        // reflection-backed SetStaticFieldValue.
                        var t = __domain.GetType(ptr_of_this_method->Value);
                        if(t is ILType)
                        {
                            ((ILType)t).StaticInstance[ptr_of_this_method->ValueLow] = instance_of_this_method;
                        }
                        else
                        {
                            ((CLRType)t).SetStaticFieldValue(ptr_of_this_method->ValueLow, instance_of_this_method);
                        }
                    }
                    break;
                case ObjectTypes.ArrayReference:
                    {
                        // ValueLow is the element index. The cast yields null if the stored array
                        // is not a TMP_MeshInfo[], and the indexer then throws.
                        var instance_of_arrayReference = __mStack[ptr_of_this_method->Value] as global::TMPro.TMP_MeshInfo[];
                        instance_of_arrayReference[ptr_of_this_method->ValueLow] = instance_of_this_method;
                    }
                    break;
            }
        }


        /// <summary>
        /// TMP_MeshInfo is a struct, so o is unboxed into a copy, changed, and boxed back into o.
        /// Without the final assignment, the new vertices would be dropped.
        /// </summary>
        static void set_vertices_0(ref object o, object v)
        {
            var result_of_this_method = (global::TMPro.TMP_MeshInfo)o;
            result_of_this_method.vertices = (UnityEngine.Vector3[])v;
            o = result_of_this_method;
        }
        static unsafe StackObject* AssignFromStack_vertices_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The array is passed by reference, not copied, so later script edits to its elements
            // reach the mesh info directly.
            var @vertices = (UnityEngine.Vector3[])typeof(UnityEngine.Vector3[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            // The same unbox, modify and rebox pattern as the setter above applies here. The
            // caller sees the change only through the ref parameter o.
            var result_of_this_method = (global::TMPro.TMP_MeshInfo)o;
            result_of_this_method.vertices = @vertices;

            o = result_of_this_method;
            return ptr_of_this_method;
        }

        static void set_mesh_1(ref object o, object v)
        {
            var result_of_this_method = (global::TMPro.TMP_MeshInfo)o;
            result_of_this_method.mesh = (UnityEngine.Mesh)v;
            o = result_of_this_method;
        }
        static unsafe StackObject* AssignFromStack_mesh_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // CheckCLRTypes converts the raw stack object to the CLR type. A null stack value
            // leaves mesh as null.
            var @mesh = (UnityEngine.Mesh)typeof(UnityEngine.Mesh).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            var result_of_this_method = (global::TMPro.TMP_MeshInfo)o;
            result_of_this_method.mesh = @mesh;

            o = result_of_this_method;
            return ptr_of_this_method;
        }

        static void set_colors32_2(ref object o, object v)
        {
            var result_of_this_method = (global::TMPro.TMP_MeshInfo)o;
            result_of_this_method.colors32 = (UnityEngine.Color32[])v;
            o = result_of_this_method;
        }
        static unsafe StackObject* AssignFromStack_colors32_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var @colors32 = (UnityEngine.Color32[])typeof(UnityEngine.Color32[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            var result_of_this_method = (global::TMPro.TMP_MeshInfo)o;
            result_of_this_method.colors32 = @colors32;

            o = result_of_this_method;
            return ptr_of_this_method;
        }


    }

    /// <summary>
    /// Exposes TMP_TextInfo's vertex copy method and its characterCount, meshInfo and characterInfo
    /// fields to script code. TMP_TextInfo is a class, so setters change the object in place and
    /// need no write-back.
    /// </summary>
    internal unsafe class TMPro_TMP_TextInfo_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(global::TMPro.TMP_TextInfo);
            args = new Type[]{};
            method = type.GetMethod("CopyMeshInfoVertexData", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, CopyMeshInfoVertexData_0);
            field = type.GetField("characterCount", flag);
            app.RegisterCLRFieldGetter(field, get_characterCount_0);
            app.RegisterCLRFieldSetter(field, set_characterCount_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_characterCount_0, AssignFromStack_characterCount_0);
            field = type.GetField("meshInfo", flag);
            app.RegisterCLRFieldGetter(field, get_meshInfo_1);
            app.RegisterCLRFieldSetter(field, set_meshInfo_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_meshInfo_1, AssignFromStack_meshInfo_1);
            field = type.GetField("characterInfo", flag);
            app.RegisterCLRFieldGetter(field, get_characterInfo_2);
            app.RegisterCLRFieldSetter(field, set_characterInfo_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_characterInfo_2, AssignFromStack_characterInfo_2);


        }


        /// <summary>
        /// The only argument is the instance at esp minus one. The return value is pushed into that
        /// same slot, so the call consumes one stack entry and leaves one.
        /// </summary>
        static StackObject* CopyMeshInfoVertexData_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            var instance_of_this_method = (global::TMPro.TMP_TextInfo)typeof(global::TMPro.TMP_TextInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The slot is freed before the call because the instance is already held in a local,
            // and __ret reuses this slot for the result.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.CopyMeshInfoVertexData();

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }


        static object get_characterCount_0(ref object o)
        {
            return ((global::TMPro.TMP_TextInfo)o).characterCount;
        }

        static StackObject* CopyToStack_characterCount_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::TMPro.TMP_TextInfo)o).characterCount;
            // Int32 values sit inline in the stack object rather than in the managed object list,
            // so the type tag and Value are written directly. Returning __ret + 1 marks one slot
            // as used.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        static void set_characterCount_0(ref object o, object v)
        {
            ((global::TMPro.TMP_TextInfo)o).characterCount = (System.Int32)v;
        }


        static StackObject* AssignFromStack_characterCount_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The integer is read straight from Value with no type check, so the interpreter must
            // have placed an Integer here.
            var @characterCount = ptr_of_this_method->Value;
            ((global::TMPro.TMP_TextInfo)o).characterCount = @characterCount;

            return ptr_of_this_method;
        }

        static object get_meshInfo_1(ref object o)
        {
            return ((global::TMPro.TMP_TextInfo)o).meshInfo;
        }

        static StackObject* CopyToStack_meshInfo_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::TMPro.TMP_TextInfo)o).meshInfo;
            // The array reference itself is pushed, so element writes made by scripts on the
            // returned TMP_MeshInfo[] are only kept if the changed struct is stored back into the
            // array.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_meshInfo_1(ref object o, object v)
        {
            ((global::TMPro.TMP_TextInfo)o).meshInfo = (global::TMPro.TMP_MeshInfo[])v;
        }


        static StackObject* AssignFromStack_meshInfo_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var @meshInfo = (global::TMPro.TMP_MeshInfo[])typeof(global::TMPro.TMP_MeshInfo[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::TMPro.TMP_TextInfo)o).meshInfo = @meshInfo;

            return ptr_of_this_method;
        }

        static object get_characterInfo_2(ref object o)
        {
            return ((global::TMPro.TMP_TextInfo)o).characterInfo;
        }

        static StackObject* CopyToStack_characterInfo_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::TMPro.TMP_TextInfo)o).characterInfo;
            // This hands out the live TMP_CharacterInfo[] rather than a copy. Its length can
            // exceed characterCount, so scripts should loop up to characterCount and not to the
            // array length.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_characterInfo_2(ref object o, object v)
        {
            ((global::TMPro.TMP_TextInfo)o).characterInfo = (global::TMPro.TMP_CharacterInfo[])v;
        }


        static StackObject* AssignFromStack_characterInfo_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var @characterInfo = (global::TMPro.TMP_CharacterInfo[])typeof(global::TMPro.TMP_CharacterInfo[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::TMPro.TMP_TextInfo)o).characterInfo = @characterInfo;

            return ptr_of_this_method;
        }
    }
}
