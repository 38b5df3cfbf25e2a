/*
 * Emits speed particles only while NITRO_TIME is above zero. While it is, the emitter sits each
 * LateUpdate at the player's x, y_add higher, and z_add further along z.
 */
using System;
using UnityEngine;

[Serializable]
public class SpeedParticle : MonoBehaviour
{
	public float y_add;

	public float z_add;

	public SpeedParticle()
	{
		y_add = 2.5f;
		z_add = 8;
	}

	public virtual void Start()
	{
		// Emission starts off, so nothing shows before nitro or while there is no player.
		particleEmitter.emit = false;
	}

	public virtual void LateUpdate()
	{
		if (_GameManager.PLAYER != null)
		{
			if (_GameManager.NITRO_TIME > 0)
			{
				particleEmitter.emit = true;
				Vector3 position = transform.position;
				position.x = _GameManager.PLAYER.position.x;
				position.z = _GameManager.PLAYER.position.z + z_add;
				position.y = _GameManager.PLAYER.position.y + y_add;
				transform.position = position;
			}
			else
			{
				particleEmitter.emit = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
