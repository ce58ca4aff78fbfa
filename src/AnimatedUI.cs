using UnityEngine;

/// <summary>
/// A UI element that pops up in size on getBig and settles back to its own size.
/// </summary>
public class AnimatedUI : MonoBehaviour {
	public float bigScale = 1.3f;
	public float settleSpeed = 2f;
	Vector3 normalScale;

	void Awake () {
		normalScale = transform.localScale;
	}

	public void getBig () {
		transform.localScale = normalScale * bigScale;
	}

	void Update () {
		if (transform.localScale.x > normalScale.x) {
			transform.localScale -= normalScale * (settleSpeed * Time.deltaTime);
			if (transform.localScale.x < normalScale.x) {
				transform.localScale = normalScale;
			}
		}
	}
}
