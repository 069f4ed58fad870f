using UnityEngine;

/// <summary>
/// Keeps the main camera distance behind its target, along the target's facing, and height above
/// it, looking at it. While camera move is on it glides there; otherwise it takes the place at once.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	public float distance = 7.5f;
	public float height = 2.5f;
	public Transform target;
	bool cameraMove;
	float damping = 3.0f;

	void LateUpdate () {
		if(target==null)
		{
			return;
		}
		Vector3 wanted=target.position-target.forward*distance+Vector3.up*height;
		if(cameraMove)
		{
			transform.position=Vector3.Lerp(transform.position,wanted,damping*Time.deltaTime);
		}
		else
		{
			transform.position=wanted;
		}
		transform.LookAt(target);
	}

	public void SetTarget(Transform newTarget)
	{
		target=newTarget;
	}

	public void SetCameraMoveTrue()
	{
		cameraMove=true;
	}

	public void SetCameraMoveFalse()
	{
		cameraMove=false;
	}
}
