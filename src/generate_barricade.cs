/*
 * Spawns one of three barricade prefabs at this marker after a delay, then removes the marker; the
 * renderer shows only when _GameManager.showDummys is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class generate_barricade : MonoBehaviour
{
	public generate_barricade()
	{
	}
	public virtual void Start()
	{
		renderer.enabled = _GameManager.showDummys;
		StartCoroutine(Generate());
	}
	public virtual IEnumerator Generate()
	{
		// While nitro is active the total wait is two seconds instead of one.
		if (_GameManager.NITRO_TIME > 0)
			yield return new WaitForSeconds(1);
		yield return new WaitForSeconds(1);
		// Unity's integer Range excludes its upper bound, so result is 1–99 and each prefab gets
		// 33 values.
		var result = Random.Range(1, 100);
		if (result > 0 && result <= 33)
			Object.Instantiate(Resources.Load("Barricades/Barricade_1", typeof(GameObject)), transform.position, Quaternion.Euler(0, 0, 0));
		if (result > 33 && result <= 66)
			Object.Instantiate(Resources.Load("Barricades/Barricade_2", typeof(GameObject)), transform.position, Quaternion.Euler(0, 0, 0));
		if (result > 66 && result <= 100)
			Object.Instantiate(Resources.Load("Barricades/Barricade_3", typeof(GameObject)), transform.position, Quaternion.Euler(0, 0, 0));
		Object.Destroy(gameObject, 0);
	}
	public virtual void Main()
	{
	}
}
