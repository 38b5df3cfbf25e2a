/*
 * Routes each power-up start to one of three shared timer panels and registers itself with the
 * game manager on Awake. For each power-up, the panels are checked in order 1 then 2, and the
 * first whose _AVAILABLE is 0 or that power-up's code (1 nitro, 2 x2, 3 magnet) runs the matching
 * coroutine on this component. The static panel fields must hold panels before any timer method is
 * called.
 */
using UnityEngine;

[System.Serializable]
public class _GUI_TimerPanels : MonoBehaviour
{
	[System.NonSerialized]
	public static _GUI_Panel_PowerUpTimer _PowerUpTimer1;
	[System.NonSerialized]
	public static _GUI_Panel_PowerUpTimer _PowerUpTimer2;
	[System.NonSerialized]
	public static _GUI_Panel_PowerUpTimer _PowerUpTimer3;

	public virtual void Awake()
	{
		_GameManager.GUI_TimerPanels = this;
	}

	public virtual void Nitro_TIME()
	{
		// Example: if panel 1 holds 2 and panel 2 holds 0, nitro runs on panel 2.
		if (
			(_PowerUpTimer1._AVAILABLE == 0) || 
			(_PowerUpTimer1._AVAILABLE == 1)
			)
		{
			StartCoroutine_Auto(_PowerUpTimer1.Nitro_TIME());
		}
		else if (
			(_PowerUpTimer2._AVAILABLE == 0) || 
			(_PowerUpTimer2._AVAILABLE == 1)
			)
		{
			StartCoroutine_Auto(_PowerUpTimer2.Nitro_TIME());
		}
		else
		{
			// Panel 3 is used without checking its state, even if it shows another power-up.
			StartCoroutine_Auto(_PowerUpTimer3.Nitro_TIME());
		}
	}

	public virtual void x2_TIME()
	{
		if (
			(_PowerUpTimer1._AVAILABLE == 0) || 
			(_PowerUpTimer1._AVAILABLE == 2)
			)
		{
			StartCoroutine_Auto(_PowerUpTimer1.x2_TIME());
		}
		else if (
			(_PowerUpTimer2._AVAILABLE == 0) || 
			(_PowerUpTimer2._AVAILABLE == 2)
			)
		{
			StartCoroutine_Auto(_PowerUpTimer2.x2_TIME());
		}
		else
		{
			StartCoroutine_Auto(_PowerUpTimer3.x2_TIME());
		}
	}

	public virtual void Magnet_TIME()
	{
		if (
			(_PowerUpTimer1._AVAILABLE == 0) || 
			(_PowerUpTimer1._AVAILABLE == 3)
			)
		{
			StartCoroutine_Auto(_PowerUpTimer1.Magnet_TIME());
		}
		else if (
			(_PowerUpTimer2._AVAILABLE == 0) || 
			(_PowerUpTimer2._AVAILABLE == 3)
			)
		{
			StartCoroutine_Auto(_PowerUpTimer2.Magnet_TIME());
		}
		else
		{
			StartCoroutine_Auto(_PowerUpTimer3.Magnet_TIME());
		}
	}

	public virtual void Main()
	{
	}
}
