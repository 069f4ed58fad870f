/*
 * Moves the object once at start so it sits ScreenDistance pixels left of the screen's right edge,
 * keeping its screen height and depth.
 */
using UnityEngine;

public class CameraMultiResolution : MonoBehaviour {

	Vector3 currentPosition;
	public Camera hcamera;
	Vector3 Newpostion;
	public int ScreenDistance;
	
	void Start () {
		currentPosition = hcamera.WorldToScreenPoint (transform.position);
		currentPosition.x = Screen.width - ScreenDistance;
		Newpostion = hcamera.ScreenToWorldPoint (currentPosition);
		transform.position = Newpostion;
	}
}
