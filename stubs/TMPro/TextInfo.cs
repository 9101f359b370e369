// Stand-in for TextMeshPro's text layout data: TMP_TextInfo, TMP_MeshInfo and TMP_CharacterInfo,
// with the fields that the ILRuntime bindings look up by name. No text is laid out or drawn.
using UnityEngine;

namespace TMPro
{
    public struct TMP_MeshInfo
    {
        public Mesh mesh;
        public Vector3[] vertices;
        public Color32[] colors32;
    }

    public struct TMP_CharacterInfo
    {
        public char character;
    }

    public class TMP_TextInfo
    {
        public int characterCount;
        public TMP_CharacterInfo[] characterInfo;
        public TMP_MeshInfo[] meshInfo;

        /// <summary>
        /// A copy of every mesh info whose vertex array is copied too, so the copy keeps the
        /// vertices as they are now while the text's own are changed.
        /// </summary>
        public TMP_MeshInfo[] CopyMeshInfoVertexData()
        {
            if (meshInfo == null)
            {
                return null;
            }

            var copy = new TMP_MeshInfo[meshInfo.Length];
            for (int i = 0; i < meshInfo.Length; i++)
            {
                copy[i] = meshInfo[i];
                copy[i].vertices = (Vector3[])meshInfo[i].vertices?.Clone();
            }

            return copy;
        }
    }
}
