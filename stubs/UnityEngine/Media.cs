// A plain stand-in for the Unity engine: sprites, sound, animation and particles. There is no screen or
// device here: sprites keep their state, and each sound, animation or particle call writes one line.
using System;

namespace UnityEngine {
	public class Sprite {
		public string name;
	}

	public class AudioClip {
		public string name;
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1);
		public static Color blue => new Color (0, 0, 1);
		public static Color yellow => new Color (1, 0.92f, 0.016f);

		public override string ToString () {
			return $"RGBA({r}, {g}, {b}, {a})";
		}
	}

	public class SpriteRenderer : Component {
		public bool enabled = true;
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play () {
			Console.WriteLine ($"{gameObject.name} plays {clip?.name}");
		}

		public void PlayDelayed (float delay) {
			Console.WriteLine ($"{gameObject.name} plays {clip?.name} after {delay} s");
		}

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ($"{gameObject.name} plays {clip?.name} once");
		}
	}

	public class Animator : Component {
		public void SetInteger (string name, int value) {
			Console.WriteLine ($"{gameObject.name} animates {name} = {value}");
		}
	}

	public class ParticleSystem : Component {
		public void Emit (int count) {
			Console.WriteLine ($"{gameObject.name} emits {count} particles");
		}
	}
}
