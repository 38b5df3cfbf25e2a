/*
 * When a collider tagged Vehicle, POLICE, KillMe, RigidbodyHeavy or Player enters the trigger,
 * waits 0.1 seconds, then spawns the spark effect at this sensor. If the sensor's third ancestor
 * is tagged Player, nitro time, side and zone decide whether it spawns. Sparks are parented to the
 * sensor unless the car has crashed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarHitSensors : MonoBehaviour {
	
	public Transform particle_hit_spark;
	/// <summary>
	/// With nitro active on the player car: 0 sparks in any zone, -1 only in zone 99, 1 only in
	/// zone 100.
	/// </summary>
	public int side = 0;//0=both
	
	private Transform particle_inst;
	
	IEnumerator OnTriggerEnter ( Collider  HIT  ){
		if( HIT.gameObject.tag == "Vehicle" || HIT.gameObject.tag == "POLICE" || HIT.gameObject.tag == "KillMe" || HIT.gameObject.tag == "RigidbodyHeavy" || HIT.gameObject.tag == "Player"){
			if (particle_hit_spark != null ) {
				yield return new WaitForSeconds(0.1f);
				if(transform.parent.parent.parent != null && transform.parent.parent.parent.tag=="Player"){
					if(_GameManager.NITRO_TIME > 0){
						if(side==0 || (side==-1 && _GameManager.currentPlayerZone==99) || (side==1 && _GameManager.currentPlayerZone==100)){
							// After a crash the spark is left unparented, so it does not move with
							// the sensor.
							if(_GameManager.CAR_CRASHED==false){
								particle_inst = (Transform) Instantiate(particle_hit_spark, transform.position, particle_hit_spark.rotation);		
								particle_inst.transform.parent = transform;
							}else{
								Instantiate(particle_hit_spark, transform.position, particle_hit_spark.rotation);
							}
						}
					}else{
						if(_GameManager.CAR_CRASHED==false){
							particle_inst = (Transform) Instantiate(particle_hit_spark, transform.position, particle_hit_spark.rotation);		
							particle_inst.transform.parent = transform;
						}else{
							Instantiate(particle_hit_spark, transform.position, particle_hit_spark.rotation);
						}
					}
				}else{
					particle_inst = (Transform) Instantiate(particle_hit_spark, transform.position, particle_hit_spark.rotation);		
					particle_inst.transform.parent = transform;
				}
			}
		}
	}
}
