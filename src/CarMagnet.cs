/*
 * Each LateUpdate, pins this object's z to the player's z plus z_add, keeping x and y.
 */
using UnityEngine;

[System.Serializable]
public class CarMagnet : MonoBehaviour {
	
	public float z_add = 0.0f;
	
	// Use this for initialization
	void Start () {
		renderer.enabled = _GameManager.showDummys;
	}
	
	void LateUpdate () {
		if(_GameManager.PLAYER != null){
			Vector3 pos = transform.position;
			pos.z = (_GameManager.PLAYER.position.z + z_add);
			transform.position = pos;
		}
	}
}
