// The ilruntime part: registers the generated bindings with an AppDomain and plays the
// interpreter, reading and writing TextMeshPro data through what was registered, as a hot-update
// script would.
using System;
using System.Linq;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Generated;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using TMPro;
using UnityEngine;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace Example
{
    public static unsafe class ILRuntimePart
    {
        public static void Run()
        {
            // CLRBindings.Initialize runs before any lookup below, because the binding, getter,
            // setter, redirection and default-instance tables are read by field, method or type
            // and must already hold the registered entries.
            var app = new AppDomain();
            CLRBindings.Initialize(app);
            using (var intp = new ILIntepreter(app))
            {
                var stack = intp.ManagedStack;
                // esp stays at the stack base, and every push, read and write below reuses this
                // one slot, so each step overwrites the value left there by the last.
                StackObject* esp = intp.StackBase;

                Console.WriteLine("== TMP_TextInfo");
                var textInfo = new TMP_TextInfo()
                {
                    characterCount = 3,
                    characterInfo = new TMP_CharacterInfo[4],
                    meshInfo = new[] { new TMP_MeshInfo() { vertices = new[] { new Vector3(1, 2, 3) } } }
                };
                object target = textInfo;
                var characterCount = app.FieldBindings[typeof(TMP_TextInfo).GetField("characterCount")];
                // Key is the half of the binding pair that copies the field onto the stack at esp.
                // Value is the half that assigns the field from esp, the order in which the
                // bindings are registered.
                characterCount.Key(ref target, intp, esp, stack);
                Console.WriteLine("characterCount read from the stack: " + esp->Value + " (" + esp->ObjectType + ")");
                // The slot is retyped as an integer holding 42 before the Value half reads it back
                // into characterCount.
                esp->ObjectType = ObjectTypes.Integer;
                esp->Value = 42;
                characterCount.Value(ref target, intp, esp, stack);
                Console.WriteLine("characterCount after a write from the stack: " + textInfo.characterCount);
                var characterInfo = app.FieldGetters[typeof(TMP_TextInfo).GetField("characterInfo")](ref target);
                Console.WriteLine("characterInfo length: " + ((TMP_CharacterInfo[])characterInfo).Length);

                var copyMethod = typeof(TMP_TextInfo).GetMethod("CopyMeshInfoVertexData");
                ILIntepreter.PushObject(esp, stack, textInfo);
                // esp + 1 is the stack top just past the single pushed argument, textInfo. The
                // redirected call's result is then read back from esp.
                app.Redirections[copyMethod](intp, esp + 1, stack, new CLRMethod(copyMethod), false);
                var copy = (TMP_MeshInfo[])StackObject.ToObject(esp, app, stack);
                // Writing into the copy and then printing the original's first vertex shows
                // whether the returned array shares vertex arrays with textInfo.
                copy[0].vertices[0] = new Vector3(9, 9, 9);
                Console.WriteLine("CopyMeshInfoVertexData: copy " + copy[0].vertices[0] + ", original " +
                                  textInfo.meshInfo[0].vertices[0]);

                Console.WriteLine("== TMP_MeshInfo");
                var meshType = typeof(TMP_MeshInfo);
                // meshInfo is held as object because each setter below unboxes it, changes the
                // copy and stores a new box back through ref. For that reason it is always passed
                // by ref.
                object meshInfo = app.CreateDefaultInstances[meshType]();
                Console.WriteLine("default instance: " + meshInfo + ", vertices " +
                                  (((TMP_MeshInfo)meshInfo).vertices == null ? "null" : "set"));
                var vertices = meshType.GetField("vertices");
                app.FieldSetters[vertices](ref meshInfo, new[] { new Vector3(0, 1, 0), new Vector3(1, 0, 0) });
                var readVertices = (Vector3[])app.FieldGetters[vertices](ref meshInfo);
                Console.WriteLine("vertices set and read back: " + string.Join(" ", readVertices));

                var mesh = meshType.GetField("mesh");
                ILIntepreter.PushObject(esp, stack, new Mesh() { name = "glyphs" });
                app.FieldBindings[mesh].Value(ref meshInfo, intp, esp, stack);
                // After the assignment, the copy half pushes the field back onto the same slot, so
                // the name printed next is read from the struct's mesh field.
                app.FieldBindings[mesh].Key(ref meshInfo, intp, esp, stack);
                Console.WriteLine("mesh assigned from and copied to the stack: " +
                                  ((Mesh)StackObject.ToObject(esp, app, stack)).name);

                var colors32 = meshType.GetField("colors32");
                ILIntepreter.PushObject(esp, stack, new[] { new Color32(255, 0, 0, 255) });
                app.FieldBindings[colors32].Value(ref meshInfo, intp, esp, stack);
                Console.WriteLine("colors32 read back: " +
                                  string.Join(" ", (Color32[])app.FieldGetters[colors32](ref meshInfo)));
                // Each cast unboxes a fresh copy of the latest box, so these reads see all three
                // assignments made through ref above.
                Console.WriteLine("boxed TMP_MeshInfo now holds " + ((TMP_MeshInfo)meshInfo).vertices.Length +
                                  " vertices, mesh " + ((TMP_MeshInfo)meshInfo).mesh.name + ", " +
                                  ((TMP_MeshInfo)meshInfo).colors32.Length + " colour");
            }
        }
    }
}
