using UnityEngine;

/// <summary>
/// The level script, on the car tagged "GamePlay": starts the car once the scene has started and
/// ends the level on the first SetGameOverWithCrash message.
/// </summary>
public class GamePlayScript : MonoBehaviour {
	public static bool isGameOver;
	public int money=1000;
	public int fine=50;
	bool levelStarted;
	bool levelEnded;

	void Awake () {
		isGameOver=false;
	}

	void Update () {
		// Every Start of the scene has run by the first Update, so the car has found its pedals.
		if(!levelStarted)
		{
			levelStarted=true;
			GetComponent<CarController>().isGameStarted(true);
		}
	}

	/// <summary>
	/// 1 is parked at the last pad, 2 time up, 3 a crash. Only the first reason counts: mytimer
	/// sets isGameOver itself before it sends, so the level keeps its own flag.
	/// </summary>
	void SetGameOverWithCrash(int reason)
	{
		if(levelEnded)
		{
			return;
		}
		levelEnded=true;
		isGameOver=true;
		GetComponent<CarController>().stopAllSounds();
		string[] outcomes={"level complete","time up","crashed"};
		Debug.Log("GamePlay: "+outcomes[reason-1]+", reason "+reason);
	}

	public void DetectionMoney()
	{
		money-=fine;
	}
}
