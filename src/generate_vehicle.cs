/*
 * Acts as a traffic spawner: when a collider tagged "Generate" enters it while the car moves
 * faster than 0.5, it rolls a chance that depends on tutorial mode, distance travelled and the
 * VEHICLES_AVAILABLE count, and may call Generate. Generate picks one prefab from Resources by a
 * weighted roll, spawns it at this object's position with no rotation, and destroys the spawner
 * each time it runs, even when nothing spawned. The marker's renderer is shown only when
 * _GameManager.showDummys is set.
 */
using UnityEngine;

[System.Serializable]
public class generate_vehicle : MonoBehaviour
{
	//*************************************************
	//**************		            VARS		    **
	//*************************************************
	//>	EDITOR PROPERTIES
	public bool _genRamp = false;

	/**
	 * Called in the first frame of this Object
	 * 
	 * @version 1.1 30.12.2014
	 */	
	public virtual void Start ()
	{
		gameObject.renderer.enabled=_GameManager.showDummys;
	}
	
	/**
	 * Called each time an Object is collided
	 * 
	 * @version 1.1 30.12.2014
	 */
	public virtual void OnTriggerEnter (Collider HIT)
	{
		var randon=0;
			
		if(_GameManager.TUTORIAL)
		{
			if(HIT.gameObject.tag=="Generate" && _GameManager.CAR_CURRENT_SPEED>0.5f)
			{
				// The roll runs from 1 to 99, so in tutorial mode only 1–9 or 91–99 spawn: 18
				// chances in 99.
				randon=Random.Range(1,100);
				
				if(randon<10 || randon>90){Generate();}
			}			
		}
		else
		{
			if(HIT.gameObject.tag=="Generate" && _GameManager.CAR_CURRENT_SPEED>0.5f)
			{				
				randon=Random.Range(1,100);
				
				// The distance bands do not overlap, so at most one line fires per trigger. For
				// example, at distance 3000 with VEHICLES_AVAILABLE at 5, a roll of 42 passes the
				// ≤50 test and spawns; with the count at 6, nothing spawns.
				if(_GameManager.currentLevelDistance<=1000 && _GameManager.VEHICLES_AVAILABLE<4 && randon<=40)			{Generate();}
				if(_GameManager.currentLevelDistance>1000 && _GameManager.currentLevelDistance<=5000 && _GameManager.VEHICLES_AVAILABLE<6 && randon<=50){Generate();}				
				if(_GameManager.currentLevelDistance>5000 && _GameManager.currentLevelDistance<=10000 && _GameManager.VEHICLES_AVAILABLE<8 && randon<=60)	{Generate();}
				if(_GameManager.currentLevelDistance>10000 && _GameManager.currentLevelDistance<=20000 && _GameManager.VEHICLES_AVAILABLE<10 && randon<=70)		{Generate();}
				// Past 20000 a roll of 1–90 calls Generate once.
				if(_GameManager.currentLevelDistance>20000 && _GameManager.VEHICLES_AVAILABLE<10 && randon<=80)	{Generate();}			
				else if(_GameManager.currentLevelDistance>20000 && _GameManager.VEHICLES_AVAILABLE<10 && randon<=90)	{Generate();}
			}
		}	
	}
	
	/**
	 * Called each time a Object is Generated
	 * 
	 * @version 1.1 30.12.2014
	 */	
	public virtual void Generate ()
	{
		if(_GameManager.GEN_VEHICLES)
		{
			// The roll runs from 1 to 199. Values 1, 36–40, 61 and 86 spawn nothing. Values 31–35,
			// 62–65, 87–90, 101–110 and 151–160 spawn a ramp only when _genRamp is set, and
			// nothing otherwise.
			var randonType = Random.Range(1,200);
							
			if(randonType>1 && randonType<=10) Instantiate(Resources.Load("Vehicles/car_sedan_GRAY", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // GRAY	
			if(randonType>10 && randonType<=25) Instantiate(Resources.Load("Vehicles/car_sedan_WHITE", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // WHITE
			if(randonType>25 && randonType<=30) Instantiate(Resources.Load("Vehicles/car_sedan_BLACK", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // BLACK
				
			if(randonType>30 && randonType<=35 && _genRamp == true) Instantiate(Resources.Load("Objects/ramp_1", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // RAMP
				
			if(randonType>40 && randonType<=44) Instantiate(Resources.Load("Vehicles/car_newkombi_WHITE", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // WHITE
			if(randonType>44 && randonType<=48) Instantiate(Resources.Load("Vehicles/car_newkombi_BLACK", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // BLACK
			if(randonType>48 && randonType<=52) Instantiate(Resources.Load("Vehicles/car_newkombi_RED", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // RED
			if(randonType>52 && randonType<=56) Instantiate(Resources.Load("Vehicles/car_newkombi_GREEN", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // GREEN
			if(randonType>56 && randonType<=60) Instantiate(Resources.Load("Vehicles/car_newkombi_BLUE", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // BLUE
			
			if(randonType>61 && randonType<=65 && _genRamp == true) Instantiate(Resources.Load("Objects/ramp_1", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // RAMP
			
				
			if(randonType>65 && randonType<=80) Instantiate(Resources.Load("Vehicles/car_sedan_TAXI", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // TAXI
			if(randonType>80 && randonType<=85) Instantiate(Resources.Load("Vehicles/car_sedan_RED", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // RED			
			
			if(randonType>86 && randonType<=90 && _genRamp == true) Instantiate(Resources.Load("Objects/ramp_1", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // RAMP
			
				
			if(randonType>90 && randonType<=100) Instantiate(Resources.Load("Vehicles/bus_school", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0));		// BUS	
					
			if(randonType>100 && randonType<=110 && _genRamp == true) Instantiate(Resources.Load("Objects/ramp_1", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // RAMP				
				
			// Police covers rolls 111–150 and 161–199, but it spawns only from a spawner whose x
			// is exactly 2 and while POLICE_AVAILABLE is at most 1; a roll of 120 at x = -2, for
			// example, spawns nothing.
			if((randonType>110 && randonType<=150) || randonType>160) if(this.transform.position.x==2 && _GameManager.POLICE_AVAILABLE <= 1)Instantiate(Resources.Load("Player/POLICE_Interceptor", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // POLICE
			
			if(randonType>150 && randonType<=160 && _genRamp == true) Instantiate(Resources.Load("Objects/ramp_1", typeof(GameObject)), transform.position, Quaternion.Euler (0,0,0)); // RAMP
		}
		
		// This runs whether or not GEN_VEHICLES is set, so each spawner is consumed by its first
		// Generate call.
		Object.Destroy(gameObject,0);
	}
}
