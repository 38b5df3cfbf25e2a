/*
 * Destroys its object lifeTime seconds after waking, and also five seconds after it enters a
 * KillAll-tagged trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyMe_lifetime : MonoBehaviour
{
	public float lifeTime;

	public DestroyMe_lifetime()
	{
		lifeTime = 1f;
	}

	public virtual void Awake()
	{
		Destroy(gameObject, lifeTime);
	}

	public virtual void OnTriggerEnter(Collider HIT)
	{
		if (HIT.gameObject.tag == "KillAll")
		{
			Destroy(gameObject, 5);
		}
	}

	public virtual void Main()
	{
	}
}
