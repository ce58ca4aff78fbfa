// Stand-in for the Unity engine's assets and built-in components: art and sound are blank named
// placeholders, nothing is drawn or heard, and physics is velocity plus circle overlaps.
namespace UnityEngine {

	public class Sprite : Object { }

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;
		public AudioClip lastOneShot;
		float level = 1;

		public float volume {
			get { return level; }
			set { level = value < 0 ? 0 : value > 1 ? 1 : value; }
		}

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip shot) {
			lastOneShot = shot;
		}
	}

	// Plays from Awake and stays alive for duration seconds of game time.
	public class ParticleSystem : Component {
		public float duration = 0.5f;
		float startTime = -1;

		void Awake() {
			Play();
		}

		public void Play() {
			startTime = Time.time;
		}

		public bool IsAlive() {
			return startTime >= 0 && Time.time - startTime < duration;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;

		// A force acts over one 0.02 s physics step, as Unity's default.
		public void AddForce(Vector2 force) {
			velocity = new Vector2(velocity.x + force.x * 0.02f / mass, velocity.y + force.y * 0.02f / mass);
		}
	}

	public class CircleCollider2D : Behaviour {
		public float radius = 0.5f;

		internal float worldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Abs(s.y));
			}
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class CanvasGroup : Component {
		public float alpha = 1;
	}
}
