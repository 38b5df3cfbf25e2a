/*
 * Replaces this spawner with the player car prefab named by _GameManager.CAR_NAME, falling back to
 * CAR1_NAME when no car is chosen.
 */
using UnityEngine;

[System.Serializable]
public class generate_PLAYER : MonoBehaviour
{
	public generate_PLAYER()
	{
	}
	public virtual void Awake()
	{
		if (_GameManager.CAR_NAME == string.Empty)
			_GameManager.CAR_NAME = _GameManager.CAR1_NAME;
		Object.Instantiate(Resources.Load("Player/PLAYER_" + _GameManager.CAR_NAME, typeof(GameObject)), transform.position, Quaternion.Euler(0, 0, 0));
		Object.Destroy(gameObject, 0);
	}
	public virtual void Main()
	{
	}
}
