/*
 * Draws a button labelled with valor. Pressing it opens a number-pad touch keyboard, and from then
 * on each GUI pass copies the keyboard's text into valor, so the label shows what is typed.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchScreen_Keyboard : MonoBehaviour
{
	public string valor;

	private TouchScreenKeyboard keyboard;

	private bool once;

	public TouchScreen_Keyboard()
	{
		valor = "fps";
	}

	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(0, 10, 400, 64), valor))
		{
			keyboard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.NumberPad);
		}
		if (keyboard != null)
		{
			valor = keyboard.text;
		}
	}

	public virtual void Update()
	{
		if (keyboard != null && keyboard.done && valor == string.Empty)
		{
		}
	}

	public virtual void Main()
	{
	}
}
