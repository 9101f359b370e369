/*
 * Lets ILRuntime script code reach TMPro.TMP_TextInfo through fixed handlers instead of
 * reflection: Register ties one method and three fields of that type to the static methods below.
 * For the method, the interpreter hands the handler its stack pointer, and the handler takes the
 * instance from the top slot and writes the call's result back into that same slot. Each field
 * gets two pairs of handlers. A getter and setter work on the owner as a plain object. A
 * CopyToStack and AssignFromStack pair moves the value straight between the field and an
 * interpreter stack slot. CLRBindings.Initialize calls Register.
 */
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
    internal unsafe class TMPro_TMP_TextInfo_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the lookups to members that TMP_TextInfo declares itself, so
            // inherited ones are not found; Public and NonPublic together accept either access
            // level.
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(global::TMPro.TMP_TextInfo);
            args = new Type[]{};
            // The empty args array picks the overload of CopyMeshInfoVertexData that takes no
            // parameters.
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
        /// The only argument is the instance, one slot below __esp, and __ret points at that same
        /// slot, so the call consumes one slot and leaves the result in its place.
        /// </summary>
        static StackObject* CopyMeshInfoVertexData_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            var instance_of_this_method = (global::TMPro.TMP_TextInfo)typeof(global::TMPro.TMP_TextInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The slot is emptied once the instance is held in a local, because the result is
            // written into that slot next.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.CopyMeshInfoVertexData();

            // PushObject fills __ret with the result and returns the pointer just past the filled
            // slot.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }


        static object get_characterCount_0(ref object o)
        {
            return ((global::TMPro.TMP_TextInfo)o).characterCount;
        }

        /// <summary>
        /// An int goes into the slot inline: ObjectType says Integer and Value holds the number, so
        /// a count of 12 leaves the slot as Integer with Value 12; the returned pointer is the next
        /// slot.
        /// </summary>
        static StackObject* CopyToStack_characterCount_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::TMPro.TMP_TextInfo)o).characterCount;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// The cast unboxes, so v must hold a boxed int; any other boxed type throws
        /// InvalidCastException.
        /// </summary>
        static void set_characterCount_0(ref object o, object v)
        {
            ((global::TMPro.TMP_TextInfo)o).characterCount = (System.Int32)v;
        }


        /// <summary>
        /// Value is read as the int without checking ObjectType, and the same slot pointer is
        /// returned.
        /// </summary>
        static StackObject* AssignFromStack_characterCount_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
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
            // Unlike the int field, the array is not stored inline but pushed as an object through
            // the managed stack list __mStack.
            var result_of_this_method = ((global::TMPro.TMP_TextInfo)o).meshInfo;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_meshInfo_1(ref object o, object v)
        {
            ((global::TMPro.TMP_TextInfo)o).meshInfo = (global::TMPro.TMP_MeshInfo[])v;
        }


        static StackObject* AssignFromStack_meshInfo_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The slot's value is turned back into an object and converted to TMP_MeshInfo[]
            // before it replaces the field.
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
            // Like meshInfo, the array is pushed as an object through __mStack rather than inline.
            var result_of_this_method = ((global::TMPro.TMP_TextInfo)o).characterInfo;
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
