/*
 * Measures frame rate in real time and displays the latest and a smoothed value on two GUIText
 * fields. It only becomes active, and registers with _GameManager.estatistic, when both fields are
 * assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class _Estatistic : MonoBehaviour
{
	private float updateInterval;

	private double lastInterval;

	private int frames;

	private float fps;

	private float avg;

	public GUIText GUI_FPS;
	public GUIText GUI_FPS_AVG;

	private int enable;

	public _Estatistic()
	{
		// The measuring window is half a second.
		updateInterval = 0.5f;
	}

	public virtual void Awake()
	{
		if (GUI_FPS != null && GUI_FPS_AVG != null)
		{
			_GameManager.estatistic = gameObject;
			enable = 1;
		}
	}

	public virtual void Start()
	{
		if (enable == 1)
		{
			lastInterval = Time.realtimeSinceStartup;
			frames = 0;
		}
	}

	public virtual void Update()
	{
		if (enable == 1)
		{
			frames++;
			float realtimeSinceStartup = Time.realtimeSinceStartup;
			if (realtimeSinceStartup > lastInterval + updateInterval)
			{
				// For example, 31 frames over 0.52 s gives about 59.6 fps.
				fps = (float)(frames / (realtimeSinceStartup - lastInterval));
				frames = 0;
				lastInterval = realtimeSinceStartup;
				// Each window halves the weight of older ones. Because avg starts at zero, the
				// first shown average is half the first reading.
				avg = (fps + avg) / 2f;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (enable == 1)
		{
			// Text is refreshed at the fixed physics rate, not only when a window closes.
			GUI_FPS.text = "fps : " + fps.ToString("f0");
			GUI_FPS_AVG.text = "avg: " + avg.ToString("f0");
		}
	}

	public virtual void Main()
	{
	}
}
