/*
 * Drives the player car in an endless lane runner through shared static state on _GameManager,
 * which both reads and writes speed, lane, fuel, nitro, braking and crash flags. Awake and Start
 * wire up child parts, then FixedUpdate integrates speed, forward motion, braking, fuel exhaustion
 * and ramp flight every physics step. Update keeps the car above ground, makes the shadow follow
 * it, and turns touch swipes and keys into the turn, brake and nitro coroutines. Collision and
 * trigger handlers turn hits into crashes, bounces, pickups and ramp state. Crash leads to
 * GameOver, which either runs Reset for a repair or shows the game-over window.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarController : MonoBehaviour
{
	// MOBILE CONTROL
	private Touch currentTouch;
	/// <summary>
	/// Screen-pixel positions of the current touch at its Began and latest Moved phases, shared by
	/// all simultaneous touches.
	/// </summary>
	private float touch_began_x;
	private float touch_moved_x;
	private float touch_began_y;
	private float touch_moved_y;
	/// <summary>
	/// Gesture latch: 0 means no touch, 1 means a finger is down with no gesture fired yet, and 2
	/// or more means a gesture already fired, so further movement is ignored until the touch ends.
	/// </summary>
	private int touching;
	//===============

	private Transform wheels_f;
	private Transform wheels_b;
	private Transform _NITRO_L;
	private Transform _NITRO_R;
	private Transform _BRAKELIGHT_L;
	private Transform _BRAKELIGHT_R;

	/// <summary>
	/// Separate scene object, not a child of the car, so Update moves it and OnDestroy removes it.
	/// </summary>
	private GameObject _shadow;
	/// <summary>
	/// 0 while on the ground; any positive value means ramp flight and counts the seconds spent in
	/// it, which switches FixedUpdate to its air branch.
	/// </summary>
	private float RAMPING_TIME;
	/// <summary>
	/// Lerp rate per second for lane changes: each frame closes about 12 × deltaTime of the
	/// remaining gap to the turn target.
	/// </summary>
	private float _turn_dump = 12;

	//=================== SYSTEM ====================
	public virtual void  Awake()
	{
		// PLAYER is registered before STARTING runs at the end of Awake, and every child path
		// below must exist in the car hierarchy.
		_GameManager.PLAYER = transform;
		wheels_f = transform.FindChild("car/wheels_F").transform;
		wheels_b = transform.FindChild("car/wheels_B").transform;
		_NITRO_L = transform.FindChild("car/car/_nitro_L").transform;
		_NITRO_R = transform.FindChild("car/car/_nitro_R").transform;
		_BRAKELIGHT_L = transform.FindChild("car/car/_brakeLight_L").transform;
		_BRAKELIGHT_R = transform.FindChild("car/car/_brakeLight_R").transform;
		// The shadow spawns at y 0.02, and Update only copies the car's x and z onto it, so it
		// stays just above the road.
		_shadow = (GameObject) Instantiate(Resources.Load("Objects/shadowCar", typeof(GameObject)), new Vector3(0, 0.02f, 0), Quaternion.Euler(0, 0, 0));
		animation["car_toLeft"].speed = 4;
		animation["car_toRight"].speed = 4;
		// Runs last so the manager sees a fully wired player.
		_GameManager.STARTING();
	}
	
	public virtual void  OnDestroy()
	{
		// The shadow is not parented to the car, so it would outlive it without this call.
		if (_shadow != null) Destroy(_shadow, 0);
	}
	
	public virtual IEnumerator Start()
	{
		RAMPING_TIME = 0;
		correctVolumePitch();
		_NITRO_L.gameObject.SetActive(false);
		_NITRO_R.gameObject.SetActive(false);
		// Control stays off for this half second, so input is ignored and the engine volume is not
		// raised until the fade-in starts.
		yield return new WaitForSeconds(0.50f);
		StartCoroutine_Auto(_GameManager.fadeManager.FadeIn());
		// UnBrake also zeroes BRAKING_TIME and starts the engine audio before control is handed to
		// the player.
		UnBrake();
		_GameManager.ENABLE_CONTROL = true;
	}
	
	public virtual void  FixedUpdate()
	{
		// Each physics step records distance as whole z units, spins the wheels, updates the
		// engine sound and translates the car forward by CAR_CURRENT_SPEED × GAME_VELOCITY per
		// step (not scaled by time). It then runs either the ground logic or the ramp-flight
		// logic.
		_GameManager.currentLevelDistance = (int) transform.position.z;

		// WHEELS SPEEDUP
		if (_GameManager.CAR_CURRENT_SPEED > 0)
		{
			if (!_GameManager.CAR_CRASHED)
			{
				// Degrees per step scale with speed: at speed 1.3 and a 0.02 s step the wheels
				// turn 800 × 1.3 × 0.02 = 20.8 degrees.
				wheels_b.transform.Rotate(800 * _GameManager.CAR_CURRENT_SPEED * Time.deltaTime, 0, 0);
				wheels_f.transform.Rotate(800 * _GameManager.CAR_CURRENT_SPEED * Time.deltaTime, 0, 0);
			}
			else
			{
				// After a crash, the wheels keep spinning only while the body is tumbling above
				// 0.5 units.
				if (transform.position.y > 0.5f)
				{
					wheels_b.transform.Rotate(800 * _GameManager.CAR_CURRENT_SPEED * Time.deltaTime, 0, 0);
					wheels_f.transform.Rotate(800 * _GameManager.CAR_CURRENT_SPEED * Time.deltaTime, 0, 0);
				}
			}
		}
		
		// AUDIO VOLUME/PITCH CORRECT
		correctVolumePitch();

		// SPEED//
		if (!_GameManager.CAR_CRASHED)
			transform.Translate(0, 0, _GameManager.CAR_CURRENT_SPEED * _GameManager.GAME_VELOCITY);

		// AIR-CONTROL //
		if (RAMPING_TIME <= 0)
		{
			// BRAKING //
			if (_GameManager.BRAKING_TIME > 0)
			{
				// BRAKING_TIME works as a held-brake timer: Brake makes it positive, it grows here
				// every step, and UnBrake zeroes it.
				_GameManager.BRAKING_TIME += Time.deltaTime;
				// After 1.5 s of braking with no police available, a police car spawns and the
				// timer drops back to 0.001, so it stays "braking" and counts up again.
				if (_GameManager.BRAKING_TIME >= 1.50f && _GameManager.POLICE_AVAILABLE <= 0)
				{
					_GameManager.BRAKING_TIME = 0.001f;
					generatePOLICE();
				}
				// The 4-second game over is skipped only when POLICE_AVAILABLE is negative.
				// GameOver's ENABLE_CONTROL guard makes the repeated start on each later step do
				// nothing.
				if (_GameManager.POLICE_AVAILABLE < 0)
				{
				}
				else
				{
					if (_GameManager.BRAKING_TIME >= 4)
						StartCoroutine_Auto(GameOver());
				}
				// Braking eases speed toward a lane-dependent floor at rate 5 × deltaTime: 0.44 in
				// zone 3, 0.29 in zone 4, 0.09 otherwise. For example, 1.2 toward 0.44 with a 0.02
				// s step becomes 1.2 − 0.76 × 0.1 = 1.124.
				if (_GameManager.GASOLINE > 0)
				{
					_BRAKELIGHT_L.gameObject.SetActive(true);
					_BRAKELIGHT_R.gameObject.SetActive(true);

					if (!_GameManager.CAR_CRASHED)
					{
						if (_GameManager.currentPlayerZone == 3)
						{
							_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, 0.44f, 5 * Time.deltaTime);
						}
						else
						{
							if (_GameManager.currentPlayerZone == 4)
							{
								_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, 0.29f, 5 * Time.deltaTime);
							}
							else
							{
								_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, 0.09f, 5 * Time.deltaTime);
							}
						}
					}
				}
			}
			else
			{
				if (_GameManager.GASOLINE > 0)
				{
					// Normal driving, with fuel and no brake held.
					_BRAKELIGHT_L.gameObject.SetActiveRecursively(false);
					_BRAKELIGHT_R.gameObject.SetActiveRecursively(false);

					// NORMAL SPEED //
					if (!_GameManager.CAR_CRASHED)
					{
						if (_GameManager.NITRO_TIME > 0)
						{
							// Nitro acceleration slows in bands as speed rises (rate 1, then 0.5
							// above 1.8, then 0.1 above 2). The checks run one after another on
							// the updated value, so a step that crosses 1.8 also applies the next
							// band's lerp.
							if (_GameManager.CAR_CURRENT_SPEED <= 1.8f)
								_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, _GameManager.CAR_MAX_SPEED + _GameManager.NITRO_POWER, Time.deltaTime);
							if (_GameManager.CAR_CURRENT_SPEED > 1.8f && _GameManager.CAR_CURRENT_SPEED <= 2)
								_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, _GameManager.CAR_MAX_SPEED + _GameManager.NITRO_POWER, 0.5f * Time.deltaTime);
							if (_GameManager.CAR_CURRENT_SPEED > 2)
								_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, _GameManager.CAR_MAX_SPEED + _GameManager.NITRO_POWER, 0.1f * Time.deltaTime);

							_NITRO_L.gameObject.SetActive(true);
							_NITRO_R.gameObject.SetActive(true);
						}
						else
						{
							// The active flame object marks the cool-down after nitro ends. Speed
							// eases back toward 1.3, and the flames switch off at 1.31 or below,
							// which also ends the nitro immunity used in OnCollisionEnter.
							if (_NITRO_L.gameObject.active)
							{
								_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, 1.3f, Time.deltaTime);
								if (_GameManager.CAR_CURRENT_SPEED <= 1.31f)
								{
									_NITRO_L.gameObject.SetActive(false);
									_NITRO_R.gameObject.SetActive(false);
								}
							}
							else
							{
								// Plain acceleration toward CAR_MAX_SPEED gets gentler in bands.
								// Above 1.4 this branch leaves speed unchanged.
								if (_GameManager.CAR_CURRENT_SPEED <= 1.2f)
									_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, _GameManager.CAR_MAX_SPEED, 0.5f * Time.deltaTime);
								if (_GameManager.CAR_CURRENT_SPEED > 1.2f && _GameManager.CAR_CURRENT_SPEED <= 1.3f)
									_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, _GameManager.CAR_MAX_SPEED, 0.2f * Time.deltaTime);
								if (_GameManager.CAR_CURRENT_SPEED > 1.3f && _GameManager.CAR_CURRENT_SPEED <= 1.4f)
									_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, _GameManager.CAR_MAX_SPEED, 0.05f * Time.deltaTime);
							}
						}
					}
				}
				else
				{
					// With no fuel, any running nitro is cancelled and the car coasts to a stop.
					if (_GameManager.NITRO_TIME > 0)
					{
						_GameManager.NITRO_TIME = 0;
						_NITRO_L.gameObject.SetActive(false);
						_NITRO_R.gameObject.SetActive(false);
					}

					// STOP //
					if (_GameManager.CAR_CURRENT_SPEED >= 0)
					{
						// Negative speed, such as the −0.5 set by HitCAR, skips this decay.
						if (!_GameManager.CAR_CRASHED)
							_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, 0, 0.3f * Time.deltaTime);
						else
							_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, 0, 5 * Time.deltaTime);
					}

					// POLICE //
					if (_GameManager.CAR_CURRENT_SPEED < 0.5f)
					{
						// Runs every step while speed is under 0.5 and POLICE_AVAILABLE is at most
						// 1.
						if (_GameManager.POLICE_AVAILABLE <= 1)
						{
							generatePOLICE();
						}
					}

					// GAME OVER //
					if (_GameManager.CAR_CURRENT_SPEED <= 0.1f)
					{
						// The ENABLE_CONTROL check makes the out-of-fuel stop fire once. This path
						// shows the window directly rather than through GameOver, so it offers no
						// repair.
						if (_GameManager.ENABLE_CONTROL)
						{
							_GameManager.ENABLE_CONTROL = false;

							if (_GameManager.TUTORIAL)
							{
								StartCoroutine_Auto(Reset());
							}
							else
							{
								_GameManager.GUI_Window_GameOver.SetActiveRecursively(true);
							}
						}
					}
				}
			}

			// DEBUG//
			_DebugPrint.var1("");
		}
		else // IF RAMPING
		{
			// RAMPING TIME //
			RAMPING_TIME += Time.deltaTime;

			// RAMP FLIGHT CORRECT//
			if (transform.position.y > 9)
			{
				// Soft ceiling: above 9 units the height eases back toward 9 rather than being
				// clamped.
				transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, 9, 2 * Time.deltaTime), transform.position.z);
			}

			// Euler x is reported in 0–360, so this pair of checks limits pitch to 5 degrees
			// nose-down, and the next pair limits it to 10 degrees nose-up (350).
			if (transform.rotation.eulerAngles.x > 5)
				if (transform.rotation.eulerAngles.x < 180)
					transform.rotation = Quaternion.Euler(5, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);

			if (transform.rotation.eulerAngles.x > 180)
				if (transform.rotation.eulerAngles.x < 350)
					transform.rotation = Quaternion.Euler(350, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);

			// Ramp flight has a boost phase and then a descent phase. With nitro, the first 0.5 s
			// pushes toward CAR_MAX_SPEED + 4, after which the car sinks 3 units/s.
			if (_GameManager.NITRO_TIME > 0)
			{
				if (RAMPING_TIME <= 0.5f)
				{
					_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, _GameManager.CAR_MAX_SPEED + 4, 0.5f * Time.deltaTime);
					// DEBUG//
					_DebugPrint.var1("");
				}
				else
				{
					transform.position = new Vector3(transform.position.x, transform.position.y - 3 * Time.deltaTime, transform.position.z);
					// This tilt is a fixed 0.3 degrees per physics step, not scaled by time.
					transform.Rotate(0.30f, 0, 0);

					// FALL SLOWLY
					_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, 0, 0.6f * Time.deltaTime);
				}
			}
			else
			{
				// RAMP POWER SPEED //
				if (RAMPING_TIME <= 0.6f)
				{
					// Without nitro, the boost lasts 0.6 s toward CAR_MAX_SPEED + 2, and the
					// descent is 2 units/s.
					_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, _GameManager.CAR_MAX_SPEED + 2, 0.5f * Time.deltaTime);
				}
				else
				{
					transform.position = new Vector3(transform.position.x, transform.position.y - 2 * Time.deltaTime, transform.position.z);
					transform.Rotate(0.30f, 0, 0);

					// FALL SLOWLY
					_GameManager.CAR_CURRENT_SPEED = Mathf.Lerp(_GameManager.CAR_CURRENT_SPEED, 0, 0.6f * Time.deltaTime);
				}
			}
		} // END//
	}

	public virtual void  Update()
	{
		// NOT UNDER THE GROUND
		if (transform.position.y < -0.1)
		{
			// Ground floor: a car that sinks below −0.1 is lifted to 0.1 and its pitch is cleared.
			// RAMPING_TIME is not reset here.
			transform.position = new Vector3(transform.position.x, 0.1f, transform.position.z);
			transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
		}

		// SHADOW CONTROL//
		if (_shadow != null)
		{
			// The shadow copies the car's x and z but keeps its own height.
			_shadow.transform.position = new Vector3(transform.position.x, _shadow.transform.position.y, _shadow.transform.position.z);

			_shadow.transform.position = new Vector3(_shadow.transform.position.x, _shadow.transform.position.y, transform.position.z);

			// Roll between 90 and 270 degrees means the car is upside down, and the shadow then
			// gets roll 0; otherwise it gets roll 180.
			if (transform.rotation.eulerAngles.z > 90)
			{
				if (transform.rotation.eulerAngles.z < 270)
					_shadow.transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
				else
					_shadow.transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 180);
			}
			else
			{
				_shadow.transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 180);
			}
		}
		
		// MOBILE CONTROL
		if (_GameManager.ENABLE_CONTROL)
		{

			// Touch gestures are read only on Android and iPhone; the key and button checks below
			// run on every platform.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				for(int i = 0; i < Input.touchCount; i++)
				{
					currentTouch = Input.touches[i];
					
					if (currentTouch.phase == TouchPhase.Began)
					{
						touch_began_x = currentTouch.position.x;
						touch_began_y = currentTouch.position.y;
						// Every new touch re-arms the gesture latch.
						touching = 1;
					}
					
					if (currentTouch.phase == TouchPhase.Moved)
					{
						touch_moved_x = currentTouch.position.x;
						touch_moved_y = currentTouch.position.y;
						
						// Thresholds are 60 px sideways for turns and 100 px vertically for brake
						// (down) and nitro (up). All four checks use the same Moved event, so a
						// diagonal swipe past two thresholds fires both actions before the latch
						// blocks further ones.
						if (touching == 1) // JUST TOUCHING
						{
							// TURN RIGHT, IF NOT ALREADY TURNING 2X
							if (touch_began_x + 60 < touch_moved_x)
							{
								StartCoroutine_Auto(turnToRight());
								touching += 1;
							}
							// TURN LEFT, IF NOT ALREADY TURNING 2X
							if (touch_began_x - 60 > touch_moved_x)
							{
								StartCoroutine_Auto(turnToLeft());
								touching += 1;
							}
							// BRAKES, IF NOT ALREADY BRAKING
							if (touch_began_y - 100 > touch_moved_y)
							{
								StartCoroutine_Auto(Brake());
								touching += 1;
							}
							// USE NITRO, IF NOT ALREADY USING
							if (touch_began_y + 100 < touch_moved_y)
							{
								Nitro(false);
								touching += 1;
							}
						}
					}
					
					// STOP TOUCHING
					if (currentTouch.phase == TouchPhase.Ended)
					{
						// Lifting a finger both re-arms gestures and releases a held brake.
						touching = 0;
						if (_GameManager.BRAKING_TIME > 0)
							UnBrake();
					}
				}
			}
			
			// PC INPUT CONTROL //
			if (Input.GetButtonDown("Joy1 DPad Left"))
				StartCoroutine_Auto(turnToLeft());
			if (Input.GetButtonDown("Joy1 DPad Right"))
				StartCoroutine_Auto(turnToRight());
			// GetKey starts Brake on every frame the key is held. Only the first start acts,
			// because Brake sets BRAKING_TIME above zero before its first yield.
			if (Input.GetKey("down") || Input.GetButtonDown("Joy1 O"))
				StartCoroutine_Auto(Brake());
			if (Input.GetKeyUp("down") || Input.GetButtonUp("Joy1 O"))
				UnBrake();
			// Nitro(false) only fires when NITRO_TIME is below 1.
			if (Input.GetKeyDown("up") || Input.GetButtonDown("Joy1 U"))
				Nitro(false);
		}
	}
	
	//=================== COLLISION EVENTS ===================
	public virtual void  OnCollisionEnter(Collision HIT)
	{
		//=============================================================================
		//=== VEHICLES ===//
		if (HIT.gameObject.tag == "Vehicle")
		{
			// SKILLFUL_COUNT is set to the whole-number z position at the moment of impact.
			_GameManager.carCamera.shakeHit();
			_GameManager.GAMECENTER.SKILLFUL_COUNT = (int) transform.position.z;

			if (RAMPING_TIME <= 0)
			{
				// Nitro immunity holds while either NITRO_TIME is positive or the flames are still
				// on during cool-down.
				if (!_NITRO_L.gameObject.active && _GameManager.NITRO_TIME <= 0)
				{
					// In zones 0–2 any vehicle hit crashes. While a turn is in progress the zone
					// holds 99 or 100, so a mid-turn hit takes the zone-3-and-up rules.
					if (_GameManager.currentPlayerZone < 3)
					{
						// Removing all constraints lets physics tumble the car for the crash.
						rigidbody.constraints = RigidbodyConstraints.None;
						Crash();
					}
					else
					{
						// In zone 3 and up, a braking car bounces off (HitCAR). A car faster than
						// 1 crashes. A slower car bounces only if no police are available, and
						// crashes otherwise.
						if (_GameManager.BRAKING_TIME > 0)
						{
							HitCAR();
						}
						else
						{
							if (_GameManager.CAR_CURRENT_SPEED > 1)
							{
								rigidbody.constraints = RigidbodyConstraints.None;
								Crash();
							}
							else
							{
								if (_GameManager.POLICE_AVAILABLE <= 0)
								{
									HitCAR();
								}
								else
								{
									rigidbody.constraints = RigidbodyConstraints.None;
									Crash();
								}
							}
						}
					}
				}
				else
				{
					// Under nitro, a hit scores 50 points instead of damaging the car.
					_GameManager.ExtraPoints.show("VEÍCULO ATINGIDO", "VEHICLE HIT", 50);
					_GameManager.GAMECENTER.HIT_CARS_COUNT++;
				}
			}
			else // RESET RAMP //
			{
				// While in ramp flight, hitting a vehicle lands the car instead of crashing it.
				resetRamping();
			} // END//
		}
		
		//=== HIT POLICE ===//
		if (HIT.gameObject.tag == "POLICE")
		{
			_GameManager.carCamera.shakeHit();
			_GameManager.GAMECENTER.SKILLFUL_COUNT = (int) transform.position.z;
	
			// Police can be rammed only while the flames are on. NITRO_TIME alone is not checked
			// here.
			if (!_NITRO_L.gameObject.active)
			{
				rigidbody.constraints = RigidbodyConstraints.None;
				Crash();
			}
			else
			{
				_GameManager.effectManager.car_Crash2();
				_GameManager.ExtraPoints.show("POLÍCIA ATINGIDA", "COP DOWN", 500);
				_GameManager.GAMECENTER.HIT_COPS_COUNT++;
			}
		}
		// KillMe objects crash the car even under nitro or in flight.
		if (HIT.gameObject.tag == "KillMe")
		{
			_GameManager.carCamera.shakeHit();
			rigidbody.constraints = RigidbodyConstraints.None;
			Crash();
		}
		
		//=============================================================================
		//=== RIGIDLOBODY LIGHT ==========//
		if (HIT.gameObject.tag == "RigidbodyLight")
		{
			_GameManager.carCamera.shakeHitLight();
			
			// Light props are pushed up 0.4 and forward 0.4 on contact, so they clear the car;
			// heavy props below are pushed 0.5.
			HIT.transform.position = new Vector3(HIT.transform.position.x, HIT.transform.position.y + 0.4f, HIT.transform.position.z);
			HIT.transform.position = new Vector3(HIT.transform.position.x, HIT.transform.position.y, HIT.transform.position.z + 0.4f);
			
			_GameManager.effectManager.car_Hit();
			if (RAMPING_TIME > 0)
				resetRamping();
		} // END//
		
		//=============================================================================
		//=== RIGIDLOBODY HEAVY ==========//
		if (HIT.gameObject.tag == "RigidbodyHeavy")
		{
			_GameManager.carCamera.shakeHitLight();
			_GameManager.effectManager.car_Crash2();
			
			HIT.transform.position = new Vector3(HIT.transform.position.x, HIT.transform.position.y + 0.5f, HIT.transform.position.z);
			HIT.transform.position = new Vector3(HIT.transform.position.x, HIT.transform.position.y, HIT.transform.position.z + 0.5f);
			
			if (RAMPING_TIME > 0)
				resetRamping();
		} // END//
	}

	//=================== TRIGGER EVENTS ===================
	public virtual IEnumerator OnTriggerEnter(Collider HIT)
	{
		// This handler is a coroutine so ramp_out can wait before levelling the car. All pickups
		// are ignored while control is disabled.
		if (_GameManager.ENABLE_CONTROL)
		{
		
			if (HIT.gameObject.tag == "ramp_in")
			{
				// Starting at one deltaTime makes RAMPING_TIME positive, which switches
				// FixedUpdate to its air branch on the next step.
				RAMPING_TIME = 0;
				_GameManager.carCamera.shakeHitVeryLight();
				RAMPING_TIME += Time.deltaTime;
				// During flight only vertical position and pitch are left free.
				rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			}
			
			if (HIT.gameObject.tag == "ramp_on")
			{
				_GameManager.ExtraPoints.show("RAMPANDO", "JUMPING", 50);
				rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			}

			// ramp_out counts only after more than 0.5 s of flight.
			if (RAMPING_TIME > 0.5f)
			{
				if (HIT.gameObject.tag == "ramp_out")
				{
					RAMPING_TIME = 0;
					_GameManager.carCamera.shakeHitLight();
					_GameManager.effectManager.car_Crash2();
					
					// The spark effect is parented to the car so it travels with it.
					GameObject obj = (GameObject) Instantiate(Resources.Load("Particles/particle_hit_spark", typeof(GameObject)), transform.position, Quaternion.Euler(10, 0, 0));
					obj.transform.parent = transform;
					
					// After this wait the car is levelled and pinned to y 0.1 only if it has not
					// crashed. The trigger object is destroyed either way.
					yield return new WaitForSeconds(0.1f);
					
					if (!_GameManager.CAR_CRASHED)
					{
						rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
						transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, 0, transform.rotation.eulerAngles.z);
						transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0);
						transform.position = new Vector3(transform.position.x, 0.1f, transform.position.z);
					}
					Destroy(HIT.gameObject, 0);
				}
			}
			
			//=== CACHE ===//
			if (HIT != null)
			{
				// Each pickup is destroyed when collected, so it cannot be collected twice.
				if (HIT.gameObject.tag == "money")
				{
					_GameManager.addCash(1);
					_GameManager.effectManager.getPoint(HIT.gameObject.transform.position);
					Destroy(HIT.gameObject, 0);
				}
			}
			
			//=== MONEYPACK ===//
			if (HIT != null)
			{
				if (HIT.gameObject.tag == "moneyPack")
				{
					_GameManager.ExtraPoints.show("PACOTE DINHEIRO", "MONEY PACK", 50);
					_GameManager.addCash(50);
					_GameManager.effectManager.powerUp_MoneyPack();
					Destroy(HIT.gameObject, 0);
				}
			}
			//=== 2X ===//
			if (HIT != null)
			{
				if (HIT.gameObject.tag == "powerup_2x")
				{
					_GameManager.ExtraPoints.show("MULTIPLICADOR", "MULTIPLIER", 100);
					_GameManager.effectManager.powerUp_2x();
					Destroy(HIT.gameObject, 0);
					if (_GameManager.GUI_TimerPanels != null)
						_GameManager.GUI_TimerPanels.x2_TIME();
				}
			}
			//=== NITRO ===//
			if (HIT != null)
			{
				if (HIT.gameObject.tag == "powerup_Nitro")
				{
					_GameManager.ExtraPoints.show("NITRO", "NITROUS", 100);
					Destroy(HIT.gameObject, 0);
			
					// A charge is added and then Nitro(true) spends it at once, even while nitro
					// is running. If the car is in ramp flight, Nitro does nothing and the charge
					// stays banked.
					_GameManager.NITRO_TIMES++;
					Nitro(true);
				}
			}
			//=== MAGNET ===//
			if (HIT != null)
			{
				if (HIT.gameObject.tag == "powerup_Magnet")
				{
					_GameManager.ExtraPoints.show("IMÃ", "MAGNET", 100);
					_GameManager.effectManager.powerUp_Magnet();
					Destroy(HIT.gameObject, 0);
					if (_GameManager.GUI_TimerPanels != null)
						_GameManager.GUI_TimerPanels.Magnet_TIME();
				}
			}
			//=== GASOLINE ===//
			if (HIT != null)
			{
				if (HIT.gameObject.tag == "powerup_Gasoline")
				{
					_GameManager.ExtraPoints.show("GASOLINA", "GASOLINE", 100);
					_GameManager.effectManager.powerUp_Gasoline();
					Destroy(HIT.gameObject, 0);
					
					// Fuel is capped at 50: for example, 45 + 8 = 53 is cut to 50.
					_GameManager.GASOLINE += 8;
					if (_GameManager.GASOLINE > 50)
						_GameManager.GASOLINE = 50;
				}
			} // END//
		} // ENABLE CONTROL
	}
	
	
	//=================== SYSTEM METHODS ===================
	public virtual void  correctVolumePitch()	//AUDIO VOLUME/PITCH CORRECT
	{
		if (_GameManager.ENABLE_CONTROL)
		{
			// The engine volume fades in toward 0.5 while control is enabled and fades out toward
			// 0 otherwise, at about deltaTime of the gap per call.
			if (audio.volume < 0.5f)
				audio.volume = Mathf.Lerp(audio.volume, 0.50f, 1 * Time.deltaTime);
		}
		else
		{
			if (audio.volume > 0)
				audio.volume = Mathf.Lerp(audio.volume, 0, 1 * Time.deltaTime);
		}
		// Pitch tracks speed linearly: speed 1.3 gives 1.0, speed 0 gives 0.35, and the −0.5
		// bounce gives 0.1.
		audio.pitch = (_GameManager.CAR_CURRENT_SPEED + 0.7f) / 2;
	}
	
	public virtual void  resetRamping()	//RAMPING RESET
	{
		// Lands the car: it leaves flight mode, freezes the body, clears pitch, yaw and roll one
		// axis at a time, and puts the car back at road height 0.1.
		RAMPING_TIME = 0;
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, 0, transform.rotation.eulerAngles.z);
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0);
		transform.position = new Vector3(transform.position.x, 0.1f, transform.position.z);
	}
	
	public virtual IEnumerator GameOver()	// GAME OVER
	{
		// Clearing ENABLE_CONTROL first makes repeated calls, from Crash or from the 4-second
		// brake timeout, do nothing until Reset turns control back on.
		if (_GameManager.ENABLE_CONTROL)
		{
			_GameManager.ENABLE_CONTROL = false;

			//=== RECARGA GRATUITA ===
			if (_GameManager.REPAIR_TIMES > 0 || _GameManager.TUTORIAL)
			{
				// A repair is used whenever one is left, or always in the tutorial, and it waits
				// for Reset to finish.
				yield return StartCoroutine(Reset());
			}
			else
			{
				// With no repairs left, a police car spawns, an interstitial is cached and then
				// shown after 5 seconds (if that manager exists), and the game-over window opens.
				generatePOLICE();

				//==============
				// CHARTBOOST
				if (_GameManager.chartboostManager != null)
					_GameManager.chartboostManager.cacheInterstitial();
				yield return new WaitForSeconds(5);
				if (_GameManager.chartboostManager != null)
					_GameManager.chartboostManager.showInterstitial();

				//==============
				// TEXT AUTO_ANIMATOR
				_GameManager.X5_MULTIPLIER = 1;

				//==============
				// SHOW GAME OVER
				_GameManager.GUI_Window_GameOver.SetActiveRecursively(true);
			}
		}
	}
	
	public virtual IEnumerator Reset()	// TUTORIAL & REPAIR
	{
		// Repairs the car in place: it clears traffic and hazards around it, restores state, and
		// after a short pause puts the car back on the road.
		StartCoroutine(_GameManager.fadeManager.Repair_ON());

		GameObject[] cars = GameObject.FindGameObjectsWithTag("Vehicle");
		foreach (GameObject car in cars)
			Destroy(car, 0);

		GameObject[] ramps = GameObject.FindGameObjectsWithTag("Ramp");
		foreach (GameObject ramp in ramps)
			Destroy(ramp, 0);

		GameObject[] barricades = GameObject.FindGameObjectsWithTag("Barricade");
		foreach (GameObject barricade in barricades)
			Destroy(barricade, 0);

		GameObject[] police = GameObject.FindGameObjectsWithTag("POLICE");
		foreach (GameObject pol in police)
			Destroy(pol, 0);

		// Freezing the body undoes the unconstrained tumble set before Crash.
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		
		RAMPING_TIME = 0;
		_GameManager.POWERUPS_USING = 0;
		_GameManager.NITRO_TIME = 0;
		_GameManager.X2_TIME = 0;
		_GameManager.MAGNET_TIME = 0;
		_GameManager.BRAKING_TIME = 0;
		// Fuel is topped up only when low: 3 becomes 5, while 4 stays 4.
		if (_GameManager.GASOLINE < 4)
			_GameManager.GASOLINE = 5;
		
		// Clears pitch, yaw and roll one axis at a time.
		transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, 0, transform.rotation.eulerAngles.z);
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0);
		
		yield return new WaitForSeconds(0.3f);
		
		// Control returns before the final half-second wait, so the player can steer while the
		// repair fade is still on screen.
		_GameManager.CAR_CRASHED = false;
		_GameManager.ENABLE_CONTROL = true;

		// The car restarts in zone 3, whose lane centre is x = 2, at road height and speed 0.6.
		// This also clears a 99 or 100 zone left by a turn broken off by a crash.
		_GameManager.currentPlayerZone = 3;
		transform.position = new Vector3(2, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, 0.1f, transform.position.z);
		_GameManager.CAR_CURRENT_SPEED = 0.60f;
		
		yield return new WaitForSeconds(0.50f);
		audio.Play();
		StartCoroutine_Auto(_GameManager.fadeManager.Repair_OFF());
		
		if (_GameManager.TUTORIAL)
		{
		}
		else
		{
			// Only non-tutorial resets use up a repair.
			_GameManager.REPAIR_TIMES--;
			_GameManager.GAMECENTER.REPAIR_USE_COUNT++;
		}
	}
	
	public virtual void  Nitro(bool _now)
	{
		// Needs a stored charge, and either NITRO_TIME below 1 or _now forced, and the car must
		// not be in ramp flight. A call that fails any of these does nothing and keeps the charge.
		if (_GameManager.NITRO_TIMES > 0)
		{
			if (_GameManager.NITRO_TIME < 1 || _now)
			{
				if (RAMPING_TIME <= 0)
				{
					_GameManager.carCamera.shakeHitLight();
					_GameManager.effectManager.powerUp_Nitro();
					// Nitro cancels a held brake.
					if (_GameManager.BRAKING_TIME > 0)
						UnBrake();
					if (_GameManager.GUI_TimerPanels != null)
						_GameManager.GUI_TimerPanels.Nitro_TIME();

					// One charge is spent and counted for each activation.
					_GameManager.NITRO_TIMES--;
					_GameManager.GAMECENTER.NITRO_USE_COUNT++;
				}
			}
		}
	}
	
	public virtual IEnumerator Brake()
	{
		// Brake only starts if not already braking, not on nitro, fuel remains and the car is
		// grounded.
		if (_GameManager.BRAKING_TIME <= 0)
			if (_GameManager.NITRO_TIME <= 0)
				if (_GameManager.GASOLINE > 0)
					if (RAMPING_TIME <= 0)
					{
						animation.CrossFade("car_brake", 0.1f);
						_GameManager.effectManager.car_Brake();
						// Adding one frame's deltaTime makes BRAKING_TIME positive, which is the
						// flag FixedUpdate uses to apply braking and start its timer.
						_GameManager.BRAKING_TIME += Time.deltaTime;
						yield return new WaitForSeconds(0.50f);
						animation.CrossFade("car_idle", 0.1f);
					}
	}
	
	public virtual void  UnBrake()
	{
		// Returns to idle, ends braking and restarts the engine sound.
		animation.CrossFade("car_idle", 0.1f);
		_GameManager.BRAKING_TIME = 0;
		audio.Play();
	}
	
	//DEVELOPING //
	public virtual void  generatePOLICE()
	{
		// Spawns a police car at the world origin with no rotation.
		Instantiate(Resources.Load("Player/POLICE_Interceptor", typeof(GameObject)), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
	}
	
	public virtual void  Crash()	// CRASH ANIM //
	{
		// The crash pose, nitro cancel and speed change are applied only to the first crash. The
		// crash effect and GameOver start on every call.
		if (!_GameManager.CAR_CRASHED)
		{
			// The x component is changed directly on the quaternion (not in degrees). Zones 0–2
			// lurch forward 0.5 with a −0.2 nudge; zone 3 and up lurch 0.16 with a +0.16 nudge.
			if (_GameManager.currentPlayerZone < 3)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.5f);
				transform.rotation = new Quaternion(transform.rotation.x - 0.2f, transform.rotation.y, transform.rotation.z, transform.rotation.w);
			}
			else
			{
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.16f);
				transform.rotation = new Quaternion(transform.rotation.x + 0.16f, transform.rotation.y, transform.rotation.z, transform.rotation.w);
			}
			
			if (_GameManager.NITRO_TIME > 0)
			{
				_GameManager.NITRO_TIME = 0;
				_NITRO_L.gameObject.SetActive(false);
				_NITRO_R.gameObject.SetActive(false);
			}
			// The forward Translate in FixedUpdate stops once crashed. This speed still drives
			// wheel spin in the air and the engine pitch.
			_GameManager.CAR_CURRENT_SPEED = 1;
			
			_GameManager.effectManager.car_Brake();
			audio.Stop();
			
			_GameManager.CAR_CRASHED = true;
		}
		
		StartCoroutine_Auto(_GameManager.effectManager.car_Crash());
		StartCoroutine_Auto(GameOver());
	}
	
	public virtual void  HitCAR()	// HIT CAR //
	{
		// Bounce off a car without crashing: the brake is released, police are called, and the car
		// is pushed backwards at −0.5 if it has fuel.
		if (!_GameManager.CAR_CRASHED)
		{
			UnBrake();
			generatePOLICE();
			
			_GameManager.effectManager.car_Brake();
			animation.Play("car_brake");

			StartCoroutine_Auto(_GameManager.effectManager.car_Crash());
			if (_GameManager.GASOLINE > 0)
				_GameManager.CAR_CURRENT_SPEED = -0.5f;
		}
	}
	
	//=================== STEERING ANIM ===================
	public virtual IEnumerator toLeft()
	{
		// Plays the steering lean for half a second, then returns to idle unless the car crashed
		// meanwhile, so the crash pose is not overwritten.
		animation.Play("car_toLeft");
		yield return new WaitForSeconds(0.5f);
		if (!_GameManager.CAR_CRASHED)
			animation.CrossFade("car_idle", 0.1f);
	}
	
	public virtual IEnumerator toRight()
	{
		animation.Play("car_toRight");
		yield return new WaitForSeconds(0.5f);
		if (!_GameManager.CAR_CRASHED)
			animation.CrossFade("car_idle", 0.1f);
	}
	
	//=================== TURNING ===================
	// x -10 x -6 x -2 x 2 x 6 x 10
	// 0 ------ 1 ------ 2 ------ 3 ------ 4 ------ 5
	
	public virtual IEnumerator turnToLeft()
	{
		// Moves one lane left, so the zone drops by one. The outermost lane is reachable only
		// below speed 1.31.
		int _turn_once = 0;
		
		// 1 / 0
		if (_GameManager.currentPlayerZone == 1 && _turn_once == 0)
		{
			if (_GameManager.CAR_CURRENT_SPEED < 1.31f)
			{
				StartCoroutine_Auto(toLeft());
				// 99 marks a turn in progress. No zone check in either turn method matches it, so
				// a second turn cannot start until this one ends.
				_GameManager.currentPlayerZone = 99; // none position

				// Each frame, x eases toward a target 0.5 past the lane centre, so the loop
				// crosses the centre in finite time. Afterwards x is snapped exactly onto the
				// centre.
				while (transform.position.x > -10)
				{
					// CRASHED -> STOP TURING
					if (_GameManager.CAR_CRASHED)
					{
						_turn_once = 1;
						break;
					}

					// Worked step: from x = −6 with rate 12 and a 0.0167 s frame, t ≈ 0.2, so x
					// becomes −6 + (−4.5 × 0.2) = −6.9.
					transform.position = new Vector3(Mathf.Lerp(transform.position.x, -10.50f, _turn_dump * Time.deltaTime), transform.position.y, transform.position.z);
					yield return null;
				}
				// If the car crashed mid-turn, nothing is snapped, and the zone stays 99 until
				// Reset.
				if (!_GameManager.CAR_CRASHED)
				{
					transform.position = new Vector3(-10, transform.position.y, transform.position.z);
					_GameManager.currentPlayerZone = 0;
					_turn_once = 1;
				}
			}
		}
		
		// 2 / 1
		if (_GameManager.currentPlayerZone == 2 && _turn_once == 0)
		{
			StartCoroutine_Auto(toLeft());
			_GameManager.currentPlayerZone = 99; // none position

			while (transform.position.x > -6)
			{
				// CRASHED -> STOP TURING
				if (_GameManager.CAR_CRASHED)
				{
					_turn_once = 1;
					break;
				}

				transform.position = new Vector3(Mathf.Lerp(transform.position.x, -6.50f, _turn_dump * Time.deltaTime), transform.position.y, transform.position.z);
				yield return null;
			}
			if (!_GameManager.CAR_CRASHED)
			{
				transform.position = new Vector3(-6, transform.position.y, transform.position.z);
				_GameManager.currentPlayerZone = 1;
				_turn_once = 1;
			}
		}

		// 3 / 2
		if (_GameManager.currentPlayerZone == 3 && _turn_once == 0)
		{
			StartCoroutine_Auto(toLeft());
			_GameManager.currentPlayerZone = 99; // none position

			while (transform.position.x > -2)
			{
				// CRASHED -> STOP TURING
				if (_GameManager.CAR_CRASHED)
				{
					_turn_once = 1;
					break;
				}
				
				transform.position = new Vector3(Mathf.Lerp(transform.position.x, -2.50f, _turn_dump * Time.deltaTime), transform.position.y, transform.position.z);
				yield return null;
			}
			if (!_GameManager.CAR_CRASHED)
			{
				transform.position = new Vector3(-2, transform.position.y, transform.position.z);
				_GameManager.currentPlayerZone = 2;
				_turn_once = 1;
			}
		}

		// 4 / 3

		if (_GameManager.currentPlayerZone == 4 && _turn_once == 0)
		{
			StartCoroutine_Auto(toLeft());
			_GameManager.currentPlayerZone = 99; // none position

			while (transform.position.x > 2)
			{
				// CRASHED -> STOP TURING
				if (_GameManager.CAR_CRASHED)
				{
					_turn_once = 1;
					break;
				}
				
				transform.position = new Vector3(Mathf.Lerp(transform.position.x, 1.50f, _turn_dump * Time.deltaTime), transform.position.y, transform.position.z);
				yield return null;
			}
			if (!_GameManager.CAR_CRASHED)
			{
				transform.position = new Vector3(2, transform.position.y, transform.position.z);
				_GameManager.currentPlayerZone = 3;
				_turn_once = 1;
			}
		}
		
		// 5 / 4
		if (_GameManager.currentPlayerZone == 5 && _turn_once == 0)
		{
			StartCoroutine_Auto(toLeft());
			_GameManager.currentPlayerZone = 99; // none position

			while (transform.position.x > 6)
			{
				// CRASHED -> STOP TURING
				if (_GameManager.CAR_CRASHED)
				{
					_turn_once = 1;
					break;
				}
				
				transform.position = new Vector3(Mathf.Lerp(transform.position.x, 5.50f, _turn_dump * Time.deltaTime), transform.position.y, transform.position.z);
				yield return null;
			}
			if (!_GameManager.CAR_CRASHED)
			{
				transform.position = new Vector3(6, transform.position.y, transform.position.z);
				_GameManager.currentPlayerZone = 4;
				_turn_once = 1;
			}
		}
	}
	
	public virtual IEnumerator turnToRight()
	{
		// Moves one lane right, so the zone rises by one. 100 marks the turn in progress.
		// _turn_once stops the car from going on into the next lane, because each block's new zone
		// is the one tested by the block after it.
		int _turn_once = 0;
		
		// 0 / 1
		if (_GameManager.currentPlayerZone == 0 && _turn_once == 0)
		{
			StartCoroutine_Auto(toRight());
			_GameManager.currentPlayerZone = 100; // none position
			
			// Target −5.5 lies 0.5 past the −6 centre, so the loop ends once x reaches −6. x is
			// then snapped to −6.
			while (transform.position.x < -6)
			{
				// CRASHED -> STOP TURING
				if (_GameManager.CAR_CRASHED)
				{
					_turn_once = 1;
					break;
				}
				
				transform.position = new Vector3(Mathf.Lerp(transform.position.x, -5.50f, _turn_dump * Time.deltaTime), transform.position.y, transform.position.z);
				yield return null;
			}
			if (!_GameManager.CAR_CRASHED)
			{
				transform.position = new Vector3(-6, transform.position.y, transform.position.z);
				_GameManager.currentPlayerZone = 1;
				_turn_once = 1;
			}
		}
		
		// 1 / 2
		if (_GameManager.currentPlayerZone == 1 && _turn_once == 0)
		{
			StartCoroutine_Auto(toRight());
			_GameManager.currentPlayerZone = 100; // none position
			
			while (transform.position.x < -2)
			{
				// CRASHED -> STOP TURING
				if (_GameManager.CAR_CRASHED)
				{
					_turn_once = 1;
					break;
				}

				transform.position = new Vector3(Mathf.Lerp(transform.position.x, -1.50f, _turn_dump * Time.deltaTime), transform.position.y, transform.position.z);
				yield return null;
			}
			if (!_GameManager.CAR_CRASHED)
			{
				transform.position = new Vector3(-2, transform.position.y, transform.position.z);
				_GameManager.currentPlayerZone = 2;
				_turn_once = 1;
			}
		}
		
		// 2 / 3
		if (_GameManager.currentPlayerZone == 2 && _turn_once == 0)
		{
			StartCoroutine_Auto(toRight());
			_GameManager.currentPlayerZone = 100; // none position
			
			while (transform.position.x < 2)
			{
				// CRASHED -> STOP TURING
				if (_GameManager.CAR_CRASHED)
				{
					_turn_once = 1;
					break;
				}

				transform.position = new Vector3(Mathf.Lerp(transform.position.x, 2.50f, _turn_dump * Time.deltaTime), transform.position.y, transform.position.z);
				yield return null;
			}
			if (!_GameManager.CAR_CRASHED)
			{
				transform.position = new Vector3(2, transform.position.y, transform.position.z);
				_GameManager.currentPlayerZone = 3;
				_turn_once = 1;
			}
		}
		
		// 3 / 4
		if (_GameManager.currentPlayerZone == 3 && _turn_once == 0)
		{
			StartCoroutine_Auto(toRight());
			_GameManager.currentPlayerZone = 100; // none position
			
			while (transform.position.x < 6)
			{
				// CRASHED -> STOP TURING
				if (_GameManager.CAR_CRASHED)
				{
					_turn_once = 1;
					break;
				}

				transform.position = new Vector3(Mathf.Lerp(transform.position.x, 6.50f, _turn_dump * Time.deltaTime), transform.position.y, transform.position.z);
				yield return null;
			}
			if (!_GameManager.CAR_CRASHED)
			{
				transform.position = new Vector3(6, transform.position.y, transform.position.z);
				_GameManager.currentPlayerZone = 4;
				_turn_once = 1;
			}
		}
		
		// 4 / 5
		if (_GameManager.currentPlayerZone == 4 && _turn_once == 0)
		{
			// As on the left, the outermost lane is reachable only below speed 1.31.
			if (_GameManager.CAR_CURRENT_SPEED < 1.31f)
			{
				StartCoroutine_Auto(toRight());
				_GameManager.currentPlayerZone = 100; // none position
				
				while (transform.position.x < 10)
				{
					// CRASHED -> STOP TURING
					if (_GameManager.CAR_CRASHED)
					{
						_turn_once = 1;
						break;
					}

					transform.position = new Vector3(Mathf.Lerp(transform.position.x, 10.50f, _turn_dump * Time.deltaTime), transform.position.y, transform.position.z);
					yield return null;
				}
				if (!_GameManager.CAR_CRASHED)
				{
					transform.position = new Vector3(10, transform.position.y, transform.position.z);
					_GameManager.currentPlayerZone = 5;
					_turn_once = 1;
				}
			}
		}
	}
}
