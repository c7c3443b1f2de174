// Stand-in for the Unity engine (UnityEngine, Unity 4 API): cameras, renderers, textures, lights,
// sound and GUI drawing. Not Unity's code; a plain stand-in written from what src/ calls. Nothing
// is drawn and no sound is played: art is a blank named placeholder, and the state is kept for
// the host and the tests to read.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object { }

	public class Texture2D : Texture {
		public Texture2D (string name) { this.name = name; }
	}

	public sealed class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public sealed class Material {
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Color color = Color.white;

		internal Material Copy () { return (Material)MemberwiseClone(); }
	}

	public sealed class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public sealed class Light : Behaviour {
		public Color color = Color.white;
	}

	/// <summary>
	/// A sound device stand-in: no sound; it keeps the clip, the volume and whether it plays.
	/// </summary>
	public sealed class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip, float volumeScale = 1) { }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1) { }
	}

	/// <summary>
	/// An orthographic camera looking along +z, Screen.width by Screen.height pixels.
	/// </summary>
	public sealed class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go ? go.camera : null;
			}
		}

		Vector3 HalfView { get { return new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 1); } }

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 c = transform.position, half = HalfView;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * half.x, c.y + (p.y / Screen.height * 2 - 1) * half.y, c.z + p.z);
		}

		public Vector3 ViewportToWorldPoint (Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 c = transform.position, half = HalfView;
			return new Vector3(((p.x - c.x) / half.x + 1) / 2 * Screen.width, ((p.y - c.y) / half.y + 1) / 2 * Screen.height, p.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
	}

	/// <summary>
	/// What OnGUI drew in the last frame, in GUI coordinates (y from the top).
	/// </summary>
	public static class GUI {
		public static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();

		public static void DrawTexture (Rect position, Texture image) { drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
	}
}
