// Stand-in for UnityEngine.Bounds (not Unity): an axis-aligned box by centre and size.
namespace UnityEngine
{
	/// <summary>
	/// Only centre, extents, size, min, max, Intersects and IntersectRay exist here; Unity's Bounds
	/// also has Contains, Encapsulate, Expand, ClosestPoint and more.
	/// </summary>
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.extents = size * 0.5f;
		}

		public Vector3 size
		{
			get { return extents * 2f; }
			set { extents = value * 0.5f; }
		}

		public Vector3 min
		{
			get { return center - extents; }
			set { SetMinMax(value, max); }
		}

		public Vector3 max
		{
			get { return center + extents; }
			set { SetMinMax(min, value); }
		}

		void SetMinMax(Vector3 min, Vector3 max)
		{
			extents = (max - min) * 0.5f;
			center = min + extents;
		}

		public bool Intersects(Bounds other)
		{
			Vector3 a0 = min, a1 = max, b0 = other.min, b1 = other.max;
			return a0.x <= b1.x && a1.x >= b0.x && a0.y <= b1.y && a1.y >= b0.y && a0.z <= b1.z && a1.z >= b0.z;
		}

		// the distance along the ray to the box, or false when it misses (slab test)
		public bool IntersectRay(Ray ray, out float distance)
		{
			distance = 0f;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			Vector3 a0 = min, a1 = max;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (System.Math.Abs(d) < 1e-8f)
				{
					if (o < a0[i] || o > a1[i])
						return false;
					continue;
				}
				float t1 = (a0[i] - o) / d, t2 = (a1[i] - o) / d;
				if (t1 > t2)
				{
					float t = t1;
					t1 = t2;
					t2 = t;
				}
				tMin = System.Math.Max(tMin, t1);
				tMax = System.Math.Min(tMax, t2);
				if (tMin > tMax)
					return false;
			}
			if (tMax < 0f)
				return false;
			distance = tMin < 0f ? 0f : tMin;
			return true;
		}
	}
}
