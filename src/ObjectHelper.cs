/*
 * Builds flat textured quad GameObjects in the XZ plane at y = 0. Each gets a MeshFilter and a
 * MeshRenderer that uses the given material and neither casts nor receives shadows. The three
 * factories run identical steps and differ only in vertex extents: a 2x2 square centered on the
 * pivot, a 1-wide strip from z = 0 to z = 1, and a 1x1 centered square.
 */
using UnityEngine;

public class ObjectHelper {

	public static GameObject CreateMesh (string obj_name, Material target_material) 
	{
		GameObject obj = new GameObject(obj_name);
		
		Mesh mesh = new Mesh();
		mesh.name = "mesh";
		
		// Order is top-left, top-right, bottom-left, bottom-right seen from above with +Z up; the
		// UV and triangle arrays index into this order.
		Vector3[] vertices = new Vector3[4];
		vertices[0] = new Vector3(-1f, 0f, 1f);	// 왼 위
		vertices[1] = new Vector3(1f, 0f, 1f);		// 우 위 
		vertices[2] = new Vector3(-1f, 0f, -1f);	// 왼 아 
		vertices[3] = new Vector3(1f, 0f, -1f);	// 우 아 
		
		mesh.vertices = vertices;
		float u1 = 0f;			// left
		float u2 = 1f;
		
		// UVs pair with vertices by index, so vertex 0 at (-1, 0, 1) samples texture corner (0, 1)
		// and vertex 3 at (1, 0, -1) samples (1, 0).
		Vector2[] uv = new Vector2[4];
		
		uv[0] = new Vector2(u1, 1f);
		uv[1] = new Vector2(u2, 1f);
		uv[2] = new Vector2(u1, 0f);
		uv[3] = new Vector2(u2, 0f);
		
		mesh.uv = uv;
		
		int[] triangles = new int [6];
		
		// Both triangles, 0-1-2 and 2-1-3, wind clockwise when viewed from +Y, which Unity renders
		// as the front face, so the quad faces up and RecalculateNormals yields +Y normals.
		triangles[0] = 0;
		triangles[1] = 1;
		triangles[2] = 2;
		
		triangles[3] = 2;
		triangles[4] = 1;
		triangles[5] = 3;
		
		mesh.triangles = triangles;
		
		mesh.RecalculateBounds();
		mesh.RecalculateNormals();
		mesh.Optimize();
		
		MeshFilter mesh_filter = obj.AddComponent<MeshFilter>();
		mesh_filter.mesh = mesh;
		
		MeshRenderer mr = obj.AddComponent<MeshRenderer>();

		mr.material = target_material;
		mr.castShadows = false;
		mr.receiveShadows = false;
		
		return obj;
	}

	public static GameObject CreateLazerPlane (string obj_name, Material target_material) 
	{
		GameObject obj = new GameObject(obj_name);
		
		Mesh mesh = new Mesh();
		mesh.name = "mesh";
		
		Vector3[] vertices = new Vector3[4];
		// Spanning z from 0 to 1 puts the pivot on one short edge, so scaling along z lengthens
		// the strip away from its origin only.
		vertices[0] = new Vector3(-0.5f, 0f, 1f);	// 왼 위
		vertices[1] = new Vector3(0.5f, 0f, 1f);		// 우 위 
		vertices[2] = new Vector3(-0.5f, 0f, 0f);	// 왼 아 
		vertices[3] = new Vector3(0.5f, 0f, 0f);	// 우 아 
		
		mesh.vertices = vertices;
		float u1 = 0f;			// left
		float u2 = 1f;
		
		Vector2[] uv = new Vector2[4];
		
		uv[0] = new Vector2(u1, 1f);
		uv[1] = new Vector2(u2, 1f);
		uv[2] = new Vector2(u1, 0f);
		uv[3] = new Vector2(u2, 0f);
		
		mesh.uv = uv;
		
		int[] triangles = new int [6];
		
		triangles[0] = 0;
		triangles[1] = 1;
		triangles[2] = 2;
		
		triangles[3] = 2;
		triangles[4] = 1;
		triangles[5] = 3;
		
		mesh.triangles = triangles;
		
		mesh.RecalculateBounds();
		mesh.RecalculateNormals();
		mesh.Optimize();
		
		MeshFilter mesh_filter = obj.AddComponent<MeshFilter>();
		mesh_filter.mesh = mesh;
		
		MeshRenderer mr = obj.AddComponent<MeshRenderer>();
		
		mr.material = target_material;
		mr.castShadows = false;
		mr.receiveShadows = false;
		
		return obj;
	}

	public static GameObject CreateShadowPlane (string obj_name, Material target_material) 
	{
		GameObject obj = new GameObject(obj_name);
		
		Mesh mesh = new Mesh();
		mesh.name = "mesh";
		
		Vector3[] vertices = new Vector3[4];
		vertices[0] = new Vector3(-0.5f, 0f, 0.5f);	// 왼 위
		vertices[1] = new Vector3(0.5f, 0f, 0.5f);		// 우 위 
		vertices[2] = new Vector3(-0.5f, 0f, -0.5f);	// 왼 아 
		vertices[3] = new Vector3(0.5f, 0f, -0.5f);	// 우 아 
		
		mesh.vertices = vertices;
		float u1 = 0f;			// left
		float u2 = 1f;
		
		Vector2[] uv = new Vector2[4];
		
		uv[0] = new Vector2(u1, 1f);
		uv[1] = new Vector2(u2, 1f);
		uv[2] = new Vector2(u1, 0f);
		uv[3] = new Vector2(u2, 0f);
		
		mesh.uv = uv;
		
		int[] triangles = new int [6];
		
		triangles[0] = 0;
		triangles[1] = 1;
		triangles[2] = 2;
		
		triangles[3] = 2;
		triangles[4] = 1;
		triangles[5] = 3;
		
		mesh.triangles = triangles;
		
		mesh.RecalculateBounds();
		mesh.RecalculateNormals();
		mesh.Optimize();
		
		MeshFilter mesh_filter = obj.AddComponent<MeshFilter>();
		mesh_filter.mesh = mesh;
		
		MeshRenderer mr = obj.AddComponent<MeshRenderer>();
		
		mr.material = target_material;
		mr.castShadows = false;
		mr.receiveShadows = false;
		
		return obj;
	}
}
