/*
 * Runs a police barricade car. Its siren audio fades toward 0.45 volume while game control is
 * enabled. It fades toward silence once control stops or a KillAll-tagged trigger marks the car
 * for removal one second later. Blue and red child lights flash alternately.
 */
using System;
using UnityEngine;

[Serializable]
public class CarPoliceBarricade : MonoBehaviour
{
	private Transform _sirenLight_Blue;

	private Transform _sirenLight_Red;

	private bool _killMe;

	public CarPoliceBarricade()
	{
	}

	public virtual void Awake()
	{
		// Awake looks up both lights before OnEnable checks them, so the flashing starts only when
		// both children exist.
		_sirenLight_Blue = transform.FindChild("car/_sirenLight_Blue").transform;
		_sirenLight_Red = transform.FindChild("car/_sirenLight_Red").transform;
	}

	public virtual void Update()
	{
		if (audio != null)
		{
			if (_GameManager.ENABLE_CONTROL && !_killMe)
			{
				if (audio.volume < 0.45f)
				{
					audio.volume = Mathf.Lerp(audio.volume, 0.45f, 0.5f * Time.deltaTime);
				}
			}
			else
			{
				if (audio.volume > 0)
				{
					audio.volume = Mathf.Lerp(audio.volume, 0, 0.5f * Time.deltaTime);
				}
			}
		}
	}

	public virtual void OnTriggerEnter(Collider HIT)
	{
		if (HIT.gameObject.tag == "KillAll")
		{
			_killMe = true;
			Destroy(gameObject, 1);
		}
	}

	public virtual System.Collections.IEnumerator sirenLights()
	{
		// Random.Range with integer arguments returns 0 or 1, so separate barricades start
		// flashing out of step.
		yield return new WaitForSeconds(UnityEngine.Random.Range(0, 2));
		while (true)
		{
			_sirenLight_Blue.gameObject.SetActive(true);
			_sirenLight_Red.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.28f);
			_sirenLight_Blue.gameObject.SetActive(false);
			_sirenLight_Red.gameObject.SetActive(true);
			yield return new WaitForSeconds(0.28f);
		}
	}

	public virtual void OnEnable()
	{
		if (_sirenLight_Blue != null && _sirenLight_Red != null)
		{
			StartCoroutine_Auto(sirenLights());
		}
	}

	public virtual void Main()
	{
	}
}
