/*
 * Holds a draw scale and the colours for the attached mesh's normals and tangents.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class SgtDebugMesh : MonoBehaviour
{
	public float DrawScale = 1.0f;

	public Color NormalsColor = Color.blue;

	public Color TangentsColor = Color.red;

	private MeshFilter meshFilter;
}
