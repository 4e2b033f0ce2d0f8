// Stand-ins for UnityEngine.AudioSource and AudioClip (not Unity): the clip and the loop; no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
		}
	}
}
