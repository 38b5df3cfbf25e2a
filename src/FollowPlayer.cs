/*
 * Every LateUpdate, after the frame's Update calls, moves this object to the player's position
 * plus fixed per-axis offsets.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowPlayer : MonoBehaviour
{
	public float x_add;

	public float y_add;

	public float z_add;

	/// <summary>
	/// When set, x is left where it is and only y and z follow the player.
	/// </summary>
	public bool block_x;

	public FollowPlayer()
	{
	}

	public virtual void LateUpdate()
	{
		if (_GameManager.PLAYER != null)
		{
			Vector3 position = transform.position;
			if (!block_x)
			{
				position.x = _GameManager.PLAYER.position.x + x_add;
			}
			position.z = _GameManager.PLAYER.position.z + z_add;
			position.y = _GameManager.PLAYER.position.y + y_add;
			transform.position = position;
		}
	}

	public virtual void Main()
	{
	}
}
