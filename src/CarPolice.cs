/*
 * Runs one AI police car that chases the player along the z axis in four lanes. Awake levels the
 * car, counts it in _GameManager.POLICE_AVAILABLE and sets it behind the player in a lane picked
 * from currentPlayerZone; OnDestroy undoes the count and removes the shadow. FixedUpdate moves the
 * car each physics step and eases _SPEED toward targets chosen from its distance to the player,
 * while Update runs down POLICE_TIME. When that timer ends the car falls back, is marked crashed
 * and is destroyed. Triggers start lane-change coroutines that checkPosition finishes, and ramp
 * triggers drive a jump through RAMPING_TIME.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarPolice : MonoBehaviour {
	
	/// <summary>
	/// Wheel transforms spun about their local z in FixedUpdate, in proportion to _SPEED.
	/// </summary>
	private Transform wheels_f;
	private Transform wheels_b;
	
	private Transform _sirenLight_Blue;
	private Transform _sirenLight_Red;
	
	private Transform _brake_light_L;
	private Transform _brake_light_R;
	
	/// <summary>
	/// Separate, unparented object created in Awake; Update moves it under the car and OnDestroy
	/// must destroy it explicitly.
	/// </summary>
	private GameObject _shadow;
	
	/// <summary>
	/// Forward distance per physics step before scaling by GAME_VELOCITY; it is eased toward
	/// targets with Mathf.Lerp rather than set outright, and Awake overwrites this initializer with
	/// 0.6.
	/// </summary>
	private float _SPEED = 0.5f;
	/// <summary>
	/// 1 while a lane change runs, 0 otherwise; the turn coroutines refuse to start at 1 and
	/// checkPosition clears it, so only one lane change runs at a time.
	/// </summary>
	private int _TURNING = 0;
	
	/// <summary>
	/// Once true the car is no longer translated, and it is destroyed after falling 10 units behind
	/// the player.
	/// </summary>
	private bool _CRASHED = false;
	
	/// <summary>
	/// Zero on the road. ramp_in makes it positive, FixedUpdate then keeps adding deltaTime to time
	/// the jump, and ramp_out sets it back to 0.
	/// </summary>
	private float RAMPING_TIME;
	/// <summary>
	/// Seconds of active chase left: counted down in Update, extended by 1.5 per ramp, forced to 0
	/// by nitro or a collision; at 0 the car stops chasing and turning.
	/// </summary>
	private float POLICE_TIME = 15f;
	
	public virtual void Awake() {
		this.wheels_f = this.transform.FindChild("car/wheels_f").transform;
		this.wheels_b = this.transform.FindChild("car/wheels_b").transform;
		
		this._sirenLight_Blue = this.transform.FindChild("car/car/_sirenLight_Blue").transform;
		this._sirenLight_Red = this.transform.FindChild("car/car/_sirenLight_Red").transform;
		
		this._brake_light_L = this.transform.FindChild("car/car/brake_light_L").transform;
		this._brake_light_R = this.transform.FindChild("car/car/brake_light_R").transform;
		
		this.animation["car_toLeft"].speed = 1;
		this.animation["car_toRight"].speed = 1;
		
		// The shadow spawns at the origin just above the ground; Update moves it under the car
		// from the first frame on.
		this._shadow = (GameObject)Instantiate((GameObject)Resources.Load("Objects/shadowCar", typeof(GameObject)), new Vector3(0, 0.02f, 0), Quaternion.Euler(0,0,0));		
		
     	// Shared count of live police cars, balanced by the decrement in OnDestroy.
     	_GameManager.POLICE_AVAILABLE+=1;
		
		
		POLICE_TIME = 15;
		RAMPING_TIME = 0;
		_SPEED = 0.6f;
		_CRASHED = false;
		
		// Height and rotation are reset so the car starts level on the road wherever it was
		// spawned.
		Vector3 _auxPos = this.transform.position;
		_auxPos.y = 0.02f;
		
		this.transform.position = _auxPos;
		
		this.transform.rotation = Quaternion.identity;
		// Every axis is frozen so physics never moves the car; motion comes only from Translate
		// and direct position writes until a ramp or crash loosens the constraints.
		this.transform.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |
												RigidbodyConstraints.FreezePositionY |
												RigidbodyConstraints.FreezePositionZ |
												RigidbodyConstraints.FreezeRotationZ |		
												RigidbodyConstraints.FreezeRotationX |
												RigidbodyConstraints.FreezeRotationY;
		
		// Placement only applies to cars spawned at or behind z 0 while a player exists; other
		// cars keep their spawn position.
		if(_GameManager.PLAYER != null) {
		
			if(this.transform.position.z <= 0) {
				// After a player crash the car goes 20 units behind the player, but only while
				// REPAIR_TIMES is below 1, otherwise it keeps its z; without a crash it goes 50
				// behind, so a player at z 300 puts it at z 250.
				if (_GameManager.CAR_CRASHED == true) {
					if (_GameManager.REPAIR_TIMES < 1){
						Vector3 _aux_pos = this.transform.position;
						_aux_pos.z = _GameManager.PLAYER.transform.position.z - 20;
						this.transform.position = _aux_pos;
					}
				}
				else {
					Vector3 _aux_pos2 = this.transform.position;
					_aux_pos2.z = _GameManager.PLAYER.transform.position.z - 50;
					this.transform.position = _aux_pos2;
				}
				
				// tem que garantir que ele venha na mesma faixa do carro que o player ;)
				Vector3 _auxPos_x = this.transform.position;
				// Default lane, kept when currentPlayerZone matches none of the values tested
				// below.
				_auxPos_x.x = -6;
				this.transform.position = _auxPos_x;
				
				// Each test can override the lane, and since the zone holds one value at most one
				// applies: zones 1 and 3 give x -2, zones 2 and 4 give 2, 99 gives 6 and 100 gives
				// -6.
				if(_GameManager.currentPlayerZone == 1) {
					Vector3 _auxPos_x_a_1 = this.transform.position;
					_auxPos_x_a_1.x = -2;
					this.transform.position = _auxPos_x_a_1;
				}
				
				if(_GameManager.currentPlayerZone == 2) {
					Vector3 _auxPos_x_a_2 = this.transform.position;
					_auxPos_x_a_2.x = 2;
					this.transform.position = _auxPos_x_a_2;
				}
				
				if(_GameManager.currentPlayerZone == 3) {
					Vector3 _auxPos_x_a_3 = this.transform.position;
					_auxPos_x_a_3.x = -2;
					this.transform.position = _auxPos_x_a_3;
				}
				
				if(_GameManager.currentPlayerZone == 4) {
					Vector3 _auxPos_x_a_4 = this.transform.position;
					_auxPos_x_a_4.x = 2;
					this.transform.position = _auxPos_x_a_4;
				}
				
				
				if(_GameManager.currentPlayerZone == 99) {
					Vector3 _auxPos_x_b_1 = this.transform.position;
					_auxPos_x_b_1.x = 6;
					this.transform.position = _auxPos_x_b_1;
				}
				
				if(_GameManager.currentPlayerZone == 100) {
					Vector3 _auxPos_x_b_2 = this.transform.position;
					_auxPos_x_b_2.x = -6;
					this.transform.position = _auxPos_x_b_2;
				}
				
				
			}
		}
		
     	
	}
	
	public virtual void OnDestroy() {
     	_GameManager.POLICE_AVAILABLE-=1;
		if(_shadow!=null) Destroy(_shadow, 0);
	}
	
	/// <summary>
	/// Awake runs before the first OnEnable, so the lights are found by then; the blinking restarts
	/// each time the object is enabled again.
	/// </summary>
	public virtual void OnEnable() {
		if( _sirenLight_Blue != null &&  _sirenLight_Red != null)
     		StartCoroutine(sirenLights());
	}
	
	
	public virtual void Update() {
		
		// x and z are copied separately so the shadow keeps its own height; only the y component
		// of the rotation quaternion is copied.
		if (_shadow!= null) {
			Vector3 _auxShadow_x = _shadow.transform.position;
			_auxShadow_x.x = this.transform.position.x;
			_shadow.transform.position = _auxShadow_x;
			
			
			Vector3 _auxShadow_z = _shadow.transform.position;
			_auxShadow_z.z = this.transform.position.z;
			_shadow.transform.position = _auxShadow_z;
			
			Quaternion _auxShadow_y = _shadow.transform.rotation;
			_auxShadow_y.y = this.transform.rotation.y;
			_shadow.transform.rotation = _auxShadow_y;
		}
		
		// The timer pauses while the player is crashed, during the tutorial, or while BRAKING_TIME
		// is positive, and any positive NITRO_TIME ends the chase at once.
		if(POLICE_TIME > 0 && !_GameManager.CAR_CRASHED) {
			if(!_GameManager.TUTORIAL && _GameManager.BRAKING_TIME <= 0) POLICE_TIME -= Time.deltaTime;
			
			if(_GameManager.NITRO_TIME > 0) {
				POLICE_TIME = 0;
			}
		}
	}
	
	public virtual void FixedUpdate() {
		// Wheels turn 1000 degrees per second per unit of speed; after a crash they spin only
		// while the car is above y 0.5.
		if (_SPEED > 0) {
			if(!_CRASHED) {
				wheels_b.transform.Rotate(0,0,1000*_SPEED*Time.deltaTime);
				wheels_f.transform.Rotate(0,0,1000*_SPEED*Time.deltaTime);
			}
			else {
				if(this.transform.position.y > 0.5f) {
					wheels_b.transform.Rotate(0,0,1000*_SPEED*Time.deltaTime);
					wheels_f.transform.Rotate(0,0,1000*_SPEED*Time.deltaTime);
				}
			}
		}
		
		if(!_CRASHED && _GameManager.ENABLE_CONTROL) {
			// Lerp with a deltaTime factor closes a fixed share of the gap each step, so the
			// volume slows as it nears 0.4; the else branch fades it toward 0 instead.
			if(this.audio.volume < 0.4f) this.audio.volume = Mathf.Lerp(this.audio.volume, 0.4f, (0.4f)*Time.deltaTime);
		}
		else {
			if(this.audio.volume > 0) this.audio.volume = Mathf.Lerp(this.audio.volume, 0, 1*Time.deltaTime);
		}
	
		if(!_GameManager.CAR_CRASHED) {
			if(!_CRASHED) {
				// The step has no deltaTime factor, so the distance covered depends on the fixed
				// step rate; it is along the car's local forward axis.
				this.transform.Translate(0,0,_SPEED*_GameManager.GAME_VELOCITY);
				
				if(POLICE_TIME > 0) {
				
					// comportamento e velocidade!
					if(RAMPING_TIME <=0) {
						if(this.transform.position.z < _GameManager.PLAYER.transform.position.z + 10) {
							// Example: with deltaTime 0.02 the factor is 0.006, so each step
							// closes 0.6% of the gap to CAR_MAX_SPEED + 0.3; above 1.3 the share
							// drops to 0.1%.
							if(_SPEED <= 1.3f) _SPEED = Mathf.Lerp(_SPEED, _GameManager.CAR_MAX_SPEED + 0.3f, (0.3f)*Time.deltaTime);
							if(_SPEED > 1.3f) _SPEED = Mathf.Lerp(_SPEED, _GameManager.CAR_MAX_SPEED + 0.3f, (0.05f)*Time.deltaTime);
							
							_brake_light_L.gameObject.SetActive(false);
							_brake_light_R.gameObject.SetActive(false);
						}
						else {
							if(this.transform.position.z > _GameManager.PLAYER.transform.position.z + 25) {
								// With fuel left it slows toward 0.45; with GASOLINE at 0 it
								// targets just under the player's current speed.
								if(_GameManager.GASOLINE > 0) _SPEED = Mathf.Lerp(_SPEED, 0.45f, (2f)*Time.deltaTime);
								else _SPEED = Mathf.Lerp(_SPEED, (_GameManager.CAR_CURRENT_SPEED)-0.1f, (2f)*Time.deltaTime);
								
								_brake_light_L.gameObject.SetActive(true);
								_brake_light_R.gameObject.SetActive(true);
							}
							else {
								if((this.transform.position.z  <=  _GameManager.PLAYER.transform.position.z +6) || this.transform.position.z >=  _GameManager.PLAYER.transform.position.z + 25) {
									_SPEED = Mathf.Lerp(_SPEED, _GameManager.CAR_CURRENT_SPEED + 0.1f, (3f)*Time.deltaTime);
									_brake_light_L.gameObject.SetActive(false);
									_brake_light_R.gameObject.SetActive(false);
								}
								else {
									// Pacing the player at CAR_CURRENT_SPEED, brake lights lit.
									_SPEED = Mathf.Lerp(_SPEED, _GameManager.CAR_CURRENT_SPEED, (3f)*Time.deltaTime);
									_brake_light_L.gameObject.SetActive(true);
									_brake_light_R.gameObject.SetActive(true);
								}
							}
						}
					}
					else {
						// For the first 0.7 s on a ramp the car speeds up toward CAR_MAX_SPEED +
						// 2; after that it sinks 4 units per second, pitches 20 degrees per second
						// and slows toward 0 until ramp_out.
						RAMPING_TIME+=Time.deltaTime;
						if(RAMPING_TIME <= 0.7f) _SPEED = Mathf.Lerp(_SPEED, _GameManager.CAR_MAX_SPEED+2, 0.5f*Time.deltaTime);
						else {
							Vector3 _auxPosition = this.transform.position;
							_auxPosition.y = this.transform.position.y - (4f * Time.deltaTime);
							this.transform.position = _auxPosition;
							
							Quaternion _auxRotatio = this.transform.rotation;
							Vector3 _auxRotatioX = _auxRotatio.eulerAngles;
							_auxRotatioX.x = this.transform.rotation.eulerAngles.x + (20f * Time.deltaTime);
							_auxRotatio.eulerAngles = _auxRotatioX;
							this.transform.rotation = _auxRotatio;

							_SPEED = Mathf.Lerp(_SPEED, 0, 0.6f*Time.deltaTime);
						}
					}
					
				}
				else {
					// Chase over: beyond 15 ahead it slows toward 0.45, between 2 and 15 ahead
					// toward the player's speed minus 0.2, and closer it coasts toward 0 so the
					// player overtakes it.
					if(this.transform.position.z >  _GameManager.PLAYER.transform.position.z + 15) _SPEED = Mathf.Lerp(_SPEED, 0.45f, 3f*Time.deltaTime);
					else {
						if(this.transform.position.z >  _GameManager.PLAYER.transform.position.z + 2) _SPEED = Mathf.Lerp(_SPEED, (_GameManager.CAR_CURRENT_SPEED - 0.2f), 3f*Time.deltaTime);
						else _SPEED = Mathf.Lerp(_SPEED, 0, (0.05f)*Time.deltaTime);
					}
					
					_brake_light_L.gameObject.SetActive(true);
					_brake_light_R.gameObject.SetActive(true);
					
					
					// Ten units behind the player the car is marked crashed, and the branch below
					// then destroys it after 2 seconds.
					if(this.transform.position.z < _GameManager.PLAYER.transform.position.z - 10) _CRASHED = true;
				}
			}
			else {
				if(this.transform.position.z < _GameManager.PLAYER.transform.position.z - 10) Destroy(this.gameObject, 2);
			}
		}
		else {
			if(!_CRASHED) {
				// While the player is crashed, the car keeps 0.5 until it is more than 4 units
				// ahead of the player, then eases to a stop there.
				this.transform.Translate(0,0,_SPEED*_GameManager.GAME_VELOCITY);
				if(_SPEED >= 0) {
					if(this.transform.position.z - 4 < _GameManager.PLAYER.transform.position.z) _SPEED = Mathf.Lerp(_SPEED, 0.5f, 5f*Time.deltaTime);
					else _SPEED = Mathf.Lerp(_SPEED, 0, 5f*Time.deltaTime);
				}
			}
		}
	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine so it can wait between sounds.
	/// After the chase any contact crashes the car; during it only Player, Vehicle and POLICE tags
	/// do, and each ends the chase and hands the car to physics.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter(Collision HIT) {
		if(POLICE_TIME <= 0) {
			_CRASHED = true;
			this.transform.rigidbody.constraints = RigidbodyConstraints.None;		
		}
		else {
			if (HIT.gameObject.tag == "Player" || HIT.gameObject.tag == "Vehicle") {
				this.transform.rigidbody.constraints = RigidbodyConstraints.None;
				_CRASHED = true;
				POLICE_TIME = 0;
			}
			
			if (HIT.gameObject.tag == "POLICE") {
				// The 1000-point STRIKE bonus needs this car not yet crashed and control enabled.
				if(!_CRASHED && _GameManager.ENABLE_CONTROL == true) _GameManager.ExtraPoints.show("STRIKE", "STRIKE",1000);
				
				this.transform.rigidbody.constraints = RigidbodyConstraints.None;
				POLICE_TIME = 0;
				_CRASHED = true;
				
				
				// The car is nudged back 0.8 and the raw quaternion z is lowered to tilt it before
				// the skid and crash sounds.
				Vector3 _auxPosition = this.transform.position;
				_auxPosition.z = this.transform.position.z - 0.8f;
				this.transform.position = _auxPosition;
				
				Quaternion _auxRotatio = this.transform.rotation;
				_auxRotatio.z = this.transform.rotation.z - 0.1f;
				this.transform.rotation = _auxRotatio;
				
				_GameManager.effectManager.car_Skid();
				yield return new WaitForSeconds(0.1f);
				
				_GameManager.effectManager.car_Crash2();
				_GameManager.effectManager.car_Crash3();
			}
		}
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider HIT) {

		// Caps speed at 1.3, makes RAMPING_TIME positive so FixedUpdate takes the ramp branch,
		// adds 1.5 s of chase, and frees height and pitch while yaw and roll stay frozen.
		if (HIT.gameObject.tag == "ramp_in") {
			if(_SPEED > 1.3f) _SPEED = 1.3f;
			RAMPING_TIME+=Time.deltaTime;
			POLICE_TIME += 1.5f;
			// não pode rotacionar em Y, pois ficar mto estranho!
			this.transform.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |
													RigidbodyConstraints.FreezePositionZ |
													RigidbodyConstraints.FreezeRotationZ |		
													RigidbodyConstraints.FreezeRotationY;
		}
		// Counts only if a ramp was entered. The sparks are parented so they move with the car,
		// and after 0.1 s a car that has not crashed is frozen, levelled on all axes and set back
		// to y 0.02, as in Awake.
		if (HIT.gameObject.tag == "ramp_out" && RAMPING_TIME > 0) {
			RAMPING_TIME = 0;
			_GameManager.effectManager.car_Crash2();
			GameObject ramp_particles = (GameObject)Instantiate((GameObject)Resources.Load("Particles/particle_hit_spark", typeof(GameObject)), this.transform.position, Quaternion.Euler(10,0,0));
			ramp_particles.transform.parent = this.transform;
			
			yield return new WaitForSeconds(0.1f);
			
			if(!_CRASHED) {
				this.transform.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |
														RigidbodyConstraints.FreezePositionY |
														RigidbodyConstraints.FreezePositionZ |
														RigidbodyConstraints.FreezeRotationZ |		
														RigidbodyConstraints.FreezeRotationX |
														RigidbodyConstraints.FreezeRotationY;
														
				Quaternion _auxRotatio = this.transform.rotation;
				Vector3 _auxXRotatio = _auxRotatio.eulerAngles;
				_auxXRotatio.x = 0;
				_auxRotatio.eulerAngles = _auxXRotatio;
				this.transform.rotation = _auxRotatio;
				
				Quaternion _auxRotatioY = this.transform.rotation;
				Vector3 _auxYRotatio = _auxRotatioY.eulerAngles;
				_auxYRotatio.y = 0;
				_auxRotatioY.eulerAngles = _auxYRotatio;
				this.transform.rotation = _auxRotatioY;				
				
				Quaternion _auxRotatioZ = this.transform.rotation;
				Vector3 _auxZRotatio = _auxRotatioZ.eulerAngles;
				_auxZRotatio.z = 0;
				_auxRotatioZ.eulerAngles = _auxZRotatio;
				this.transform.rotation = _auxRotatioZ;
				
				
				Vector3 _auxValue_pos = this.transform.position;
				_auxValue_pos.y = 0.02f;
				this.transform.position = _auxValue_pos;
				
				
			}
			
			
			
		}
		
		// Lane centres are -6, -2, 2 and 6 with half-width 0.5. Outer lanes always turn inward,
		// except that with the player in the adjacent zone the car turns only when more than 3
		// units away in z. Inner lanes follow the zone tests or pick at random:
		// Random.Range(1,100) gives 1..99, so 49 of 99 values turn right.
		if(HIT != null && (HIT.gameObject.tag == "SensorFrente" || HIT.gameObject.tag == "SensorTras" || HIT.gameObject.tag == "Player")) {
			if(POLICE_TIME > 0) {
				// faixa 1, vai tentar ir na faixa 1 e 2
				if(this.transform.position.x > -6.5f && this.transform.position.x < -5.5f) {
					if(_GameManager.currentPlayerZone == 2) {
						if(this.transform.position.z > _GameManager.PLAYER.transform.position.z + 3 || this.transform.position.z < _GameManager.PLAYER.transform.position.z - 3) StartCoroutine(turnToRight());
					} else StartCoroutine(turnToRight());
				}
			
				// faixa 2, vai tentar ir na faixa 1 e 2
				if(this.transform.position.x > -2.5f && this.transform.position.x < -1.5f) {
					
					if(_GameManager.currentPlayerZone == 1) StartCoroutine(turnToRight());
					else if(_GameManager.currentPlayerZone == 3) StartCoroutine(turnToLeft());
					else if(Random.Range(1,100)<50) StartCoroutine(turnToRight());
					else StartCoroutine(turnToLeft());
				}
				
				// faixa 3, vai tentar ir na faixa 3 e 4
				if(this.transform.position.x > 1.5f && this.transform.position.x < 2.5f) {
					
					if(_GameManager.currentPlayerZone == 2) StartCoroutine(turnToRight());
					else if(_GameManager.currentPlayerZone == 4) StartCoroutine(turnToLeft());
					else if(Random.Range(1,100)<50) StartCoroutine(turnToRight());
					else StartCoroutine(turnToLeft());
				}
				
				// faixa 4, vai tentar ir na faixa 3 e 4
				if(this.transform.position.x > 5.5f && this.transform.position.x < 6.5f) {
					if(_GameManager.currentPlayerZone == 3) {
						if(this.transform.position.z > _GameManager.PLAYER.transform.position.z + 3 || this.transform.position.z < _GameManager.PLAYER.transform.position.z - 3) StartCoroutine(turnToLeft());
					} else StartCoroutine(turnToLeft());
				}
			}
		}
	}

	/// <summary>
	/// Only cars past z 50 turn. The scan covers this car too, but its own x offset of 0 fails the
	/// 3..5 test, and the first blocker found ends the scan.
	/// </summary>
	public virtual IEnumerator turnToLeft() {
	
		if(this.transform.position.z>50) {
			
			
			bool _TURN = true;
			
			// faz a busca
			for(var i=0; i < GameObject.FindGameObjectsWithTag("POLICE").Length; i++) {
				// A police car 3 to 5 units to the left, within 5 along the road, blocks the turn,
				// except for a roll of 40..60, about 21 in 99.
				if(GameObject.FindGameObjectsWithTag("POLICE")[i].transform.position.x < this.transform.position.x -3 &&
				   GameObject.FindGameObjectsWithTag("POLICE")[i].transform.position.x > this.transform.position.x -5){			
					
					  
					if((GameObject.FindGameObjectsWithTag("POLICE")[i].transform.position.z < this.transform.position.z +5)	&&
					 	(GameObject.FindGameObjectsWithTag("POLICE")[i].transform.position.z > this.transform.position.z -5)){
							
							int _aux = Random.Range(1, 100);
							if(_aux < 40 || _aux > 60)	_TURN = false;				
							break;
					}
				}
			}
			
			// The turn also needs an active chase, no turn already running and speed above 0.6.
			if(POLICE_TIME > 0 && _TURN && _TURNING==0 && _SPEED > 0.6f) {
				
				_TURNING = 1;
				
				this.animation.Play("car_toLeft");
				// Example: from x -2 the target is -6 and the Lerp aims at -6.5; with deltaTime
				// 0.02 the first frame moves 6% of 4.5, about 0.27. Aiming past the target lets
				// the loop end instead of approaching forever.
				float _new_x = this.transform.position.x - 4;
					
				while(this.transform.position.x > _new_x) {
					Vector3 _auxPosition_x = this.transform.position;
					_auxPosition_x.x = Mathf.Lerp(this.transform.position.x, _new_x - 0.5f, (3)*Time.deltaTime);
					this.transform.position = _auxPosition_x;
					
					yield return null;
				}
				checkPosition();
			}
		}
	}
	
	/// <summary>
	/// Mirror of turnToLeft: blockers are 3 to 5 units to the right, and the car slides 4 units
	/// toward +x, aiming 0.5 beyond the target.
	/// </summary>
	public virtual IEnumerator turnToRight() {
		
		if(this.transform.position.z>50) {
			
			bool _TURN = true;
			
			// faz a busca
			for(var i=0; i < GameObject.FindGameObjectsWithTag("POLICE").Length; i++) {
				if(GameObject.FindGameObjectsWithTag("POLICE")[i].transform.position.x > this.transform.position.x +3 &&
				   GameObject.FindGameObjectsWithTag("POLICE")[i].transform.position.x < this.transform.position.x +5){			
					
					  
					if((GameObject.FindGameObjectsWithTag("POLICE")[i].transform.position.z < this.transform.position.z +5)	&&
					 	(GameObject.FindGameObjectsWithTag("POLICE")[i].transform.position.z > this.transform.position.z -5)){
							
							int _aux = Random.Range(1, 100);
							if(_aux < 40 || _aux > 60)	_TURN = false;				
							break;
					}
				}
			}
			
			
			if(POLICE_TIME > 0 && _TURN && _TURNING==0 && _SPEED > 0.6f) {
				_TURNING = 1;
				
				this.animation.Play("car_toRight");
				float _new_x = this.transform.position.x + 4;
				
				while(this.transform.position.x < _new_x) {
					Vector3 _auxPosition_x = this.transform.position;
					_auxPosition_x.x = Mathf.Lerp(this.transform.position.x, _new_x + 0.5f, (3)*Time.deltaTime);
					this.transform.position = _auxPosition_x;
					yield return null;
				}
				
				checkPosition();
			}
		}
	}
	
	/// <summary>
	/// Snaps x to a lane centre when it lies within 0.5 of it and otherwise leaves it; clearing
	/// _TURNING then lets the next turn start.
	/// </summary>
	public virtual void checkPosition() {
		if(this.transform.position.x > -6.5f && this.transform.position.x < -5.5f) {
			Vector3 _auxPos_x = this.transform.position;
			_auxPos_x.x = -6;
			this.transform.position = _auxPos_x;
		}
		if(this.transform.position.x > -2.5f && this.transform.position.x < -1.5f) {
			Vector3 _auxPos_x_a_1 = this.transform.position;
			_auxPos_x_a_1.x = -2;
			this.transform.position = _auxPos_x_a_1;
		}
		if(this.transform.position.x > 1.5f && this.transform.position.x < 2.5f) {
			Vector3 _auxPos_x_a_2 = this.transform.position;
			_auxPos_x_a_2.x = 2;
			this.transform.position = _auxPos_x_a_2;
		}
		if(this.transform.position.x > 5.5f && this.transform.position.x < 6.5f) {
			Vector3 _auxPos_x_a_3 = this.transform.position;
			_auxPos_x_a_3.x = 6;
			this.transform.position = _auxPos_x_a_3;
		}
		
		_TURNING = 0;
	}
	
	
	/// <summary>
	/// Blue and red alternate every 0.28 s, a 0.56 s cycle; the loop runs until the object is
	/// deactivated or destroyed.
	/// </summary>
	public virtual IEnumerator sirenLights() {
		while(true) {
			_sirenLight_Blue.gameObject.SetActive(true);
			_sirenLight_Red.gameObject.SetActive(false);
			
			yield return new WaitForSeconds(0.28f);
			
			_sirenLight_Blue.gameObject.SetActive(false);
			_sirenLight_Red.gameObject.SetActive(true);
			
			yield return new WaitForSeconds(0.28f);
		}
	}
	
}
