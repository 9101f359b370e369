using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Generated;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using TMPro;
using UnityEngine;
using Xunit;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace Tests
{
    public unsafe class BindingTests
    {
        private readonly AppDomain app = new AppDomain();

        public BindingTests()
        {
            CLRBindings.Initialize(app);
        }

        [Fact]
        public void TextInfoFieldsAndVertexCopyWorkThroughTheRegisteredBindings()
        {
            var type = typeof(TMP_TextInfo);
            var vertices = new[] { new Vector3(1, 2, 3) };
            var textInfo = new TMP_TextInfo() { characterCount = 3, meshInfo = new[] { new TMP_MeshInfo() { vertices = vertices } } };
            object target = textInfo;
            using (var intp = new ILIntepreter(app))
            {
                var stack = intp.ManagedStack;
                StackObject* esp = intp.StackBase;
                var characterCount = app.FieldBindings[type.GetField("characterCount")];
                // Key pushes characterCount, 3, as an Integer at esp and returns esp + 1, the next
                // free slot.
                Assert.True(characterCount.Key(ref target, intp, esp, stack) == esp + 1);
                Assert.Equal(ObjectTypes.Integer, esp->ObjectType);
                Assert.Equal(3, esp->Value);
                // Overwriting the pushed slot with 8 and calling Value stores 8 in the object,
                // which the plain getter then reads back. The setter's 5 shows in textInfo because
                // TMP_TextInfo is a class, so target and textInfo are one object.
                esp->Value = 8;
                characterCount.Value(ref target, intp, esp, stack);
                Assert.Equal(8, app.FieldGetters[type.GetField("characterCount")](ref target));
                app.FieldSetters[type.GetField("characterCount")](ref target, 5);
                Assert.Equal(5, textInfo.characterCount);

                var characters = new TMP_CharacterInfo[2];
                // PushObject puts the array in the slot at esp, where the Value binding takes it
                // from.
                ILIntepreter.PushObject(esp, stack, characters);
                app.FieldBindings[type.GetField("characterInfo")].Value(ref target, intp, esp, stack);
                Assert.Same(characters, app.FieldGetters[type.GetField("characterInfo")](ref target));
                app.FieldBindings[type.GetField("meshInfo")].Key(ref target, intp, esp, stack);
                Assert.Same(textInfo.meshInfo, StackObject.ToObject(esp, app, stack));

                var copyMethod = type.GetMethod("CopyMeshInfoVertexData");
                ILIntepreter.PushObject(esp, stack, textInfo);
                // The instance pushed at esp is the method's only argument, so the stack top
                // passed in is esp + 1. The redirection consumes it, writes the returned array at
                // esp and returns esp + 1 as the new top.
                var next = app.Redirections[copyMethod](intp, esp + 1, stack, new CLRMethod(copyMethod), false);
                var copy = (TMP_MeshInfo[])StackObject.ToObject(esp, app, stack);
                Assert.True(next == esp + 1);
                // Equal vertices in a different array show that the vertex array itself was
                // cloned, not only the struct copied.
                Assert.Equal(vertices, copy[0].vertices);
                Assert.NotSame(vertices, copy[0].vertices);
            }
        }

        [Fact]
        public void MeshInfoSetsReachTheBoxedStructPassedIn()
        {
            var type = typeof(TMP_MeshInfo);
            // CreateDefaultInstances gives a boxed default TMP_MeshInfo, and original keeps a
            // reference to that first box.
            object meshInfo = app.CreateDefaultInstances[type]();
            object original = meshInfo;
            var vertices = new[] { new Vector3(0, 1, 0) };
            var mesh = new Mesh();
            var colors = new[] { new Color32(1, 2, 3, 4) };
            using (var intp = new ILIntepreter(app))
            {
                StackObject* esp = intp.StackBase;
                app.FieldSetters[type.GetField("vertices")](ref meshInfo, vertices);
                ILIntepreter.PushObject(esp, intp.ManagedStack, mesh);
                app.FieldBindings[type.GetField("mesh")].Value(ref meshInfo, intp, esp, intp.ManagedStack);
                ILIntepreter.PushObject(esp, intp.ManagedStack, colors);
                app.FieldBindings[type.GetField("colors32")].Value(ref meshInfo, intp, esp, intp.ManagedStack);

                Assert.Same(vertices, app.FieldGetters[type.GetField("vertices")](ref meshInfo));
                Assert.Same(mesh, app.FieldGetters[type.GetField("mesh")](ref meshInfo));
                Assert.Same(colors, app.FieldGetters[type.GetField("colors32")](ref meshInfo));
                app.FieldBindings[type.GetField("vertices")].Key(ref meshInfo, intp, esp, intp.ManagedStack);
                Assert.Same(vertices, StackObject.ToObject(esp, app, intp.ManagedStack));
                app.FieldBindings[type.GetField("mesh")].Key(ref meshInfo, intp, esp, intp.ManagedStack);
                Assert.Same(mesh, StackObject.ToObject(esp, app, intp.ManagedStack));
                app.FieldBindings[type.GetField("colors32")].Key(ref meshInfo, intp, esp, intp.ManagedStack);
                Assert.Same(colors, StackObject.ToObject(esp, app, intp.ManagedStack));
                // The reads go through meshInfo, yet the first box still has null vertices. So
                // each set stores a new box into meshInfo through the ref instead of changing the
                // box passed in.
                Assert.Null(((TMP_MeshInfo)original).vertices);
            }
        }
    }
}
