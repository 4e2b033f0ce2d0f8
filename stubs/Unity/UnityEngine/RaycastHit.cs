// Stand-in for UnityEngine.RaycastHit (not Unity): where a ray met a collider.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}
}
