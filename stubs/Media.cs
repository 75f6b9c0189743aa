// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): sound, animation, materials, lines
// and the UI widgets. Nothing is drawn or heard: sounds print "[sound] CLIP" and each widget keeps
// the state a player would see.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("[sound] " + clip.name);
		}

		public void Play ()
		{
			PlayOneShot (clip);
		}

		public override string ToString ()
		{
			return "AudioSource clip " + clip?.name;
		}
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void CrossFade (string animation)
		{
			playing = animation;
		}

		public override string ToString ()
		{
			return "Animation playing " + playing;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Never null here; Unity's Shader.Find gives null for an unknown shader.
		/// </summary>
		public static Shader Find (string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 textureOffset;

		public Material (Shader shader)
		{
		}

		public bool SetPass (int pass)
		{
			return true;
		}

		public void SetTextureOffset (string propertyName, Vector2 offset)
		{
			textureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material (null);

		public override string ToString ()
		{
			return "Renderer texture offset " + material.textureOffset;
		}
	}

	public class LineRenderer : Renderer
	{
		Color color;
		Vector3[] ends = new Vector3[2];

		/// <summary>
		/// The end colour is dropped here; Unity blends from start to end along the line.
		/// </summary>
		public void SetColors (Color start, Color end)
		{
			color = start;
		}

		public void SetWidth (float start, float end)
		{
		}

		public void SetPosition (int index, Vector3 position)
		{
			ends [index] = position;
		}

		public override string ToString ()
		{
			return "LineRenderer " + color + " from " + ends [0] + " to " + ends [1];
		}
	}

	public static class GL
	{
		public const int LINES = 1;

		public static void PushMatrix ()
		{
		}

		public static void PopMatrix ()
		{
		}

		public static void Begin (int mode)
		{
		}

		public static void End ()
		{
		}

		public static void Color (Color c)
		{
		}

		public static void Vertex3 (float x, float y, float z)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";

		public override string ToString ()
		{
			return "Text \"" + text + "\"";
		}
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;

		public override string ToString ()
		{
			return "Image fill " + fillAmount;
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		public override string ToString ()
		{
			return "Button interactable " + interactable;
		}
	}
}
