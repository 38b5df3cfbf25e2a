/*
 * Keeps the camera trailing the player each frame at offsets y_add and z_add, which Update eases
 * toward a target chosen by nitro or braking state, and adds random shake on top. The offsets and
 * shake values are static, so shakeHit and its lighter variants set state that LateUpdate reads
 * and burns down. The game manager reaches this instance through the reference Awake stores.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CarCamera : MonoBehaviour
{
	[System.NonSerialized]	public static float y_add;
	[System.NonSerialized]	public static float z_add;
	
	[System.NonSerialized]	public static float shake_decay;
	[System.NonSerialized] 	public static float shake_intensity;
		

	
	public virtual void  Awake (){
		_GameManager.carCamera = this;
	}
	
	public virtual void  Start (){
		// Start far above and behind the player, and let the per-frame lerps in Update pull the
		// camera in toward its resting offset.
		y_add = 10;
		z_add = -200;
	}

	/// <summary>
	/// Runs after movement, so the camera tracks the player's settled position: x is copied
	/// exactly, and y and z get the offsets.
	/// </summary>
	public virtual void  LateUpdate (){
		
		if (_GameManager.PLAYER != null){
			float x = _GameManager.PLAYER.position.x;
			transform.position = new Vector3(x, transform.position.y, transform.position.z);
			
			float y = _GameManager.PLAYER.position.y	+ y_add;
			transform.position = new Vector3(transform.position.x, y, transform.position.z);
			
			float z = _GameManager.PLAYER.position.z	+ z_add;
			transform.position = new Vector3(transform.position.x, transform.position.y, z);
		}
		
		
		
		if (_GameManager.NITRO_TIME > 0) transform.position = transform.position + UnityEngine.Random.insideUnitSphere * 0.015f;
		
		// Shake shrinks by shake_decay each frame until it reaches zero or below; shakeHit's 0.4
		// at 0.03 per frame lasts about 14 frames.
		if (shake_intensity > 0){
			transform.position = transform.position + UnityEngine.Random.insideUnitSphere * shake_intensity;
			shake_intensity -= shake_decay;
		}
	}
	
	/// <summary>
	/// Nitro takes priority over braking, and braking over the normal follow.
	/// </summary>
	public virtual void  Update (){
		if (_GameManager.NITRO_TIME > 0) camNitro();
		else {
			if (_GameManager.BRAKING_TIME > 0) camHitBraking(); else camHitNormal();	
		}
	}
	
	public virtual void  shakeHit (){
		shake_decay = 0.03f;
		shake_intensity = 0.4f;
	}
	
	public virtual void  shakeHitLight (){
		shake_decay = 0.02f;
		shake_intensity = 0.2f;
	}
	
	public virtual void  shakeHitVeryLight (){
		shake_decay = 0.025f;
		shake_intensity = 0.05f;
	}
	
	public virtual void  camNitro (){
		// A lerp whose rate is multiplied by deltaTime eases exponentially: at 60 fps a rate of 3
		// closes about 5% of the remaining gap each frame.
		y_add = Mathf.Lerp(y_add, 3.8f, 3*Time.deltaTime);
		z_add = Mathf.Lerp(z_add, -9, 4*Time.deltaTime);
		
		float rotacao = Mathf.Lerp(transform.rotation.eulerAngles.x, 18, 3*Time.deltaTime);
		Vector3 angulos = transform.rotation.eulerAngles;
		angulos.x = rotacao;
		transform.rotation = Quaternion.Euler(angulos);
	}
	
	public virtual void  camNormal (){
		
		y_add = Mathf.Lerp(y_add, 4.5f, 3*Time.deltaTime);
		z_add = Mathf.Lerp(z_add, -8, 4*Time.deltaTime);
		
		float rotacao = Mathf.Lerp(transform.rotation.eulerAngles.x, 20, 3*Time.deltaTime);
		Vector3 angulos = transform.rotation.eulerAngles;
		angulos.x = rotacao;
		transform.rotation = Quaternion.Euler(angulos);
	}
	
	public virtual void  camBraking (){
		
		y_add = Mathf.Lerp(y_add, 4.5f, 3*Time.deltaTime);
		z_add = Mathf.Lerp(z_add, -7.2f, 5*Time.deltaTime);
		
		float rotacao = Mathf.Lerp(transform.rotation.eulerAngles.x, 20, 3*Time.deltaTime);
		Vector3 angulos = transform.rotation.eulerAngles;
		angulos.x = rotacao;
		transform.rotation = Quaternion.Euler(angulos);
	}
	
	public virtual void  camHitNormal (){
		y_add = Mathf.Lerp(y_add, 4.8f, 2*Time.deltaTime);
		z_add = Mathf.Lerp(z_add, -9, 2.5f*Time.deltaTime);
		
		float rotacao = Mathf.Lerp(transform.rotation.eulerAngles.x, 21, 1*Time.deltaTime);
		Vector3 angulos = transform.rotation.eulerAngles;
		angulos.x = rotacao;
		transform.rotation = Quaternion.Euler(angulos);
	}
	
	public virtual void  camHitBraking (){
		
		y_add = Mathf.Lerp(y_add, 4.8f, 3*Time.deltaTime);
		z_add = Mathf.Lerp(z_add, -8.2f, 5*Time.deltaTime);
		
		float rotacao = Mathf.Lerp(transform.rotation.eulerAngles.x, 21, 3*Time.deltaTime);
		Vector3 angulos = transform.rotation.eulerAngles;
		angulos.x = rotacao;
		transform.rotation = Quaternion.Euler(angulos);
	}
}
