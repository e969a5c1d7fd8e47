using UnityEngine;
using System.Collections;



namespace TMPro.Examples
{
    /// <summary>
    /// Reshakes the text every 0.1 s by rebuilding all glyph vertices. Each character gets a random
    /// scale, and each line gets a random tilt around its own centre.
    /// </summary>
    public class VertexShakeB : MonoBehaviour
    {
        private TMP_Text m_TextComponent;

        private bool hasTextChanged;


        public float AngleMultiplier = 1.0f;
        public float SpeedMultiplier = 1.0f;
        public float CurveScale = 1.0f;


        /// <summary>
        /// Fetched in Awake so the component exists before OnEnable subscribes and Start launches
        /// the coroutine.
        /// </summary>
        void Awake()
        {
            m_TextComponent = GetComponent<TMP_Text>();
        }

        void OnEnable()
        {
            // Subscribe to event fired when text object has been regenerated.
            TMPro_EventManager.TEXT_CHANGED_EVENT.Add(ON_TEXT_CHANGED);
        }


        void OnDisable()
        {
            // UnSubscribe to event fired when text object has been regenerated.
            TMPro_EventManager.TEXT_CHANGED_EVENT.Remove(ON_TEXT_CHANGED);
        }


        /// <summary>
        /// Started only once, in Start. If the GameObject is deactivated, Unity stops the coroutine
        /// and re-enabling does not restart it.
        /// </summary>
        void Start()
        {
            StartCoroutine(AnimateVertexColors());
        }


        /// <summary>
        /// obj is not compared, so a regeneration of any TMP text object marks this one for
        /// reallocation. That is harmless because it only resizes the buffers.
        /// </summary>
        void ON_TEXT_CHANGED(Object obj)
        {
            if (m_TextComponent)
                hasTextChanged = true;
        }


        /// <summary>
        /// Method to animate vertex positions of a TMP Text object.
        /// </summary>
        IEnumerator AnimateVertexColors()
        {

            // Force an update of the mesh to get valid mesh data.
            m_TextComponent.ForceMeshUpdate();

            // Keeps a reference to textInfo, so counts and mesh data are read fresh on every pass
            // of the loop.
            TMP_TextInfo textInfo = m_TextComponent.textInfo;

            // Starts empty so the first pass always allocates.
            Vector3[][] copyOfVertices = new Vector3[0][];

            // Forces the allocation block on the first iteration.
            hasTextChanged = true;

            while (true)
            {
                #region Allocate Geometry Data Arrays
                // Allocate new vertices arrays as necessary.
                if (hasTextChanged)
                {
                    // The outer array only grows, never shrinks. Inner arrays are replaced below
                    // on every change so each one matches its mesh's vertex count.
                    if (copyOfVertices.Length < textInfo.meshInfo.Length)
                    {
                        // Allocate new vertices array of the required size.
                        copyOfVertices = new Vector3[textInfo.meshInfo.Length][];
                    }

                    // Allocate new array for the number of vertices in mesh.
                    for (int i = 0; i < textInfo.meshInfo.Length; i++)
                    {
                        int length = textInfo.meshInfo[i].vertices.Length;
                        copyOfVertices[i] = new Vector3[length];
                    }

                    hasTextChanged = false;
                }
                #endregion

                #region Perform Animation
                int characterCount = textInfo.characterCount;

                // If No Characters then just yield and wait for some text to be added
                if (characterCount == 0)
                {
                    // Polls every 0.25 s while there is no text. Skipping the loop body avoids
                    // indexing empty lineInfo and characterInfo.
                    yield return new WaitForSeconds(0.25f);
                    continue;
                }


                // Iterate over each line of text
                int lineCount = textInfo.lineCount;
                for (int i = 0; i < lineCount; i++)
                {
                    // Line pivot is the midpoint of the first glyph's bottom-left and the last
                    // glyph's top-right. For example, (0,0) and (100,20) give (50,10).
                    int firstCharacterOfLine = textInfo.lineInfo[i].firstCharacterIndex;
                    int lastCharacterOfLine = textInfo.lineInfo[i].lastCharacterIndex;

                    // Get the pivot of the given line of characters.
                    Vector3 pivot = (textInfo.characterInfo[firstCharacterOfLine].bottomLeft + textInfo.characterInfo[lastCharacterOfLine].topRight) / 2;

                    // Pick random angle for each line of text for this frame.
                    Quaternion randomRotation = Quaternion.Euler(0, 0, Random.Range(-0.25f, 0.25f));

                    // Iterate over each character in the line of text.
                    for (int j = firstCharacterOfLine; j <= lastCharacterOfLine; j++)
                    {
                        // Skip characters that are not visible.
                        if (!textInfo.characterInfo[j].isVisible)
                            continue;

                        // Get the index of the mesh used by this character.
                        int currentMeshIndex = textInfo.characterInfo[j].materialReferenceIndex;

                        // Get the index of the first vertex of this character.
                        int currentVertex = textInfo.characterInfo[j].vertexIndex;

                        // Get a reference to the vertices  array.
                        Vector3[] vertices = textInfo.meshInfo[currentMeshIndex].vertices;

                        // Vertices 0 and 2 are opposite corners of the glyph quad, so their
                        // midpoint is the glyph centre.
                        Vector3 charPivot = (vertices[currentVertex + 0] + vertices[currentVertex + 2]) / 2;

                        // Copy the vertices relative to the character pivot.
                        copyOfVertices[currentMeshIndex][currentVertex + 0] = vertices[currentVertex + 0] - charPivot;
                        copyOfVertices[currentMeshIndex][currentVertex + 1] = vertices[currentVertex + 1] - charPivot;
                        copyOfVertices[currentMeshIndex][currentVertex + 2] = vertices[currentVertex + 2] - charPivot;
                        copyOfVertices[currentMeshIndex][currentVertex + 3] = vertices[currentVertex + 3] - charPivot;

                        // Pick a random scale for each character.
                        float randomScale = Random.Range(0.95f, 1.05f);

                        // Setup the Matrix for the scale change.
                        Matrix4x4 matrix = Matrix4x4.TRS(Vector3.one, Quaternion.identity, Vector3.one * randomScale);

                        // Apply matrix operation on the given character
                        copyOfVertices[currentMeshIndex][currentVertex + 0] = matrix.MultiplyPoint3x4(copyOfVertices[currentMeshIndex][currentVertex + 0]);
                        copyOfVertices[currentMeshIndex][currentVertex + 1] = matrix.MultiplyPoint3x4(copyOfVertices[currentMeshIndex][currentVertex + 1]);
                        copyOfVertices[currentMeshIndex][currentVertex + 2] = matrix.MultiplyPoint3x4(copyOfVertices[currentMeshIndex][currentVertex + 2]);
                        copyOfVertices[currentMeshIndex][currentVertex + 3] = matrix.MultiplyPoint3x4(copyOfVertices[currentMeshIndex][currentVertex + 3]);


                        // Subtracting the pivot, scaling, then adding it back scales each glyph
                        // about its own centre. For example, a 20-unit glyph at scale 1.05 becomes
                        // 21 units wide.
                        copyOfVertices[currentMeshIndex][currentVertex + 0] += charPivot;
                        copyOfVertices[currentMeshIndex][currentVertex + 1] += charPivot;
                        copyOfVertices[currentMeshIndex][currentVertex + 2] += charPivot;
                        copyOfVertices[currentMeshIndex][currentVertex + 3] += charPivot;

                        // Compute new pivot position for the character
                        copyOfVertices[currentMeshIndex][currentVertex + 0] -= pivot;
                        // Re-expressed relative to the line pivot so the whole line rotates as one
                        // piece, not glyph by glyph.
                        copyOfVertices[currentMeshIndex][currentVertex + 1] -= pivot;
                        copyOfVertices[currentMeshIndex][currentVertex + 2] -= pivot;
                        copyOfVertices[currentMeshIndex][currentVertex + 3] -= pivot;

                        // Setup the Matrix for the rotation 
                        matrix = Matrix4x4.TRS(Vector3.one, randomRotation, Vector3.one);

                        // Apply matrix operation on the given character
                        copyOfVertices[currentMeshIndex][currentVertex + 0] = matrix.MultiplyPoint3x4(copyOfVertices[currentMeshIndex][currentVertex + 0]);
                        copyOfVertices[currentMeshIndex][currentVertex + 1] = matrix.MultiplyPoint3x4(copyOfVertices[currentMeshIndex][currentVertex + 1]);
                        copyOfVertices[currentMeshIndex][currentVertex + 2] = matrix.MultiplyPoint3x4(copyOfVertices[currentMeshIndex][currentVertex + 2]);
                        copyOfVertices[currentMeshIndex][currentVertex + 3] = matrix.MultiplyPoint3x4(copyOfVertices[currentMeshIndex][currentVertex + 3]);


                        // Compute final character position around pivot
                        copyOfVertices[currentMeshIndex][currentVertex + 0] += pivot;
                        // Back to text space after the ±0.25° tilt.
                        copyOfVertices[currentMeshIndex][currentVertex + 1] += pivot;
                        copyOfVertices[currentMeshIndex][currentVertex + 2] += pivot;
                        copyOfVertices[currentMeshIndex][currentVertex + 3] += pivot;
                    }
                }

                // Upload the changed vertices to the Mesh
                for (int i = 0; i < textInfo.meshInfo.Length; i++)
                {
                    // The copies are built from textInfo's untouched vertices each frame, so the
                    // scale and tilt do not accumulate or drift between frames.
                    textInfo.meshInfo[i].mesh.vertices = copyOfVertices[i];

                    // Pushes the edited mesh to the renderer for material index i.
                    m_TextComponent.UpdateGeometry(textInfo.meshInfo[i].mesh, i);
                }
                #endregion

                // About ten shakes per second.
                yield return new WaitForSeconds(0.1f);
            }
        }
    }
}
