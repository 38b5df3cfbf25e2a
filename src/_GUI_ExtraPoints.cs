/*
 * Shows a floating bonus label and adds its value to the level's extra points; Awake registers the
 * instance in _GameManager for callers.
 */
using UnityEngine;

[System.Serializable]
public class _GUI_ExtraPoints : MonoBehaviour
{
	private Transform extra_points;
	
	public virtual void Awake ()
	{
		_GameManager.ExtraPoints = this;
		extra_points = transform.FindChild("extra_points").transform;
	}
	
	public virtual void show (string _textBR, string _textEN, int _value)
	{
		// Stopping first restarts the animation if the label is already playing.
		extra_points.animation.Stop();
		if(_GameManager.language == 0) extra_points.guiText.text = _textBR+"\n+"+_value;
		else extra_points.guiText.text = _textEN+"\n+"+_value;
		extra_points.animation.Play("extra_points");
		_GameManager.currentLevelExtraPoints += _value;
	}
	public virtual void Main (){}
}
