/*
 * Runs the pause window, which blocks game control while it is open, dims the music and shows the
 * achievements window. On enable it also snaps the player onto the nearest lane. Touches on iPhone
 * or Android, or the h and r keys, start one of two coroutines: going home or resuming. A shared
 * buttonPressed flag lets only the first of these proceed. Resume plays a three-step countdown
 * before giving control back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class _GUI_Pause : MonoBehaviour
{
	/// <summary>
	/// Set by the first accepted press and cleared on every enable and at the end of Resume, so
	/// repeated touches across frames cannot start a second action.
	/// </summary>
	private bool buttonPressed;

	private GameObject button_Home;

	private GameObject button_Resume;

	private GameObject numbers;

	public Texture _n1;

	public Texture _n2;

	public Texture _n3;

	public virtual void Awake()
	{
		button_Home = base.transform.FindChild("button_home").gameObject;
		button_Resume = base.transform.FindChild("button_resume").gameObject;
		numbers = base.transform.FindChild("numbers").gameObject;
		_GameManager.GUI_Window_Paused = base.gameObject;
		// Starts hidden; later activations trigger OnEnable.
		base.gameObject.SetActiveRecursively(false);
	}

	public virtual void OnEnable()
	{
		_GameManager.ENABLE_CONTROL = false;
		// Resets the press guard, since a resume may have left the window with buttons hidden.
		buttonPressed = false;
		button_Home.active = true;
		button_Resume.active = true;
		numbers.active = false;
		if (_GameManager.effectManager != null)
		{
			_GameManager.effectManager.playWindowOpen();
		}
		_GameManager.musicManager.SetVolume(0.5f);
		_GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
		checkPlayerZone();
	}

	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			// Touches are read only while both buttons are showing, so none are accepted during
			// the resume countdown.
			if (button_Home != null && button_Home.active && button_Resume != null && button_Resume.active)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.touches[i];
					if (button_Home.guiTexture.HitTest(touch.position))
					{
						StartCoroutine_Auto(toHome());
					}
					if (button_Resume.guiTexture.HitTest(touch.position))
					{
						StartCoroutine_Auto(Resume());
					}
				}
			}
		}
		if (Input.GetKeyDown("h"))
		{
			StartCoroutine_Auto(toHome());
		}
		if (Input.GetKeyDown("r"))
		{
			StartCoroutine_Auto(Resume());
		}
	}

	public virtual System.Collections.IEnumerator toHome()
	{
		// The interstitial is cached on every call, even when the press guard then rejects it.
		if (_GameManager.chartboostManager != null)
		{
			_GameManager.chartboostManager.cacheInterstitial();
		}
		if (!buttonPressed)
		{
			buttonPressed = true;
			// Restores normal time so the scaled waits below last their real length.
			Time.timeScale = 1f;
			_GameManager.effectManager.playButtonTouch();
			button_Home.animation.Play("button_click");
			yield return new WaitForSeconds(0.5f);
			StartCoroutine_Auto(_GameManager.musicManager.FadeOut());
			StartCoroutine_Auto(_GameManager.fadeManager.FadeOut());
			yield return new WaitForSeconds(1f);
			_GameManager.GUI_Window_Achievements.SetActiveRecursively(false);
			// Hides the achievements window before loading the home scene.
			Application.LoadLevel("_home");
		}
	}

	public virtual System.Collections.IEnumerator Resume()
	{
		if (!buttonPressed)
		{
			buttonPressed = true;
			_GameManager.effectManager.playWindowClose();
			// Nearly freezes time; since WaitForSeconds uses scaled time, each 0.01 s wait below
			// lasts about 0.01 / 0.01 = 1 real second, giving a 3, 2, 1 countdown.
			Time.timeScale = 0.01f;
			_GameManager.GUI_Window_Achievements.SetActiveRecursively(false);
			button_Home.active = false;
			button_Resume.active = false;
			numbers.active = true;
			numbers.guiTexture.texture = _n3;
			yield return new WaitForSeconds(0.01f);
			numbers.guiTexture.texture = _n2;
			yield return new WaitForSeconds(0.01f);
			numbers.guiTexture.texture = _n1;
			yield return new WaitForSeconds(0.01f);
			// Control is handed back only after the countdown, followed by the force-pause call
			// with argument 1.
			_GameManager.ENABLE_CONTROL = true;
			_GameManager.forcePause(1);
			buttonPressed = false;
			_GameManager.musicManager.SetVolume(1f);
		}
	}

	/// <summary>
	/// Snaps the player's x onto the centre of one of six 4-unit lanes between -12 and 12 and
	/// records the lane index 0 to 5. For example, x = -5.3 lies in (-8, -4), so it becomes -6 and
	/// lane 1 is recorded. Values exactly on a boundary, such as -8, or outside the range are left
	/// unchanged, and so is the recorded lane. Each lane centre lies outside every later range, so
	/// a snapped position never matches a second check.
	/// </summary>
	public virtual void checkPlayerZone()
	{
		Vector3 position;
		if (_GameManager.PLAYER.transform.position.x > -12f && _GameManager.PLAYER.transform.position.x < -8f)
		{
			position = _GameManager.PLAYER.transform.position;
			position.x = -10f;
			_GameManager.PLAYER.transform.position = position;
			_GameManager.currentPlayerZone = 0;
		}
		if (_GameManager.PLAYER.transform.position.x > -8f && _GameManager.PLAYER.transform.position.x < -4f)
		{
			position = _GameManager.PLAYER.transform.position;
			position.x = -6f;
			_GameManager.PLAYER.transform.position = position;
			_GameManager.currentPlayerZone = 1;
		}
		if (_GameManager.PLAYER.transform.position.x > -4f && _GameManager.PLAYER.transform.position.x < 0f)
		{
			position = _GameManager.PLAYER.transform.position;
			position.x = -2f;
			_GameManager.PLAYER.transform.position = position;
			_GameManager.currentPlayerZone = 2;
		}
		if (_GameManager.PLAYER.transform.position.x > 0f && _GameManager.PLAYER.transform.position.x < 4f)
		{
			position = _GameManager.PLAYER.transform.position;
			position.x = 2f;
			_GameManager.PLAYER.transform.position = position;
			_GameManager.currentPlayerZone = 3;
		}
		if (_GameManager.PLAYER.transform.position.x > 4f && _GameManager.PLAYER.transform.position.x < 8f)
		{
			position = _GameManager.PLAYER.transform.position;
			position.x = 6f;
			_GameManager.PLAYER.transform.position = position;
			_GameManager.currentPlayerZone = 4;
		}
		if (_GameManager.PLAYER.transform.position.x > 8f && _GameManager.PLAYER.transform.position.x < 12f)
		{
			position = _GameManager.PLAYER.transform.position;
			position.x = 10f;
			_GameManager.PLAYER.transform.position = position;
			_GameManager.currentPlayerZone = 5;
		}
	}

	public virtual void Main()
	{
	}
}
