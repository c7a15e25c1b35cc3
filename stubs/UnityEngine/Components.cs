// Stand-in for the Unity 4 engine: components and assets. No physics simulation and no drawing:
// the host sends contact messages, and these keep what the game set, for the host to read.
using System;
using System.Collections.Generic;
using System.Linq;
using BigGustave;

namespace UnityEngine {

	// bounds is a box at the object's position, of the size the host gives.
	public class Renderer : Component {
		public Vector3 size;
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class Camera : Component {
		public static Camera main {
			get {
				GameObject g = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>());
				return g ? g.GetComponent<Camera>() : null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Collider2D : Component {
		public bool enabled = true;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		Vector2 Min { get { return (Vector2)transform.position + offset - size / 2; } }
		Vector2 Max { get { return (Vector2)transform.position + offset + size / 2; } }

		// Whether the segment from a to b crosses the box (slab test).
		internal bool Crosses(Vector2 a, Vector2 b) {
			float enter = 0, leave = 1;
			for (int i = 0; i < 2; i++) {
				float d = b[i] - a[i];
				if (d == 0) {
					if (a[i] < Min[i] || a[i] > Max[i]) return false;
					continue;
				}
				float t1 = (Min[i] - a[i]) / d, t2 = (Max[i] - a[i]) / d;
				enter = Math.Max(enter, Math.Min(t1, t2));
				leave = Math.Min(leave, Math.Max(t1, t2));
			}
			return enter <= leave;
		}

		internal bool Touches(Vector2 point, float radius) {
			Vector2 closest = new Vector2(Math.Max(Min.x, Math.Min(point.x, Max.x)), Math.Max(Min.y, Math.Min(point.y, Max.y)));
			return (closest - point).magnitude <= radius;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1, drag;

		public void AddForce(Vector2 force) {
			velocity += force * Engine.fixedStep / mass;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
	}

	public static class Physics2D {
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) {
			return new RaycastHit2D { collider = Boxes(layerMask).FirstOrDefault(b => b.Crosses(start, end)) };
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
			return Boxes(layerMask).FirstOrDefault(b => b.Touches(point, radius));
		}

		static IEnumerable<BoxCollider2D> Boxes(int layerMask) {
			return Engine.objects.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0)
				.SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(b => b.enabled);
		}
	}

	public static class LayerMask {
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Ground", "Enemy" };

		public static int NameToLayer(string layerName) {
			return Array.IndexOf(layers, layerName);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		public List<AudioClip> played = new List<AudioClip>();

		public void Play() {
			isPlaying = true;
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip clip) {
			played.Add(clip);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Animator : Component {
		public Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class TextAsset : Object {
	}

	public class Sprite : Object {
	}

	public class Texture : Object {
	}

	// The stand-in screen is blank, so the pixels read stay black.
	public class Texture2D : Texture {
		int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY) {
		}

		public void Apply() {
		}

		public byte[] EncodeToPNG() {
			return PngBuilder.Create(width, height, false).Save();
		}
	}
}
