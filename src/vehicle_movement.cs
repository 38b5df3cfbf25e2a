/*
 * Drives one traffic vehicle forward along its lane at a speed picked from its spawn x position
 * and spins its wheels. Triggers and collisions switch it to a stopped or crashed state. Stopped
 * vehicles glide to rest, and crashed ones keep spinning their wheels while airborne. Awake and
 * OnDestroy keep the game manager's vehicle count in step, and ramp hits feed counters on the game
 * center.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class vehicle_movement : MonoBehaviour
{
	private float _SPEED;
	
	private bool _CRASHED;
	private bool _STOPED;
	
	private Transform wheels_f;
	private Transform wheels_b;
	
	private Transform brakeLight;
	
	public virtual void  Awake(){
		_GameManager.VEHICLES_AVAILABLE++;
		// The prefab must have children with these exact names, or FindChild returns null and the
		// .transform access throws.
		wheels_f = transform.FindChild("rodas_frente").transform;
		wheels_b = transform.FindChild("rodas_tras").transform;
		brakeLight	= transform.FindChild("brakeLight").transform;
		brakeLight.gameObject.SetActiveRecursively(false);
		checkVelocity();
	}
	
	public virtual void FixedUpdate (){
		
		if (_GameManager.PLAYER != null) {
			
			
			if (!_CRASHED && !_STOPED) {
				wheels_b.transform.Rotate(0 ,0, 1000*_SPEED*Time.deltaTime);
				wheels_f.transform.Rotate(0 ,0, 1000*_SPEED*Time.deltaTime);
				
				// Translate works in local space, so vehicles turned to -180 by checkVelocity move
				// in the opposite world direction; the step is applied per physics tick and is not
				// scaled by deltaTime.
				if (_GameManager.ENABLE_CONTROL) transform.Translate(0, 0, _SPEED*_GameManager.GAME_VELOCITY); else transform.Translate(0, 0, _SPEED*1.6f);
			}
			
			if (_STOPED || _CRASHED) {
				if (transform.position.y > 0.5f){
					wheels_b.transform.Rotate(0 ,0, 1000*_SPEED*Time.deltaTime);
					wheels_f.transform.Rotate(0 ,0, 1000*_SPEED*Time.deltaTime);
				}
			}	
			
			if (_STOPED && !_CRASHED && _SPEED > 0.01f){		
				_SPEED 		= Mathf.Lerp(_SPEED, 0, 2*Time.deltaTime);
				transform.Translate(0, 0, _SPEED*_GameManager.GAME_VELOCITY);
			}	
		}			
	}	
	
	public virtual void  OnTriggerEnter ( Collider HIT  ){
		
		if (HIT.gameObject.tag == "KillAll" && !_GameManager.CAR_CRASHED) Destroy(gameObject);
		
		if (HIT.gameObject.tag == "Vehicle" || HIT.gameObject.tag == "SensorTras" || HIT.gameObject.tag == "SensorFrentePerto" || HIT.gameObject.tag == "StopVehicles"){
			StartCoroutine(stopVehicle());
		}
		
		// The _CRASHED guard makes each vehicle count once: as a bus when its name contains "bus",
		// otherwise as a car.
		if (HIT.gameObject.tag == "SensorRamping" && !_CRASHED){
			_CRASHED = true;
			
			if (transform.name.Contains("bus") ) _GameManager.GAMECENTER.RAMP_BUS_COUNT++;
			else _GameManager.GAMECENTER.RAMP_CARS_COUNT++;
		}
		
		
	}
	
	public virtual void  OnCollisionEnter ( Collision HIT  ){
		if (HIT.gameObject.tag == "Player" || HIT.gameObject.tag == "POLICE") {
						
			
			
			_CRASHED = true;

			if ( HIT.gameObject.tag == "Player" ){
				
				rigidbody.constraints = RigidbodyConstraints.None;
				
				if (_GameManager.ENABLE_CONTROL) {
					// Raw quaternion components are nudged here, not Euler angles, giving a small
					// tilt; zone 3 and above instead get a forward nudge and a random roll change
					// between -0.05 and 0.05.
					if (_GameManager.currentPlayerZone < 3){
						transform.position += new Vector3(0, 0, -0.8f);
						Quaternion rotacao = transform.rotation;
						rotacao.z -= 0.1f;
						transform.rotation = rotacao;
					}
					else {
						transform.position += new Vector3(0, 0, 0.1f);
						Quaternion rotacao = transform.rotation;
						rotacao.x -= 0.05f;
						transform.rotation = rotacao;
						rotacao = transform.rotation;
						rotacao.z += UnityEngine.Random.Range(0,0.1f)-0.05f;
						transform.rotation = rotacao;
					}
				}
			}
			
			if ( HIT.gameObject.tag == "POLICE" ){
				StartCoroutine(collision());
				rigidbody.constraints = RigidbodyConstraints.FreezePositionX;
			}	
			
			
			_GameManager.effectManager.car_Crash2();
		}	
		
		if (HIT.gameObject.tag == "Vehicle") {
			// When the player has already crashed, vehicle-to-vehicle hits become crashes with
			// effects; otherwise the car just stops, without the brake light that stopVehicle
			// turns on.
			if (_GameManager.CAR_CRASHED){
				transform.position += new Vector3(0, 0.2f, 0);
				rigidbody.constraints = RigidbodyConstraints.None;
				_CRASHED = true;
				
				_GameManager.effectManager.car_Skid();
				_GameManager.effectManager.car_Crash2();
			}
			else _STOPED = true;
		}
	
	}
	
	public virtual void  OnDestroy (){
		_GameManager.VEHICLES_AVAILABLE--;
	}
	
	public virtual IEnumerator  stopVehicle (){
		yield return new WaitForSeconds(UnityEngine.Random.Range(0, 1));
		
		_STOPED = true;
		brakeLight.gameObject.SetActiveRecursively(true);
	}
	
	public virtual IEnumerator  collision (){
		
		// Each frame lifts the vehicle 0.1 and pushes it back 0.5 until y passes 1; from y = 0
		// that takes about 11 frames and about 5.5 units back.
		while(true) {
			
			transform.position += new Vector3(0, 0.1f, 0);
			transform.position += new Vector3(0, 0, -0.5f);
			
			if (transform.position.y > 1){
				break;
			}
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Lanes are matched within 0.01 of x = -10, -6, -2, 2, 6 and 10, and the three negative lanes
	/// are turned to face -180. A vehicle that matches no lane keeps the default speed of 0.
	/// </summary>
	public virtual void  checkVelocity (){
		
		if(transform.position.x > -10.01f && transform.position.x < -9.99f){
			_SPEED = 0;
			
			Vector3 angulos = transform.rotation.eulerAngles;
			angulos.y = -180;
			transform.rotation = Quaternion.Euler(angulos);
		}
		
		if(transform.position.x > -6.01f && transform.position.x < -5.99f){
			_SPEED = 0.25f;
		
			Vector3 angulos = transform.rotation.eulerAngles;
			angulos.y = -180;
			transform.rotation = Quaternion.Euler(angulos);
		}
			
		if(transform.position.x > -2.01f && transform.position.x < -1.99f){
			_SPEED = 0.5f;
			
			Vector3 angulos = transform.rotation.eulerAngles;
			angulos.y = -180;
			transform.rotation = Quaternion.Euler(angulos);
		}
		
		if(transform.position.x > 1.99f && transform.position.x < 2.01f){
			_SPEED = 0.45f;
		}
		
		if(transform.position.x > 5.99f && transform.position.x < 6.01f){
			_SPEED = 0.3f;
		}
		
		if(transform.position.x > 9.99f && transform.position.x < 10.01f){
			_SPEED = 0;
		}
	}
}
