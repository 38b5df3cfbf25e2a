/*
 * On wake, replaces the renderer's material with one loaded from Resources, named by CAR_NAME and
 * CAR_COLOR.
 */
using System;
using UnityEngine;

[Serializable]
public class CarTexture : MonoBehaviour
{
	public CarTexture()
	{
	}

	public virtual void Awake()
	{
		transform.renderer.material = Resources.Load("Player/Materials/PLAYER_CAR_" + _GameManager.CAR_NAME + "_" + _GameManager.CAR_COLOR) as Material;
	}

	public virtual void Main()
	{
	}
}
