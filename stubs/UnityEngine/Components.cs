// Stand-in for the Unity 4 engine (UnityEngine): sound, look, physics and text components, and the
// attributes and yield instructions that the scripts use. Nothing is played, drawn or simulated; a
// playing clip that does not loop stops once its length has passed.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		float time;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			time = 0;
		}

		public void Stop() { isPlaying = false; }

		internal void Advance(float seconds)
		{
			if(isPlaying && !loop && clip != null && (time += seconds) >= clip.length) isPlaying = false;
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;

		public Material(Shader shader) { this.shader = shader; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Rigidbody : Component
	{
		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}
	}

	public struct RaycastHit { }

	public class SerializeField : Attribute { }

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class WaitForEndOfFrame { }

	public class WaitForFixedUpdate { }
}
