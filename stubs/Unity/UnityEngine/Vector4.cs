// Stand-in for UnityEngine.Vector4 (not Unity): a struct of x, y, z and w (NGUI's UIPanel.clipRange: centre x, y and size z, w).
namespace UnityEngine
{
	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}
}
