/*
 * Plays the game's one-shot sound clips through this object's AudioSource and spawns the pickup
 * effect, registering itself on _GameManager in Awake so other code can reach it. Each play method
 * skips its clip when none is assigned. Car and power-up sounds are scaled by a master volume that
 * FixedUpdate halves unless the game-over window exists and is inactive. Interface and score
 * sounds play at their own volume regardless. Methods returning IEnumerator add a delay and only
 * run when started as coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class _EffectManager : MonoBehaviour
{
	//*************************************************
	//**************		            VARS		    **
	//*************************************************
	//>	PRIVATE PROPERTIES
	private float _volumeMaster;
	
	
	//>	EDITOR PROPERTIES
	public AudioClip sound_Score;
	public AudioClip sound_HighScore;
	public AudioClip sound_ButtonTouch;
	public AudioClip sound_GetPoint;
	public AudioClip sound_WindowOpen;
	public AudioClip sound_WindowClose;
	public AudioClip sound_WindowShow;
	
	//>		SOUND VOLUMES
	public float sound_Score_Volume;
	public float sound_HighScore_Volume;
	public float sound_ButtonTouch_Volume;
	public float sound_GetPoint_Volume;
	public float sound_WindowOpen_Volume;
	public float sound_WindowClose_Volume;
	public float sound_WindowShow_Volume;
	
	
	//>	CAR
	public AudioClip sound_Brake;
	public AudioClip sound_Skid;
	public AudioClip sound_Crash1;
	public AudioClip sound_Crash1b;
	public AudioClip sound_Crash2;
	public AudioClip sound_Crash3;
	public AudioClip sound_Hit;
	
	public AudioClip sound_PassBy1;
	//>		SOUND VOLUMES
	public float sound_Brake_Volume;
	public float sound_Skid_Volume;
	public float sound_Crash1_Volume;
	public float sound_Crash1b_Volume;
	public float sound_Crash2_Volume;
	public float sound_Crash3_Volume;
	public float sound_Hit_Volume;
	
	public float sound_PassBy1_Volume;
	
	
	//>	POWERUPS
	public AudioClip sound_Nitro;
	public AudioClip sound_Magnet;
	public AudioClip sound_Gasoline;
	public AudioClip sound_2x;
	public AudioClip sound_MoneyPack;
	//>		SOUND VOLUMES
	public float sound_Nitro_Volume;
	public float sound_Magnet_Volume;
	public float sound_Gasoline_Volume;
	public float sound_2x_Volume;
	public float sound_MoneyPack_Volume;
	
	//>     EFFECTS
	public Transform effectGetItem1;
	
	
	public _EffectManager()
	{
		// The per-clip volumes below are defaults; values saved on the component in the editor
		// replace them after construction.
		_volumeMaster 			= 1.0f;
		
		sound_Score_Volume 		= 0.9f;
		sound_HighScore_Volume 	= 0.5f;
		
		sound_ButtonTouch_Volume = 0.5f;
		sound_GetPoint_Volume    = 0.15f;
		sound_WindowOpen_Volume  = 0.5f;
		sound_WindowClose_Volume = 0.5f;
		sound_WindowShow_Volume  = 0.5f;
		
		sound_Brake_Volume = 0.6f;
		sound_Skid_Volume = 0.1f;
		sound_Crash1_Volume = 0.6f;
		sound_Crash1b_Volume = 0.6f;
		sound_Crash2_Volume = 0.6f;
		sound_Crash3_Volume = 0.6f;
		sound_Hit_Volume = 0.8f;
		
		sound_PassBy1_Volume = 0.4f;
		
		sound_Nitro_Volume = 1.0f;
		sound_Magnet_Volume = 1;
		sound_Gasoline_Volume = 1;
		sound_2x_Volume = 1;
		sound_MoneyPack_Volume = 1;
	}
	
	public virtual void Awake ()
	{
		_GameManager.effectManager = this;
	}
	
	/**
	 * Called after a constant frequency and use for physics
	 * 
	 * @version 1.1 30.12.2014
	 */	
	public virtual void FixedUpdate ()
	{
		// A null window also falls into the else branch, so without a game-over window assigned,
		// scaled sounds play at half volume; the skid, for example, plays at 0.1 × 0.5 = 0.05.
		if(_GameManager.GUI_Window_GameOver!=null && _GameManager.GUI_Window_GameOver.active==false){_volumeMaster = 1;}
		else{_volumeMaster = 0.5f;}
	}
	
	public virtual IEnumerator playComputeScore ()
	{		
		// Calling this without StartCoroutine only builds the iterator, so the score sound never
		// plays.
		yield return new WaitForSeconds(0.1f);
		if(sound_Score!=null){audio.PlayOneShot(sound_Score,sound_Score_Volume);}
		
	}
	
	public virtual void playHighScore ()
	{
		if(sound_HighScore!=null){audio.PlayOneShot(sound_HighScore,sound_HighScore_Volume);}		
	}
	
	public virtual void playButtonTouch ()
	{
		if(sound_ButtonTouch!=null){audio.PlayOneShot(sound_ButtonTouch,sound_ButtonTouch_Volume);}
	}
	
	public virtual void playWindowOpen ()
	{
		if(sound_WindowOpen!=null){audio.PlayOneShot(sound_WindowOpen,sound_WindowOpen_Volume);}
	}
	
	public virtual void playWindowClose ()
	{
		if(sound_WindowClose!=null){audio.PlayOneShot(sound_WindowClose,sound_WindowClose_Volume);}
	}
	
	public virtual IEnumerator playWindowShow ()
	{		
		// This sound plays 0.2 s after the coroutine starts; like playComputeScore, it needs
		// StartCoroutine.
		yield return new WaitForSeconds(0.2f);
		if(sound_WindowShow!=null){audio.PlayOneShot(sound_WindowShow,sound_WindowShow_Volume);}		
	}
    

	//>	CAR METHODS
	public virtual void car_Skid ()
	{		
		// Scaled by _volumeMaster, which FixedUpdate refreshes, so the level reflects the window
		// state at the last physics step.
		if(sound_Skid != null){audio.PlayOneShot(sound_Skid,sound_Skid_Volume*_volumeMaster);}
	}	

	public virtual void car_Brake ()
	{		
		if(sound_Brake != null){audio.PlayOneShot(sound_Brake,sound_Brake_Volume*_volumeMaster);}
	}
	
	public virtual IEnumerator car_Crash ()
	{
		// The first crash clip plays immediately and the second follows 0.2 s later; each is
		// checked separately, so a missing first clip still lets the second play.
		if(sound_Crash1 != null){audio.PlayOneShot(sound_Crash1,sound_Crash1_Volume*_volumeMaster);}
		yield return new WaitForSeconds(0.2f);		
		if(sound_Crash1b != null){audio.PlayOneShot(sound_Crash1b,sound_Crash1b_Volume*_volumeMaster);}
	}
	
	public virtual void car_Crash2 ()
	{
		if(sound_Crash2 != null){audio.PlayOneShot(sound_Crash2,sound_Crash2_Volume*_volumeMaster);}
	}

	public virtual void car_Crash3 ()
	{
		if(sound_Crash3 != null){audio.PlayOneShot(sound_Crash3,sound_Crash3_Volume*_volumeMaster);}
	}
	
	public virtual void car_Hit ()
	{
		if(sound_Hit != null){audio.PlayOneShot(sound_Hit,sound_Hit_Volume*_volumeMaster);}
	}
	
	public virtual void playPassBy1 ()
	{
		if(sound_PassBy1 != null){audio.PlayOneShot(sound_PassBy1,sound_PassBy1_Volume*_volumeMaster);}
	}
	
	//>	POWERUP METHODS
	public virtual void powerUp_Nitro ()
	{
		// Power-up sounds default to volume 1, so their loudness follows _volumeMaster alone: 1
		// normally and 0.5 otherwise.
		if(sound_Nitro != null){audio.PlayOneShot(sound_Nitro,sound_Nitro_Volume*_volumeMaster);}
	}

	public virtual void powerUp_Magnet ()
	{
		if(sound_Magnet != null){audio.PlayOneShot(sound_Magnet,sound_Magnet_Volume*_volumeMaster);}
	}
	
	public virtual void powerUp_2x ()
	{
		if(sound_2x != null){audio.PlayOneShot(sound_2x,sound_2x_Volume*_volumeMaster);}
	}

	public virtual void powerUp_Gasoline ()
	{
		if(sound_Gasoline != null){audio.PlayOneShot(sound_Gasoline,sound_Gasoline_Volume*_volumeMaster);}
	}
	
	public virtual void powerUp_MoneyPack ()
	{
		if(sound_MoneyPack != null){audio.PlayOneShot(sound_MoneyPack,sound_MoneyPack_Volume*_volumeMaster);}
	}
	
	public virtual void getPoint (Vector3 position)
	{
		if(sound_GetPoint!=null)
		{			
			audio.PlayOneShot(sound_GetPoint,sound_GetPoint_Volume*_volumeMaster);
			// The effect spawns only when the sound clip is assigned, 0.3 above and 4 ahead on z
			// of the given position, using the prefab's own rotation.
			Instantiate(effectGetItem1, new Vector3(position.x,position.y+0.3f,position.z+4), effectGetItem1.transform.rotation);
		}	
	}	
}
