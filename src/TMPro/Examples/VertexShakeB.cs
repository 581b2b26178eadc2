using System.Collections;
using UnityEngine;

namespace TMPro.Examples
{
		/// <summary>
		/// Every 0.1 s each line's visible characters are rescaled at random about their own
		/// centre, then the whole line is tilted by one random angle about the line's centre.
		/// </summary>
		public class VertexShakeB : MonoBehaviour
		{
				public float AngleMultiplier = 1.0f;
				public float SpeedMultiplier = 1.0f;
				public float CurveScale = 1.0f;
				private TMP_Text m_TextComponent;
				private bool hasTextChanged;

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


				void Start()
				{
						StartCoroutine(AnimateVertexColors());
				}

				void ON_TEXT_CHANGED(Object obj)
				{
						// The event fires for every TMP text object, so only regenerations of this
						// component trigger a reallocation.
						if (obj == m_TextComponent)
								hasTextChanged = true;
				}

				/// <summary>
				/// Method to shake the vertices of a TMP Text object.
				/// </summary>
				/// <returns></returns>
				IEnumerator AnimateVertexColors()
				{
						// Force an update of the mesh to get valid information.
						m_TextComponent.ForceMeshUpdate();

						TMP_TextInfo textInfo = m_TextComponent.textInfo;

						// Create Array to store the modified vertices.
						Vector3[][] copyOfVertices = new Vector3[0][];

						// Forces the per-material buffers to be allocated on the first pass.
						hasTextChanged = true;

						while (true)
						{
								// Allocate new vertices
								if (hasTextChanged)
								{
										// Resize the array that holds the modified vertices.
										if (copyOfVertices.Length < textInfo.meshInfo.Length)
												copyOfVertices = new Vector3[textInfo.meshInfo.Length][];

										// Each buffer is sized to its mesh's vertex count because
										// characters write to it at their source vertexIndex. The
										// outer array only grows, but the inner arrays are rebuilt
										// on every text change.
										for (int i = 0; i < textInfo.meshInfo.Length; i++)
										{
												int length = textInfo.meshInfo[i].vertices.Length;
												copyOfVertices[i] = new Vector3[length];
										}

										hasTextChanged = false;
								}

								int characterCount = textInfo.characterCount;

								// If No Characters then just yield and wait for some text to be added
								if (characterCount == 0)
								{
										// Empty text is polled every 0.25 s and the mesh is left
										// untouched.
										yield return new WaitForSeconds(0.25f);
										continue;
								}

								int lineCount = textInfo.lineCount;

								// Iterate over each line, get the lineInfo and apply the matrix modification for characters on that line.
								for (int i = 0; i < lineCount; i++)
								{
										int firstCharacterIndex = textInfo.lineInfo[i].firstCharacterIndex;
										int lastCharacterIndex = textInfo.lineInfo[i].lastCharacterIndex;

										// Pivot for the line's rotation: the midpoint of the first
										// character's bottom-left and the last character's
										// top-right. For example, (0,0) and (100,20) give (50,10).
										Vector3 centroid = (textInfo.characterInfo[firstCharacterIndex].bottomLeft + textInfo.characterInfo[lastCharacterIndex].topRight) / 2;

										// One angle per line, within ±0.25 degrees, so all of a
										// line's characters tilt together.
										Quaternion matrix = Quaternion.Euler(0, 0, Random.Range(-0.25f, 0.25f));

										// Iterate over each character and apply any modifications for that character
										for (int j = firstCharacterIndex; j <= lastCharacterIndex; j++)
										{
												// Skip the character if the character is not visible (ie; it is not being rendered).
												if (!textInfo.characterInfo[j].isVisible)
														continue;

												// Get the index of the material used by the current character.
												int materialIndex = textInfo.characterInfo[j].materialReferenceIndex;

												// Get the index of the first vertex of this character.
												int vertexIndex = textInfo.characterInfo[j].vertexIndex;

												// Get a reference to the vertices array.
												Vector3[] vertices = textInfo.meshInfo[materialIndex].vertices;

												// Determine the center point of each character.
												Vector2 charMidBasline = (vertices[vertexIndex + 0] + vertices[vertexIndex + 2]) / 2;

												// Need to translate all 4 vertices of the character to aligned with middle of character / baseline.   
												//This is needed so the matrix TRS is applied at the origin for each character.
												Vector3 offset = charMidBasline;

												// Source vertices are only read. Each frame
												// therefore starts from the unmodified layout, and
												// scale and tilt never build up across frames.
												Vector3[] sourceVertices = textInfo.meshInfo[materialIndex].vertices;

												Vector3[] destinationVertices = copyOfVertices[materialIndex];

												// Moving the character to the origin first makes the
												// scale act about the character's own centre, not
												// the text origin.
												destinationVertices[vertexIndex + 0] = sourceVertices[vertexIndex + 0] - offset;
												destinationVertices[vertexIndex + 1] = sourceVertices[vertexIndex + 1] - offset;
												destinationVertices[vertexIndex + 2] = sourceVertices[vertexIndex + 2] - offset;
												destinationVertices[vertexIndex + 3] = sourceVertices[vertexIndex + 3] - offset;

												// Drawn again for each character every frame: up to
												// 5% smaller or larger.
												float randomScale = Random.Range(0.95f, 1.05f);

												Matrix4x4 matrix2 = Matrix4x4.TRS(Vector3.one, Quaternion.identity, Vector3.one * randomScale);

												destinationVertices[vertexIndex + 0] = matrix2.MultiplyPoint3x4(destinationVertices[vertexIndex + 0]);
												destinationVertices[vertexIndex + 1] = matrix2.MultiplyPoint3x4(destinationVertices[vertexIndex + 1]);
												destinationVertices[vertexIndex + 2] = matrix2.MultiplyPoint3x4(destinationVertices[vertexIndex + 2]);
												destinationVertices[vertexIndex + 3] = matrix2.MultiplyPoint3x4(destinationVertices[vertexIndex + 3]);

												// Translate vertices back to their original position.
												destinationVertices[vertexIndex + 0] += offset;
												destinationVertices[vertexIndex + 1] += offset;
												destinationVertices[vertexIndex + 2] += offset;
												destinationVertices[vertexIndex + 3] += offset;

												// Scaling must come before this shift, because after
												// it the rotation turns about the line centroid.
												destinationVertices[vertexIndex + 0] -= centroid;
												destinationVertices[vertexIndex + 1] -= centroid;
												destinationVertices[vertexIndex + 2] -= centroid;
												destinationVertices[vertexIndex + 3] -= centroid;

												matrix2 = Matrix4x4.TRS(Vector3.one, matrix, Vector3.one);

												destinationVertices[vertexIndex + 0] = matrix2.MultiplyPoint3x4(destinationVertices[vertexIndex + 0]);
												destinationVertices[vertexIndex + 1] = matrix2.MultiplyPoint3x4(destinationVertices[vertexIndex + 1]);
												destinationVertices[vertexIndex + 2] = matrix2.MultiplyPoint3x4(destinationVertices[vertexIndex + 2]);
												destinationVertices[vertexIndex + 3] = matrix2.MultiplyPoint3x4(destinationVertices[vertexIndex + 3]);

												destinationVertices[vertexIndex + 0] += centroid;
												destinationVertices[vertexIndex + 1] += centroid;
												destinationVertices[vertexIndex + 2] += centroid;
												destinationVertices[vertexIndex + 3] += centroid;
										}
								}

								// Update the meshes of the text object.
								for (int i = 0; i < textInfo.meshInfo.Length; i++)
								{
										// The modified copy replaces what is drawn. textInfo
										// itself keeps the unmodified positions.
										textInfo.meshInfo[i].mesh.vertices = copyOfVertices[i];
										m_TextComponent.UpdateGeometry(textInfo.meshInfo[i].mesh, i);
								}

								yield return new WaitForSeconds(0.1f);
						}
				}
		}
}
