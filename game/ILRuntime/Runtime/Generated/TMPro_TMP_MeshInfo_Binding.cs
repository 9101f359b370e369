/*
 * Binds the fields of the TMPro.TMP_MeshInfo struct to the ILRuntime interpreter so that
 * interpreted scripts can read and write them directly. Register looks up vertices, mesh and
 * colors32 by name. For each it gives the domain a getter, a setter and a pair of stack
 * copy/assign handlers, and it also supplies a factory for a default instance. TMP_MeshInfo is a
 * value type, so each setter unboxes a copy, changes one field and reboxes the result into the ref
 * parameter. WriteBackInstance stores a changed copy back into the slot, field, static field or
 * array element it was loaded from.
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
    unsafe partial class TMPro_TMP_MeshInfo_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly together with both visibility flags lets GetField find fields declared
            // on TMP_MeshInfo itself, whether public or not, while skipping inherited ones.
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
            // The factory lets the interpreter create a zeroed TMP_MeshInfo, for example for a
            // default-initialised local.
            app.RegisterCLRCreateDefaultInstance(type, () => new global::TMPro.TMP_MeshInfo());


        }

        /// <summary>
        /// Writes a modified struct copy back to where it came from, chosen by the ObjectType of
        /// the resolved stack entry; any ObjectType not listed leaves everything unchanged.
        /// </summary>
        static void WriteBackInstance(ILRuntime.Runtime.Enviorment.AppDomain __domain, StackObject* ptr_of_this_method, IList<object> __mStack, ref global::TMPro.TMP_MeshInfo instance_of_this_method)
        {
            // Follows a by-reference stack entry to the entry it points at, so the switch sees the
            // real location.
            ptr_of_this_method = ILIntepreter.GetObjectAndResolveReference(ptr_of_this_method);
            switch(ptr_of_this_method->ObjectType)
            {
                case ObjectTypes.Object:
                    {
                        // The value lives in the managed object stack at index Value and is
                        // replaced whole.
                        __mStack[ptr_of_this_method->Value] = instance_of_this_method;
                    }
                    break;
                case ObjectTypes.FieldReference:
                    {
                        // Value indexes the owning object and ValueLow is the field index;
                        // interpreted objects are set through their indexer, CLR objects through
                        // SetFieldValue, whose ref argument carries a boxed owner back.
                        var ___obj = __mStack[ptr_of_this_method->Value];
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
                        // Here Value is a type id rather than a stack index, and ValueLow picks
                        // the static field.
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
                        // ValueLow is the element index within the TMP_MeshInfo array held at
                        // stack index Value.
                        var instance_of_arrayReference = __mStack[ptr_of_this_method->Value] as global::TMPro.TMP_MeshInfo[];
                        instance_of_arrayReference[ptr_of_this_method->ValueLow] = instance_of_this_method;
                    }
                    break;
            }
        }


        static void set_vertices_0(ref object o, object v)
        {
            // The cast unboxes a copy, so the assignment below changes only that copy until it is
            // reboxed into o.
            var result_of_this_method = (global::TMPro.TMP_MeshInfo)o;
            result_of_this_method.vertices = (UnityEngine.Vector3[])v;
            o = result_of_this_method;
        }
        static unsafe StackObject* AssignFromStack_vertices_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The value is read from the stack entry and converted by CheckCLRTypes into its CLR
            // form before the cast to Vector3[].
            var @vertices = (UnityEngine.Vector3[])typeof(UnityEngine.Vector3[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            var result_of_this_method = (global::TMPro.TMP_MeshInfo)o;
            result_of_this_method.vertices = @vertices;

            o = result_of_this_method;
            // Returns the pointer it was given unchanged, after reboxing the updated struct into
            // o.
            return ptr_of_this_method;
        }

        static void set_mesh_1(ref object o, object v)
        {
            var result_of_this_method = (global::TMPro.TMP_MeshInfo)o;
            // The same unbox, assign and rebox pattern is applied to the mesh field.
            result_of_this_method.mesh = (UnityEngine.Mesh)v;
            o = result_of_this_method;
        }
        static unsafe StackObject* AssignFromStack_mesh_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Converts the stack value to a UnityEngine.Mesh before assigning it into the unboxed
            // copy.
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
            // Converts the stack value to Color32[] and then updates and reboxes the copy, as for
            // vertices.
            var @colors32 = (UnityEngine.Color32[])typeof(UnityEngine.Color32[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            var result_of_this_method = (global::TMPro.TMP_MeshInfo)o;
            result_of_this_method.colors32 = @colors32;

            o = result_of_this_method;
            return ptr_of_this_method;
        }


    }
}
