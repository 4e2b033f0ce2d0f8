// Stand-ins for UnityEngine's rendering classes (not Unity): Mesh, MeshFilter, Renderer, MeshRenderer, Material, Shader, Texture, Texture2D keep their data; no pixels are drawn.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Vector3[] normals = new Vector3[0];
		public Bounds bounds;

		public void RecalculateBounds()
		{
			if (vertices.Length == 0)
			{
				bounds = new Bounds(Vector3.zero, Vector3.zero);
				return;
			}
			Vector3 min = vertices[0], max = vertices[0];
			foreach (Vector3 v in vertices)
			{
				min = Vector3.Min(min, v);
				max = Vector3.Max(max, v);
			}
			bounds = new Bounds((min + max) * 0.5f, max - min);
		}

		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				Vector3 a = vertices[triangles[i]], b = vertices[triangles[i + 1]], c = vertices[triangles[i + 2]];
				Vector3 face = Vector3.Cross(b - a, c - a);
				n[triangles[i]] += face;
				n[triangles[i + 1]] += face;
				n[triangles[i + 2]] += face;
			}
			for (int i = 0; i < n.Length; i++)
				n[i] = n[i].normalized;
			normals = n;
		}

		/// <summary>
		/// Does nothing, where Unity's Optimize reorders the mesh's vertex and index data for
		/// rendering.
		/// </summary>
		public void Optimize()
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool castShadows = true;
		public bool receiveShadows = true;
		public Material[] materials = new Material[1];

		public Material material
		{
			// Returns the shared material itself, where Unity's material getter gives the renderer
			// its own copy.
			get { return materials.Length > 0 ? materials[0] : null; }
			set
			{
				if (materials.Length == 0)
					materials = new Material[1];
				materials[0] = value;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = Vector2.one;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			shader = source.shader;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}

		public void SetColor(string propertyName, Color value)
		{
			// The property name is ignored and color always changes, where Unity sets only the
			// named property.
			color = value;
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
