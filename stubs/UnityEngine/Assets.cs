// Stand-in for the Unity engine's audio, light, particle, legacy GUI and asset types: plain holders
// of what the scripts set and read. Playing a sound writes a line that names the clip, so a run
// can be read.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("AudioSource plays " + (clip ? clip.name : "nothing") + (mute ? " (muted)" : ""));
		}

		public void Stop()
		{
			if (isPlaying) Debug.Log("AudioSource stops " + (clip ? clip.name : "nothing"));
			isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("PlayClipAtPoint " + (clip ? clip.name : "nothing") + " at " + position);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;

		public void Stop(bool withChildren)
		{
			isPlaying = false;
			if (withChildren)
				foreach (Transform child in transform.children)
				{
					var p = child.gameObject.GetComponent<ParticleSystem>();
					if (p != null) p.Stop(true);
				}
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Sprite : Object { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
	}

	public class GUISkin : Object { }

	public class GUIStyle { }

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool blocksRaycasts = true;
		public bool interactable = true;
	}
}
