/*
 * Drives one on-screen power-up countdown panel, which can show a nitro, x2 or magnet timer. Awake
 * files the panel into one of three shared slots by its tag and records the bar's full width. Each
 * timer coroutine either starts a new countdown or, if that power-up's shared timer is already
 * running, resets it to the maximum and refills the bar. A countdown slides the panel in and
 * shrinks the bar every frame until the shared timer is no longer positive. It then slides the
 * panel out and frees it.
 */
using System;
using UnityEngine;

[Serializable]
public class _GUI_Panel_PowerUpTimer : MonoBehaviour
{
	private GUITexture bar;

	private GUITexture icon;

	private GUIText n;

	private float _width;

	private float _step;

	public Texture2D Nitro_Icon;

	public Texture2D Nitro_Bar;

	public Texture2D x2_Icon;

	public Texture2D x2_Bar;

	public Texture2D Magnet_Icon;

	public Texture2D Magnet_Bar;

	/// <summary>
	/// Holds which power-up this panel is showing: 1 nitro, 2 x2, 3 magnet, 0 free.
	/// </summary>
	public int _AVAILABLE;

	public virtual void Awake()
	{
		// Tags not matching any of the three names leave the panel unregistered, but its child
		// references are still cached.
		if (base.tag == "Panel_PowerUpTimer_1")
		{
			_GUI_TimerPanels._PowerUpTimer1 = this;
		}
		if (base.tag == "Panel_PowerUpTimer_2")
		{
			_GUI_TimerPanels._PowerUpTimer2 = this;
		}
		if (base.tag == "Panel_PowerUpTimer_3")
		{
			_GUI_TimerPanels._PowerUpTimer3 = this;
		}
		bar = base.transform.FindChild("bar").guiTexture;
		icon = base.transform.FindChild("icon").guiTexture;
		n = base.transform.FindChild("n").guiText;
		// Full bar width scaled by the GUI scale; every countdown and refill starts the bar from
		// this value.
		_width = bar.pixelInset.width * _GameManager.GUI_SCALE;
	}

	public virtual System.Collections.IEnumerator Nitro_TIME()
	{
		icon.texture = Nitro_Icon;
		bar.texture = Nitro_Bar;
		// The number label shows a count taken from NITRO_TIMES, not the remaining time.
		n.text = _GameManager.NITRO_TIMES.ToString("0");
		// A positive timer means nitro is already running, so the else branch only extends it and
		// opens no second countdown.
		if (_GameManager.NITRO_TIME <= 0)
		{
			// Raised here and lowered only at the end of this branch, 10 seconds after the panel
			// closes.
			_GameManager.POWERUPS_USING++;
			_GameManager.NITRO_TIME = _GameManager.NITRO_TIME_MAX;
			Rect pixelInset = bar.pixelInset;
			pixelInset.width = _width;
			bar.pixelInset = pixelInset;
			// Pixels to remove per unit of time: a 200 px bar with a timer of 10 gives 20 px per
			// second.
			_step = bar.pixelInset.width / _GameManager.NITRO_TIME;
			base.animation.Play("PowerUpTimerPanel_in");
			_AVAILABLE = 1;
			// The loop itself never lowers NITRO_TIME; it only shrinks the bar and ends once the
			// shared value drops to zero or below.
			while (_GameManager.NITRO_TIME > 0)
			{
				Rect pixelInset2 = bar.pixelInset;
				pixelInset2.width = bar.pixelInset.width - _step * Time.deltaTime;
				bar.pixelInset = pixelInset2;
				// Refreshes the count near the end of the timer so the label is current before the
				// panel closes.
				if (_GameManager.NITRO_TIME < 1)
				{
					n.text = _GameManager.NITRO_TIMES.ToString("0");
				}
				yield return null;
			}
			// Clamps a possibly negative leftover back to exactly zero, so the next call takes the
			// start branch.
			_GameManager.NITRO_TIME = 0;
			base.animation.Play("PowerUpTimerPanel_out");
			// Waits for the slide-out animation before playing the close sound and marking the
			// panel free.
			yield return new WaitForSeconds(0.3f);
			_GameManager.effectManager.playWindowClose();
			_AVAILABLE = 0;
			yield return new WaitForSeconds(10f);
			_GameManager.POWERUPS_USING--;
		}
		else
		{
			_GameManager.NITRO_TIME = _GameManager.NITRO_TIME_MAX;
			Rect pixelInset3 = bar.pixelInset;
			pixelInset3.width = _width;
			bar.pixelInset = pixelInset3;
		}
	}

	public virtual System.Collections.IEnumerator x2_TIME()
	{
		icon.texture = x2_Icon;
		bar.texture = x2_Bar;
		n.text = string.Empty;
		if (_GameManager.X2_TIME <= 0)
		{
			_GameManager.POWERUPS_USING++;
			_GameManager.X2_TIME = _GameManager.X2_TIME_MAX;
			Rect pixelInset = bar.pixelInset;
			pixelInset.width = _width;
			bar.pixelInset = pixelInset;
			_step = bar.pixelInset.width / _GameManager.X2_TIME;
			base.animation.Play("PowerUpTimerPanel_in");
			_AVAILABLE = 2;
			while (_GameManager.X2_TIME > 0)
			{
				Rect pixelInset2 = bar.pixelInset;
				pixelInset2.width = bar.pixelInset.width - _step * Time.deltaTime;
				bar.pixelInset = pixelInset2;
				yield return null;
			}
			_GameManager.X2_TIME = 0;
			base.animation.Play("PowerUpTimerPanel_out");
			yield return new WaitForSeconds(0.3f);
			_GameManager.effectManager.playWindowClose();
			_AVAILABLE = 0;
			yield return new WaitForSeconds(10f);
			_GameManager.POWERUPS_USING--;
		}
		else
		{
			_GameManager.X2_TIME = _GameManager.X2_TIME_MAX;
			Rect pixelInset3 = bar.pixelInset;
			pixelInset3.width = _width;
			bar.pixelInset = pixelInset3;
		}
	}

	public virtual System.Collections.IEnumerator Magnet_TIME()
	{
		icon.texture = Magnet_Icon;
		bar.texture = Magnet_Bar;
		n.text = string.Empty;
		if (_GameManager.MAGNET_TIME <= 0)
		{
			_GameManager.POWERUPS_USING++;
			_GameManager.MAGNET_TIME = _GameManager.MAGNET_TIME_MAX;
			Rect pixelInset = bar.pixelInset;
			pixelInset.width = _width;
			bar.pixelInset = pixelInset;
			_step = bar.pixelInset.width / _GameManager.MAGNET_TIME;
			base.animation.Play("PowerUpTimerPanel_in");
			_AVAILABLE = 3;
			while (_GameManager.MAGNET_TIME > 0)
			{
				Rect pixelInset2 = bar.pixelInset;
				pixelInset2.width = bar.pixelInset.width - _step * Time.deltaTime;
				bar.pixelInset = pixelInset2;
				yield return null;
			}
			_GameManager.MAGNET_TIME = 0;
			base.animation.Play("PowerUpTimerPanel_out");
			yield return new WaitForSeconds(0.3f);
			_GameManager.effectManager.playWindowClose();
			_AVAILABLE = 0;
			yield return new WaitForSeconds(10f);
			_GameManager.POWERUPS_USING--;
		}
		else
		{
			_GameManager.MAGNET_TIME = _GameManager.MAGNET_TIME_MAX;
			Rect pixelInset3 = bar.pixelInset;
			pixelInset3.width = _width;
			bar.pixelInset = pixelInset3;
		}
	}

	public virtual void Main()
	{
	}
}
