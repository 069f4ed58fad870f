using UnityEngine;

public class mytimer : MonoBehaviour {

	public int levelTime;
	int temp;
	int temptime;
	int starttime;
	int restseconds;
	public GameObject TimerObject;
	bool Stoptimer=true;
	public static bool  timepause=false;
	// Use this for initialization
	void Awake()
	{
		// Whole seconds only, so the countdown shown changes once per second.
		starttime=(int) Time.time;
	}
	
	void Start () {
		temp=levelTime;
	}
	
	// Update is called once per frame
	void Update () {
	 if(Stoptimer)
	 {
		temptime= (int)Time.time - starttime;
		
		restseconds=temp-temptime;
		
		TimerObject.GetComponent<TextMesh>().text=restseconds.ToString();
		
	 }
	 // With levelTime 0 the game ends on the first frame; the message is sent once.
	 if(Stoptimer && restseconds==0)
	 {
	   GamePlayScript.isGameOver=true;
	    GameObject.FindGameObjectWithTag ("GamePlay").SendMessage("SetGameOverWithCrash",2);
		Stoptimer=false;
		
	 }
	}
}
