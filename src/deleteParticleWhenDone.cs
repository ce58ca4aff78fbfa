/*
 * Destroys its object one second after starting, or sooner once its particle system is no longer
 * alive.
 */
using UnityEngine;

public class deleteParticleWhenDone : MonoBehaviour {


	ParticleSystem ps;

	float time = 0;

	public void Start()
	{
		ps = GetComponent<ParticleSystem>();
	}

	public void Update()
	{
		time += Time.deltaTime;
		if (time > 1)
		{
			Destroy(gameObject);
		}

		if (ps && ps.IsAlive() == false)
		{
			Destroy(gameObject);
		}
	}
}
