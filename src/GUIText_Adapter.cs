/*
 * On wake, sets the attached GUIText to the PT_BR or EN_US string according to the language
 * setting, and scales its font size and pixel offset by GUI_SCALE.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIText_Adapter : MonoBehaviour
{
	public string PT_BR;

	public string EN_US;

	public GUIText_Adapter()
	{
	}

	public virtual void Awake()
	{
		if (guiText != null)
		{
			// Text is replaced only when both strings are non-empty; language 0 selects PT_BR.
			if (EN_US != string.Empty && PT_BR != string.Empty)
			{
				if (_GameManager.language == 0)
				{
					guiText.text = PT_BR;
				}
				else
				{
					guiText.text = EN_US;
				}
			}
			if (_GameManager.GUI_SCALE != 1f)
			{
				// The cast truncates, so 15 × 1.5 gives 22.
				guiText.fontSize = (int)(guiText.fontSize * _GameManager.GUI_SCALE);
				Vector2 pixelOffset = guiText.pixelOffset;
				pixelOffset.x *= _GameManager.GUI_SCALE;
				pixelOffset.y *= _GameManager.GUI_SCALE;
				guiText.pixelOffset = pixelOffset;
			}
		}
	}

	public virtual void Main()
	{
	}
}
