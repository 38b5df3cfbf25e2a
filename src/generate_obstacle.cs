/*
 * On contact with a "Generate"-tagged trigger, occasionally spawns a box group on the side this
 * marker sits on and removes the marker.
 */
using UnityEngine;

[System.Serializable]
public class generate_obstacle : MonoBehaviour
{
	public generate_obstacle()
	{
	}
	public virtual void Start()
	{
		renderer.enabled = _GameManager.showDummys;
	}
	public virtual void OnTriggerEnter(Collider HIT)
	{
		if (HIT.gameObject.tag == "Generate")
		{
			int num = Random.Range(1, 100);
			// With num in 1–99 this passes for 15 values (1–8 and 93–99), roughly 15%.
			if (num <= 8 || num > 92)
				Generate();
		}
	}
	public virtual void Generate()
	{
		var rnd = Random.Range(1, 100);
		// Only markers at exactly x 10 (right) or -10 (left) spawn a group; others just destroy
		// themselves.
		if (transform.position.x == 10)
			if (rnd <= 50)
				Object.Instantiate(Resources.Load("Objects/box_group_R1", typeof(GameObject)), transform.position, Quaternion.Euler(0, 0, 0));
			else
				Object.Instantiate(Resources.Load("Objects/box_group_R2", typeof(GameObject)), transform.position, Quaternion.Euler(0, 0, 0));
		if (transform.position.x == -10)
			if (rnd <= 50)
				Object.Instantiate(Resources.Load("Objects/box_group_L1", typeof(GameObject)), transform.position, Quaternion.Euler(0, 0, 0));
			else
				Object.Instantiate(Resources.Load("Objects/box_group_L2", typeof(GameObject)), transform.position, Quaternion.Euler(0, 0, 0));
		Object.Destroy(gameObject, 0);
	}
	public virtual void Main()
	{
	}
}
