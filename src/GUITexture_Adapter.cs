using Boo.Lang.Runtime;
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
				// Every pixelInset field is scaled by GUI_SCALE, e.g. width 100 at scale 0.5
				// becomes 50.
				Rect pixelInset = guiTexture.pixelInset;
				pixelInset.x = guiTexture.pixelInset.x * _GameManager.GUI_SCALE;
				guiTexture.pixelInset = pixelInset;
				Rect pixelInset2 = guiTexture.pixelInset;
				pixelInset2.y = guiTexture.pixelInset.y * _GameManager.GUI_SCALE;
				guiTexture.pixelInset = pixelInset2;
				Rect pixelInset3 = guiTexture.pixelInset;
				pixelInset3.width = guiTexture.pixelInset.width * _GameManager.GUI_SCALE;
				guiTexture.pixelInset = pixelInset3;
				Rect pixelInset4 = guiTexture.pixelInset;
				pixelInset4.height = guiTexture.pixelInset.height * _GameManager.GUI_SCALE;
				guiTexture.pixelInset = pixelInset4;
			}
		}
	}

	public virtual void Main()
	{
	}
}
