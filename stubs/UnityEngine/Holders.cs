// Stand-in for Unity's sound, text, material, light and lightmap components: plain holders
// of what the scripts set, since nothing is played or drawn here.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
		}

		public void PlayOneShot (AudioClip clip)
		{
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Vector2 pixelOffset;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Shader : Object
	{
		public static Shader Find (string name)
		{
			Shader shader = new Shader ();
			shader.name = name;
			return shader;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material (Shader shader)
		{
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material (Shader.Find ("Diffuse"));
	}

	public class Texture2D : Object
	{
	}

	public class Light : Behaviour
	{
		public Texture2D cookie;
	}

	public class LightmapData
	{
		public Texture2D lightmapFar;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps;
	}
}
