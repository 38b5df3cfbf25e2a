/*
 * Chooses the next level chunk and, when the player reaches this marker, places it at the running
 * Z offset kept in _GameManager. A chosen chunk is reused for a random number of later markers
 * through currentLevelRepeat before a new weighted pick is made.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class generate_level : MonoBehaviour
{
	string _levelName;
	int _levelSize;
	public generate_level()
	{
	}
	public virtual void Start()
	{
		renderer.enabled = _GameManager.showDummys;
		RandomLevels();
	}
	public virtual void RandomLevels()
	{
		if (_GameManager.currentLevelRepeat > 0)
		{
			_levelName = _GameManager.currentLevelName;
			_levelSize = _GameManager.currentLevelSize;
			// Each reuse consumes one repeat; a pick with repeat 3 is built four times in a row.
			_GameManager.currentLevelRepeat = _GameManager.currentLevelRepeat - 1;
		}
		else
		{
			// Weights over 1–99: A_248 20 values, B_248 15, D5 15, D2 10, D3 15, D4 15, E_248 9.
			var result = Random.Range(1, 100);
			if (result > 0 && result <= 20)
			{
				_levelName = "A_248";
				_levelSize = 248;
				_GameManager.currentLevelRepeat = Random.Range(3, 8);
			}
			if (result > 20 && result <= 35)
			{
				_levelName = "B_248";
				_levelSize = 248;
				_GameManager.currentLevelRepeat = Random.Range(2, 6);
			}
			if (result > 35 && result <= 50)
			{
				_levelName = "D5_608";
				_levelSize = 608;
				_GameManager.currentLevelRepeat = 1;
			}
			if (result > 50 && result <= 60)
			{
				_levelName = "D2_608";
				_levelSize = 608;
				_GameManager.currentLevelRepeat = Random.Range(1, 4);
			}
			if (result > 60 && result <= 75)
			{
				_levelName = "D3_608";
				_levelSize = 608;
				_GameManager.currentLevelRepeat = Random.Range(1, 4);
			}
			if (result > 75 && result <= 90)
			{
				_levelName = "D4_608b";
				_levelSize = 608;
				_GameManager.currentLevelRepeat = Random.Range(1, 2);
			}
			if (result > 90 && result <= 100)
			{
				_levelName = "E_248";
				_levelSize = 248;
				_GameManager.currentLevelRepeat = Random.Range(3, 6);
			}
			_GameManager.currentLevelName = _levelName;
			_GameManager.currentLevelSize = _levelSize;
		}
	}
	public virtual IEnumerator OnTriggerEnter(Collider HIT)
	{
		if (HIT.gameObject.tag == "Player")
		{
			Object.Instantiate(Resources.Load("Levels/" + _levelName, typeof(GameObject)), new Vector3(0, 0, _GameManager.nextLevel_PositionZ), Quaternion.Euler(0, 0, 0));
			// Advancing by the chunk length (248 or 608) makes the next chunk start where this one
			// ends.
			_GameManager.nextLevel_PositionZ = _GameManager.nextLevel_PositionZ + _levelSize;
			yield return new WaitForSeconds(3);
			// After the 3 s delay the previous chunk is destroyed and this marker's parent becomes
			// the one removed next time.
			if (_GameManager.currentLevel != null)
				Object.Destroy(_GameManager.currentLevel, 0);
			_GameManager.currentLevel = transform.parent.gameObject;
			Object.Destroy(gameObject, 0);
		}
	}
	public virtual void Main()
	{
	}
}
