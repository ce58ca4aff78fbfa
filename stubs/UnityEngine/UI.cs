// Stand-in for Unity's UI types: they hold their values for the scripts and for the player's
// look command; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events {

	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0> {
		List<System.Delegate> calls = new List<System.Delegate>();

		public void AddListener(UnityAction<T0> call) {
			calls.Add(call);
		}

		public void AddListener(UnityAction call) {
			calls.Add(call);
		}

		public void Invoke(T0 arg0) {
			foreach (System.Delegate call in calls.ToArray()) {
				if (call is UnityAction<T0> withArgument) withArgument(arg0);
				else ((UnityAction)call)();
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class RawImage : Graphic {
		public Texture texture;
	}

	public class Slider : MonoBehaviour {
		public Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();
		float current;

		public float value {
			get { return current; }
			set {
				if (value == current) return;
				// Unlike Unity's Slider, this one has no minimum or maximum, so the value is never
				// clamped.
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class ScrollRect : MonoBehaviour {
		public float verticalNormalizedPosition;
	}
}
