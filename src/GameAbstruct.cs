/*
 * Returns the game object whose collider lies under a screen position seen through the given
 * camera, or null if no collider is hit.
 */
using System;
using UnityEngine;

[Serializable]
public class GameAbstruct : MonoBehaviour
{
	public  virtual GameObject GetRaycastObj(Camera c, Vector2 pos)
	{
		RaycastHit raycastHit;
		Ray ray = c.ScreenPointToRay(pos);
		return Physics.Raycast(ray, out raycastHit) ? raycastHit.collider.gameObject : null;
	}
}
