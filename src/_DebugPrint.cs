/*
 * Shows up to four debug text lines on screen. Awake caches the GUIText of four named child
 * objects in static fields, and any code can then overwrite one line through the static var
 * methods, either as plain text or as "title: text".
 */
using System;
using UnityEngine;

[Serializable]
public class _DebugPrint : MonoBehaviour
{
	[NonSerialized]
	public static GUIText v1;

	[NonSerialized]
	public static GUIText v2;

	[NonSerialized]
	public static GUIText v3;

	[NonSerialized]
	public static GUIText v4;

	public virtual void Awake()
	{
		// All four children must exist, because a missing one makes FindChild return null and
		// reading guiText then throws. The fields are static, so the last instance to wake owns
		// the four lines.
		v1 = transform.FindChild("_GUI_VAR1").guiText;
		v2 = transform.FindChild("_GUI_VAR2").guiText;
		v3 = transform.FindChild("_GUI_VAR3").guiText;
		v4 = transform.FindChild("_GUI_VAR4").guiText;
	}

	public static void var1(string title, string txt)
	{
		// Calls made before Awake has assigned the fields are ignored.
		if (v1 != null)
		{
			v1.text = title + ": " + txt;
		}
	}

	public static void var2(string title, string txt)
	{
		if (v2 != null)
		{
			v2.text = title + ": " + txt;
		}
	}

	public static void var3(string title, string txt)
	{
		if (v3 != null)
		{
			v3.text = title + ": " + txt;
		}
	}

	public static void var4(string title, string txt)
	{
		if (v4 != null)
		{
			v4.text = title + ": " + txt;
		}
	}

	public static void var1(string txt)
	{
		if (v1 != null)
		{
			v1.text = txt;
		}
	}

	public static void var2(string txt)
	{
		if (v2 != null)
		{
			v2.text = txt;
		}
	}

	public static void var3(string txt)
	{
		if (v3 != null)
		{
			v3.text = txt;
		}
	}

	public static void var4(string txt)
	{
		if (v4 != null)
		{
			v4.text = txt;
		}
	}

	public virtual void Main()
	{
	}
}
