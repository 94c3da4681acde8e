/*
 * Builds one degenerate triangle per cell of a width-by-height grid, with all three corners at the
 * cell's position, and splits the triangles across meshes of at most 21666 each. The meshes are
 * cached in static fields shared by every instance. GetMeshes rebuilds them unless all are present
 * and the cell count is unchanged, and Cleanup destroys them and clears the cache.
 */
using System;
using UnityEngine;

[Serializable]
public class Triangles : MonoBehaviour
{
	[NonSerialized]
	public static Mesh[] meshes;

	[NonSerialized]
	public static int currentTris;

	public static bool HasMeshes()
	{
		if (meshes == null)
		{
			return false;
		}
		for (int i = 0; i < meshes.Length; i++)
		{
			if (null == meshes[i])
			{
				return false;
			}
		}
		return true;
	}

	public static void Cleanup()
	{
		if (meshes != null)
		{
			for (int i = 0; i < meshes.Length; i++)
			{
				if (meshes[i] != null)
				{
					UnityEngine.Object.DestroyImmediate(meshes[i]);
					meshes[i] = null;
				}
			}
			meshes = null;
		}
	}

	public static Mesh[] GetMeshes(int totalWidth, int totalHeight)
	{
		if (HasMeshes() && currentTris == totalWidth * totalHeight)
		{
			return meshes;
		}
		else
		{
			// Each triangle takes three unshared vertices, so one mesh holds at most 64998
			// vertices.
			int maxTrisPerMesh = 21666;
			int totalTris = totalWidth * totalHeight;
			currentTris = totalTris;
			// For example, a 200x150 grid is 30000 triangles, which gives two meshes holding 21666
			// and 8334.
			int meshCount = Mathf.CeilToInt((float)totalTris / maxTrisPerMesh);
			meshes = new Mesh[meshCount];
			int meshIndex = 0;
			for (int offset = 0; offset < totalTris; offset += maxTrisPerMesh, meshIndex++)
			{
				int count = Mathf.Clamp(totalTris - offset, 0, maxTrisPerMesh);
				meshes[meshIndex] = GetMesh(count, offset, totalWidth, totalHeight);
			}
		}
		return meshes;
	}

	public static Mesh GetMesh(int triCount, int triOffset, int totalWidth, int totalHeight)
	{
		Mesh mesh = new Mesh();
		mesh.hideFlags = HideFlags.DontSave;
		Vector3[] vertices = new Vector3[triCount * 3];
		Vector2[] uvs = new Vector2[triCount * 3];
		Vector2[] uvs2 = new Vector2[triCount * 3];
		int[] indices = new int[triCount * 3];
		for (int i = 0; i < triCount; i++)
		{
			int baseIndex = i * 3;
			int tri = triOffset + i;
			// Cell tri sits at column tri % totalWidth and row tri / totalWidth, scaled to 0..1
			// and then mapped to -1..1 at z 1; with width 4, tri 6 gives x 0.5 and position x 0.
			float x = (float)(tri % totalWidth) / totalWidth;
			float y = (float)(tri / totalWidth) / totalHeight;
			Vector3 position = new Vector3(x * 2f - 1f, y * 2f - 1f, 1f);
			vertices[baseIndex + 0] = position;
			vertices[baseIndex + 1] = position;
			vertices[baseIndex + 2] = position;
			// The corners differ only in uv, which is (0,0), (1,0) and (0,1), while uv2 carries
			// the cell coordinate that all three share.
			uvs[baseIndex + 0] = new Vector2(0f, 0f);
			uvs[baseIndex + 1] = new Vector2(1f, 0f);
			uvs[baseIndex + 2] = new Vector2(0f, 1f);
			uvs2[baseIndex + 0] = new Vector2(x, y);
			uvs2[baseIndex + 1] = new Vector2(x, y);
			uvs2[baseIndex + 2] = new Vector2(x, y);
			indices[baseIndex + 0] = baseIndex + 0;
			indices[baseIndex + 1] = baseIndex + 1;
			indices[baseIndex + 2] = baseIndex + 2;
		}
		mesh.vertices = vertices;
		mesh.triangles = indices;
		mesh.uv = uvs;
		mesh.uv2 = uvs2;
		return mesh;
	}
}
