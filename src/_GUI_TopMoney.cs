/*
 * Shows the game money in a top text over a background, colored by sign, and starts hidden after
 * registering with the game manager.
 */
using UnityEngine;

[System.Serializable]
public class _GUI_TopMoney : MonoBehaviour
{
	private GUIText TXT;

	private GUITexture BG;

	public virtual void Awake()
	{
		// Children named "text" and "bg" must exist.
		TXT = transform.FindChild("text").guiText;
		BG = transform.FindChild("bg").guiTexture;
		_GameManager.TopMoney = this;
		Hide();
	}

	public virtual void Show()
	{
		UpdateValue();
		TXT.gameObject.active = true;
		BG.gameObject.active = true;
	}

	public virtual void Hide()
	{
		TXT.gameObject.active = false;
		BG.gameObject.active = false;
	}

	public virtual void UpdateValue()
	{
		TXT.text = _GameManager.gameMONEY.ToString("f0");
		checkColor(_GameManager.gameMONEY);
	}

	/// <summary>
	/// Displays the given number without changing gameMONEY.
	/// </summary>
	public virtual void SetValue(int v)
	{
		TXT.text = v.ToString("f0");
		checkColor(v);
	}

	public virtual void checkColor(int n)
	{
		// Zero counts as non-negative and shows green.
		if (n < 0)
		{
			TXT.color = new Color(0.8f, 0f, 0f, 1f);
		}
		else
		{
			TXT.color = new Color(0f, 0.7f, 0f, 1f);
		}
	}

	public virtual void Main()
	{
	}
}
