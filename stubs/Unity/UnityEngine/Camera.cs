// Stand-in for UnityEngine.Camera (not Unity): its viewport rectangle and the list of enabled cameras; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					if (((Camera)o).enabled)
						list.Add((Camera)o);
				}
				return list.ToArray();
			}
		}
	}
}
