/*
 * Bends the world by easing a shared static Offset toward a randomly chosen target and writing it
 * to the "_QOffset" vector of each assigned material. Start launches both coroutines: manageCurve
 * picks targets, and Curve eases and uploads the offset every frame until the car crashes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class _CurveManager : MonoBehaviour
{
	//*************************************************
	//**************		            VARS		    **
	//*************************************************
	//>	EDITOR PROPERTIES	
	public Material[] Mats;
	
	//>	PRIVATE PROPERTIES		    
	
	public static Vector2 Offset;
	
	private Vector2 _newOffset;
	private float _dump;
	
	public _CurveManager()
	{
		_dump = 0.1f;
	}
	
	public virtual void Awake()
	{
		_GameManager.curveManager = this;
	}
	
	public virtual void Start ()
	{
		_CurveManager.Offset.x  = 0;
		_CurveManager.Offset.y  = -2;
		
		_newOffset.x = -5;
		_newOffset.y = -2;
				
		StartCoroutine("manageCurve");
		StartCoroutine("Curve");
	}

	public virtual void Reset ()
	{
		_CurveManager.Offset.x  = 0;
		_CurveManager.Offset.y  = -2;
		
		_newOffset.x = 0;
		_newOffset.y = -2;
	}
	
	public virtual void OnDisable ()
	{
		_CurveManager.Offset.x  = 0;
		_CurveManager.Offset.y  = 0;
		
		foreach(Material mat in Mats){if(mat!=null)mat.SetVector("_QOffset", Offset);}	
	}
		
	public virtual IEnumerator manageCurve ()
	{
		while(true)
		{
			// Integer Random.Range excludes its upper bound, so the extra delay is 1 to 9 and each
			// pause lasts 11 to 19 seconds.
			yield return new WaitForSeconds(10+Random.Range(1,10));
			var random = Random.Range(1,100);		
			// Rolls run from 1 to 99: 11–50 bends left, 56–80 bends right, and any other roll
			// keeps the current target.
			if(random>10 && random<=50)
			{
				_newOffset.x = -5;
				_newOffset.y = -2;
			}
			
			if(random>55 && random<=80)
			{
				_newOffset.x = 5;
				_newOffset.y = -2;
			}
		}		
	}
	
	public virtual IEnumerator Curve ()
	{
		while(true)
		{
			if(!_GameManager.CAR_CRASHED)
			{
				if(_GameManager.NITRO_TIME<=0)
				{
					// At 60 fps the factor is 0.1 × 0.0167 ≈ 0.0017 per frame, a slow drift; the
					// nitro branch uses a factor of 2 and straightens far faster.
					Offset.x = Mathf.Lerp(Offset.x, _newOffset.x, _dump*Time.deltaTime);				
					Offset.y = Mathf.Lerp(Offset.y, _newOffset.y, _dump*Time.deltaTime);
				}
				else
				{	
					Offset.x = Mathf.Lerp(Offset.x, 0, 2*Time.deltaTime);				
					Offset.y = Mathf.Lerp(Offset.y, -2, 2*Time.deltaTime);				
				}
							
				foreach(Material mat in Mats){if(mat!=null)mat.SetVector("_QOffset", Offset);}				
			}
			else
			{
				break;
			}
			
			yield return null;
		}
	}
}
