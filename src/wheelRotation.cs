/*
 * Spins each tyre transform by this object's WheelCollider rpm every frame, at 6 degrees per
 * second per rpm.
 */
using UnityEngine;

public class wheelRotation : MonoBehaviour {

    private float rpm;
    public Transform[] tyres;

	void Start () {
        rpm = transform.GetComponent<WheelCollider>().rpm;
	}
	
	// Update is called once per frame
	void Update () {
        rpm = transform.GetComponent<WheelCollider>().rpm;
        foreach (Transform tyre in tyres)
        {
                tyre.Rotate(rpm * 6 * Time.deltaTime, 0, 0);
        }
	}
}
