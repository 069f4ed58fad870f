/*
 * Walks the bride forward on a looping animation, then hands the follow camera and physics back to
 * "taxi1", advances the Parkingstrategy.BM stage and hides the bride. SetBrideToMove starts the
 * walk, and bc points to this instance once its Start has run.
 */
using UnityEngine;
using System.Collections;

public class Bridecontroller : MonoBehaviour {
	public static Bridecontroller bc;
	GameObject MainCam;

	public GameObject parking;
	public Camera ControllerCAmera;
	public GameObject brideEnding;
	public GameObject LastPArking;



	void Start () 
	{
		bc=this;
	}

	
	void Update () 
	{
	
	}
	public void SetBrideToMove(float delay)
	{
		this.gameObject.animation.Play();
		this.animation.wrapMode=WrapMode.Loop;
		StartCoroutine(Move(delay));
	}
	public IEnumerator Move(float delay)
	{
		// Each frame moves 0.03 units forward and uses up 0.01 of delay. A delay of 2 gives about
		// 200 frames and 6 units, whatever the frame time.
		while(delay>0)
		{
			this.transform.Translate(0,0,0.03f);
			delay-=.01f;
			yield return 0;
		}
		resetTarget();
		
	}
	//Sets The target of SmoothFollw script to car instead of bride
	private void resetTarget()
	{
		GameObject.Find("Main Camera").GetComponent<SmoothFollow>().SetTarget(GameObject.Find("taxi1").transform);
		GameObject.Find("taxi1").GetComponent<Rigidbody>().isKinematic=false;
		parking.SetActive(false);
		GameObject.Find("Main Camera").GetComponent<SmoothFollow>().SetCameraMoveFalse();
		ControllerCAmera.gameObject.SetActive(true);
		// Arrive shows brideEnding and moves to Destination. Destination swaps brideEnding for
		// LastPArking and moves to parking. Any other stage changes nothing here.
		switch(Parkingstrategy.BM)
		{
		case Parkingstrategy.BrideMove.Arrive:
						brideEnding.SetActive(true);
						Parkingstrategy.BM=Parkingstrategy.BrideMove.Destination;
						break;
				case Parkingstrategy.BrideMove.Destination:
						brideEnding.SetActive(false);
						LastPArking.SetActive(true);

						Parkingstrategy.BM=Parkingstrategy.BrideMove.parking;
						break;
		}

		this.gameObject.SetActive(false);


	}
}
