using UnityEngine;

/// <summary>
/// Flies a creature, coin or bomb straight at the toad, or away from it once turned back. A tap on
/// it collects a coin, sets off a bomb or eats a creature.
/// </summary>
public class MoveToPlayer : MonoBehaviour {
	public bool eaten = false;
	public bool hurtPlayer = false;
	public bool goingOtherWay = false;
	public int damage = 1;
	public float speed = 2f;

	void Update () {
		if (eaten) {
			return;
		}
		Vector3 toToad = GameController.instance.toad.position - transform.position;
		toToad.z = 0;
		float distance = Vector2.Distance (GameController.instance.toad.position, transform.position);
		float step = speed * Time.deltaTime * GameController.slowMoTimeChange;
		if (goingOtherWay) {
			step = -step;
			// Gone once it is well past the edge of the screen.
			if (distance > 15) {
				Destroy (gameObject);
			}
		}
		if (distance > 0) {
			transform.position += toToad * (step / distance);
		}
	}

	void OnMouseDown () {
		if (eaten || GameController.lost || GameController.paused || !GameController.canTouch) {
			return;
		}
		// One object per touch; GameController allows the next once no finger is down.
		GameController.canTouch = false;
		if (GetComponent<Coin> ()) {
			GameController.collectCoin (gameObject);
		} else if (tag == "Bomb") {
			GameController.instance.toad.GetComponent<Toad> ().getHurt (this);
		} else if (tag == "Enemy") {
			GameController.instance.stuffToDoWhenEat (gameObject);
		}
	}
}
