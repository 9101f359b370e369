/*
 * These methods read TMP_MeshInfo's vertices, mesh and colors32 fields for the interpreter. Each
 * field has a plain getter that returns the value as object and a copy method that pushes the
 * value at __ret. Register gives each getter to the field-getter table and each copy method to the
 * copy half of the field binding. Every method unboxes o into a local copy only to read it, so o
 * itself is left unchanged.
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
    /// <summary>
    /// The getters and stack copies of TMP_MeshInfo's fields. Each reads the field from the boxed
    /// struct; the arrays and the mesh are handed out by reference.
    /// </summary>
    unsafe partial class TMPro_TMP_MeshInfo_Binding
    {
        static object get_vertices_0(ref object o)
        {
            return ((global::TMPro.TMP_MeshInfo)o).vertices;
        }

        static StackObject* CopyToStack_vertices_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::TMPro.TMP_MeshInfo)o).vertices;
            // PushObject stores the value in the slot at __ret and returns the stack pointer the
            // interpreter continues from.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static object get_mesh_1(ref object o)
        {
            return ((global::TMPro.TMP_MeshInfo)o).mesh;
        }

        static StackObject* CopyToStack_mesh_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::TMPro.TMP_MeshInfo)o).mesh;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static object get_colors32_2(ref object o)
        {
            return ((global::TMPro.TMP_MeshInfo)o).colors32;
        }

        static StackObject* CopyToStack_colors32_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::TMPro.TMP_MeshInfo)o).colors32;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
