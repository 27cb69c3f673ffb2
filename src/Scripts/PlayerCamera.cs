/*
 * Each frame, keeps the camera at height 200 directly above playerCraft's X and Z.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[AddComponentMenu("Camera-Control/Player Camera (Top Down)")]
[Serializable]
public class PlayerCamera : MonoBehaviour
{
	public Transform playerCraft;
	
	public PlayerCamera ()
	{
	}
	public virtual void Update ()
	{
		transform.position = new Vector3 (playerCraft.position.x, 200, playerCraft.position.z);
	}
}
