// Plain stand-in for TextMeshPro (TMPro): not the library, only the members the game's scripts and
// the host call. ForceMeshUpdate lays the text out as one unit quad per character, lines split at
// "\n", and raises TEXT_CHANGED_EVENT; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public Color color;
        public TMP_TextInfo textInfo = new TMP_TextInfo();

        /// <summary>
        /// This stub only stores the string. Unlike TextMeshPro, nothing is marked for a new
        /// layout, so textInfo changes only when ForceMeshUpdate runs.
        /// </summary>
        public void SetText(string sourceText) { text = sourceText; }

        public void ForceMeshUpdate()
        {
            var vertices = new Vector3[4 * text.Length];
            var characters = new TMP_CharacterInfo[text.Length];
            var lines = new List<TMP_LineInfo>();
            int line = 0, column = 0, first = 0;
            for (int i = 0; i < text.Length; i++)
            {
                // Corners bottom-left, top-left, top-right, bottom-right; 0 and 2 are opposite.
                vertices[4 * i] = new Vector3(column, -line - 1, 0);
                vertices[4 * i + 1] = new Vector3(column, -line, 0);
                vertices[4 * i + 2] = new Vector3(column + 1, -line, 0);
                vertices[4 * i + 3] = new Vector3(column + 1, -line - 1, 0);
                characters[i] = new TMP_CharacterInfo { bottomLeft = vertices[4 * i], topRight = vertices[4 * i + 2], vertexIndex = 4 * i, isVisible = !char.IsWhiteSpace(text[i]) };
                column++;
                if (text[i] == '\n' || i == text.Length - 1)
                {
                    lines.Add(new TMP_LineInfo { firstCharacterIndex = first, lastCharacterIndex = i });
                    first = i + 1;
                    line++;
                    column = 0;
                }
            }
            textInfo.characterCount = text.Length;
            textInfo.characterInfo = characters;
            textInfo.lineCount = lines.Count;
            textInfo.lineInfo = lines.ToArray();
            textInfo.meshInfo = new[] { new TMP_MeshInfo { vertices = vertices, mesh = new Mesh { vertices = (Vector3[])vertices.Clone() } } };
            TMPro_EventManager.TEXT_CHANGED_EVENT.Call(this);
        }

        /// <summary>
        /// Does nothing in this stub, whereas in TextMeshPro it pushes the given mesh to the
        /// renderer.
        /// </summary>
        public void UpdateGeometry(Mesh mesh, int index)
        {
        }
    }

    public class TMP_TextInfo
    {
        public int characterCount, lineCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
        public TMP_MeshInfo[] meshInfo = new TMP_MeshInfo[0];
    }

    public class TMP_MeshInfo
    {
        public Mesh mesh;
        public Vector3[] vertices;
    }

    public struct TMP_LineInfo
    {
        public int firstCharacterIndex, lastCharacterIndex;
    }

    public struct TMP_CharacterInfo
    {
        public Vector3 bottomLeft, topRight;
        public bool isVisible;
        public int materialReferenceIndex, vertexIndex;
    }

    public class TMP_TextChangedEvent
    {
        List<Action<Object>> listeners = new List<Action<Object>>();

        public void Add(Action<Object> listener) { listeners.Add(listener); }
        public void Remove(Action<Object> listener) { listeners.Remove(listener); }

        internal void Call(Object obj)
        {
            foreach (var listener in listeners.ToArray()) listener(obj);
        }
    }

    public static class TMPro_EventManager
    {
        public static readonly TMP_TextChangedEvent TEXT_CHANGED_EVENT = new TMP_TextChangedEvent();
    }
}
