// Stand-in for TextMeshPro (namespace TMPro): the per-character, per-line and per-mesh layout data of a text component.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public struct TMP_CharacterInfo
    {
        public char character;
        public bool isVisible;
        public int materialReferenceIndex;
        public int vertexIndex;
        public int lineNumber;
        public Vector3 bottomLeft;
        public Vector3 topLeft;
        public Vector3 topRight;
        public Vector3 bottomRight;
    }

    public struct TMP_LineInfo
    {
        public int characterCount;
        public int firstCharacterIndex;
        public int lastCharacterIndex;
    }

    public struct TMP_MeshInfo
    {
        public Mesh mesh;
        public Vector3[] vertices;
    }

    public class TMP_TextInfo
    {
        public int characterCount;
        public int lineCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
        public TMP_MeshInfo[] meshInfo = new TMP_MeshInfo[0];

        /// <summary>
        /// Lays the lines out from the top-left corner going down: one quad of four vertices
        /// (bottom-left, top-left, top-right, bottom-right) per visible character, all in one mesh.
        /// </summary>
        internal void Fill(List<string> lines, float fontSize)
        {
            // Every character gets the same advance, a fixed multiple of fontSize. TextMeshPro
            // instead takes each glyph's own advance from the font asset, so positions here only
            // match a monospaced layout.
            float advance = fontSize * TMP_Text.AdvancePerFontSize;
            float lineHeight = fontSize * TMP_Text.LineHeightPerFontSize;
            List<TMP_CharacterInfo> chars = new List<TMP_CharacterInfo>();
            List<TMP_LineInfo> lineList = new List<TMP_LineInfo>();
            List<Vector3> vertices = new List<Vector3>();
            for (int l = 0; l < lines.Count; l++)
            {
                string line = lines[l];
                if (line.Length == 0 && l == lines.Count - 1 && l > 0)
                    break;
                float top = -l * lineHeight;
                float bottom = top - fontSize;
                int first = chars.Count;
                for (int c = 0; c < line.Length; c++)
                {
                    TMP_CharacterInfo ci = new TMP_CharacterInfo();
                    ci.character = line[c];
                    ci.lineNumber = l;
                    ci.isVisible = !char.IsWhiteSpace(line[c]);
                    // Here all characters share material 0 and the single mesh below, whereas
                    // TextMeshPro gives each material (for example a fallback font) its own
                    // meshInfo entry.
                    ci.materialReferenceIndex = 0;
                    ci.bottomLeft = new Vector3(c * advance, bottom, 0f);
                    ci.topLeft = new Vector3(c * advance, top, 0f);
                    ci.topRight = new Vector3((c + 1) * advance, top, 0f);
                    ci.bottomRight = new Vector3((c + 1) * advance, bottom, 0f);
                    ci.vertexIndex = vertices.Count;
                    if (ci.isVisible)
                    {
                        vertices.Add(ci.bottomLeft);
                        vertices.Add(ci.topLeft);
                        vertices.Add(ci.topRight);
                        vertices.Add(ci.bottomRight);
                    }
                    chars.Add(ci);
                }
                if (line.Length == 0 && lines.Count == 1)
                    break;
                TMP_LineInfo li = new TMP_LineInfo();
                li.characterCount = line.Length;
                li.firstCharacterIndex = first;
                li.lastCharacterIndex = line.Length == 0 ? first : chars.Count - 1;
                lineList.Add(li);
            }
            characterCount = chars.Count;
            characterInfo = chars.ToArray();
            lineCount = lineList.Count;
            lineInfo = lineList.ToArray();
            if (meshInfo.Length != 1)
                meshInfo = new TMP_MeshInfo[1];
            if (meshInfo[0].mesh == null)
                meshInfo[0].mesh = new Mesh();
            meshInfo[0].vertices = vertices.ToArray();
            meshInfo[0].mesh.vertices = meshInfo[0].vertices;
        }
    }
}
