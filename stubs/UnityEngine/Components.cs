// Stand-in for the Unity engine: audio, lights, particles, renderers and blank assets.
// Only the members that src/ and example/ call.
using System;

namespace UnityEngine
{
	public sealed class AudioSource : Component
	{
		// Length of the clip in game seconds; the host may set it.
		public float length = 3;
		public float pitch = 1;
		double endsAt = -1;

		public bool isPlaying { get { return endsAt > Engine.gameTime; } }

		public void Play()
		{
			endsAt = Engine.gameTime + length;
			Engine.Log("sound: " + gameObject.name + " [" + Array.IndexOf(GetComponents(typeof(AudioSource)), this) + "]");
		}

		public void Stop() { endsAt = -1; }
	}

	public sealed class Light : Component
	{
		public float intensity = 1;
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public sealed class Renderer : Component
	{
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	// Fonts and textures are blank placeholders with a name.
	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}
}
