/*
 * When touched by a "Generate"-tagged trigger, rolls a lane and an item, spawns that item at the
 * lane's x on this marker's y and z, and destroys the marker. Power-up choices read shared
 * _GameManager counters, so a power-up is replaced by money while that power-up is already active.
 */
using UnityEngine;

[System.Serializable]
public class generate_itens : MonoBehaviour
{
	public int _num;
	public int _pos_x;
	public generate_itens()
	{
	}
	public virtual void Start()
	{
		renderer.enabled = _GameManager.showDummys;
	}
	public virtual void OnTriggerEnter(Collider HIT)
	{
		if (HIT.gameObject.tag == "Generate")
			generateItens();
	}
	public virtual void generateItens()
	{
		// Lane roll: 1–20 gives x -6, 31–50 gives -2, 51–70 gives 2, 81–99 gives 6; other values
		// leave _pos_x as it was, and while it is 0 nothing spawns.
		_num = Random.Range(1, 100);
		if (_num > 0 && _num <= 20)
			_pos_x = -6;
		if (_num > 30 && _num <= 50)
			_pos_x = -2;
		if (_num > 50 && _num <= 70)
			_pos_x = 2;
		if (_num > 80 && _num <= 100)
			_pos_x = 6;
		if (_pos_x != 0)
		{
			_num = Random.Range(1, 100);
			if (_num > 0 && _num <= 70)
				instantiateItem("itens/money100_8");
			if (_num > 72 && _num <= 75)
				instantiateItem("itens/moneyPack");
			// Power-ups are offered only with none available and at most one in use, otherwise
			// money spawns; gasoline at 4 or below forces a gasoline pickup.
			if (_num > 75 && _num <= 100)
				if (_GameManager.POWERUPS_AVAILABLE <= 0 && _GameManager.POWERUPS_USING <= 1)
					if (_GameManager.GASOLINE <= 4)
						instantiateItem("itens/powerUp_Gasoline");
					else
					{
						_num = Random.Range(1, 100);
						if (_num > 0 && _num <= 50)
							if (_GameManager.TUTORIAL)
								instantiateItem("itens/money100_8");
							else
								if (_GameManager.NITRO_TIME <= 0)
								instantiateItem("itens/PowerUp_Nitro");
							else
								instantiateItem("itens/money100_8");
						if (_num > 55 && _num <= 75)
							if (_GameManager.MAGNET_TIME <= 0)
							instantiateItem("itens/PowerUp_Magnet");
							else
							instantiateItem("itens/money100_8");
						if (_num > 80 && _num <= 100)
							if (_GameManager.X2_TIME <= 0)
							instantiateItem("itens/PowerUp_2x");
							else
							instantiateItem("itens/money100_8");
					}
				else
					instantiateItem("itens/money100_8");
		}
	}
	public virtual void instantiateItem(string _item)
	{
		Object.Instantiate(Resources.Load(_item, typeof(GameObject)), new Vector3(_pos_x, transform.position.y, transform.position.z), Quaternion.Euler(0, 0, 0));
		Object.Destroy(gameObject, 0);
	}
	public virtual void Main()
	{
	}
}
