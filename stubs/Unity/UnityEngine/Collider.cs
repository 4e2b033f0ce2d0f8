// Stand-ins for UnityEngine's colliders and Rigidbody (not Unity): bounds from the transform and the collider's size; the driver sends the trigger messages.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Abs(transform.lossyScale)); }
		}

		protected static Vector3 Abs(Vector3 v)
		{
			return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z));
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d;
			if (!enabled || !bounds.IntersectRay(ray, out d) || d > distance)
				return false;
			hitInfo.point = ray.GetPoint(d);
			hitInfo.distance = d;
			hitInfo.collider = this;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			// Ignores rotation; Unity's bounds grow to enclose a rotated box.
			get { return new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(size, transform.lossyScale))); }
		}
	}

	public class Rigidbody : Component
	{
	}
}
