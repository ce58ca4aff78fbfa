using UnityEngine;

public class ToadCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		// Enemies damage the toad; any other colliding body is turned back, so it has to carry
		// MoveToPlayer.
		if(coll.gameObject.tag == "Enemy")
		{
			GameObject.Find("Toad").GetComponent<Toad>().getHurt(coll.gameObject.GetComponent<MoveToPlayer>());
		}else{
			coll.gameObject.GetComponent<MoveToPlayer>().goingOtherWay = true;
		}
	}
}
