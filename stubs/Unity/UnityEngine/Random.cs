// Stand-in for UnityEngine.Random (not Unity): seedable, so that a run can be repeated.
namespace UnityEngine
{
	public static class Random
	{
		static int s_seed;
		static System.Random s_random = new System.Random(0);

		public static int seed
		{
			get { return s_seed; }
			set
			{
				s_seed = value;
				s_random = new System.Random(value);
			}
		}

		// max exclusive, as Unity's int Range
		public static int Range(int min, int max)
		{
			return max <= min ? min : s_random.Next(min, max);
		}

		// max inclusive, as Unity's float Range
		public static float Range(float min, float max)
		{
			return min + (float)s_random.NextDouble() * (max - min);
		}
	}
}
