/*
 * On wake, multiplies the attached GUITexture's inset position and size by GUI_SCALE. For example,
 * a 100-wide inset at scale 1.5 becomes 150 wide.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITexture_Adapter : MonoBehaviour
{
	public GUITexture_Adapter()
	{
	}

	public virtual void Awake()
	{
		if (guiTexture != null)
		{
			if (_GameManager.GUI_SCALE != 1f)
			{
				Rect pixelInset = guiTexture.pixelInset;
				pixelInset.x *= _GameManager.GUI_SCALE;
				pixelInset.y *= _GameManager.GUI_SCALE;
				pixelInset.width *= _GameManager.GUI_SCALE;
				pixelInset.height *= _GameManager.GUI_SCALE;
				guiTexture.pixelInset = pixelInset;
			}
		}
	}

	public virtual void Main()
	{
	}
}
