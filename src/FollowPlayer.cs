using System;
using UnityEngine;

[Serializable]
public class FollowPlayer : MonoBehaviour
{
	public float x_add;

	public float y_add;

	public float z_add;

	public bool block_x;

	public FollowPlayer()
	{
	}

	/// <summary>
	/// LateUpdate runs after the player has moved this frame, avoiding a one-frame lag.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (_GameManager.PLAYER != null)
		{
			// With block_x set, x stays wherever the object already is.
			if (!block_x)
			{
				Vector3 position = transform.position;
				position.x = _GameManager.PLAYER.position.x + x_add;
				transform.position = position;
			}
			Vector3 position2 = transform.position;
			position2.z = _GameManager.PLAYER.position.z + z_add;
			transform.position = position2;
			Vector3 position3 = transform.position;
			position3.y = _GameManager.PLAYER.position.y + y_add;
			transform.position = position3;
		}
	}

	public virtual void Main()
	{
	}
}
