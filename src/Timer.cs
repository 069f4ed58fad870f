/*
 * Stopwatch on Time.timeSinceLevelLoad: elapsed time is now minus start minus the total paused
 * time, and stays at its last value while paused. Start or reset must run before pause and resume,
 * since those set the paused totals to 0 from their initial -1. Toggle turns the elapsed time into
 * a repeating interval check against the delay from SetTimeDuration.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	   
	   	   private bool isStarted ;
	       private bool isPaused ;
	       private double start = -1;                // The time the stop watch started
		   private double startTime = -1;            // The time the stop watch started for delay counter.
		   private float timeDelay;                  // The amount of delay when checking for toggle
		   private double seconds = -1;              // The total seconds
		   private double start_paused_seconds = -1;
		   private double paused_seconds = -1; 
		   
		   public void reset( )
		    {
		        isStarted =false;
				start_paused_seconds = 0;
				paused_seconds = 0;
		        isPaused = false;
		        start = Time.timeSinceLevelLoad;
				startTime = 0;
		    }
		   
		    public void Start()
		    {
		        reset();
				startTime = 0;
		        start = Time.timeSinceLevelLoad;
		        isStarted = true;
		        isPaused = false;
		    }
		   
		    public void pause()
		    {
		        start_paused_seconds = Time.timeSinceLevelLoad;
		        isPaused = true;
		    }
		   
		    public void resume()
		    {
		        isPaused = false;
		        // Each pause and resume pair adds its length, e.g. paused at 10 and resumed at 13
		        // adds 3.
		        paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
		    }
			
			public void SetTimeDuration(float t)
			{
			timeDelay=t;
			}
			
			public void Increment(float t)
			{
			  start+=t;
			  // A start later than now would give negative elapsed time, so the watch resets
			  // instead.
			  if(start>Time.timeSinceLevelLoad)
			  {
			     reset();
			  }
			}
			
			public void Decrement(float t)
			{
			  start-=t;
			  if(start<0)
			  {
			     reset();
			  }
			}
			
		   
		    public int GetElapsedTime()
		    {
		        if (!isPaused)
		        {
		            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
		            return (int)seconds;
		        }
		        // While paused, the value computed before the pause is returned.
		        return (int)seconds;
		    }
			
			public float GetElapsedSeconds()
			{
			   if (!isPaused)
		        {
		            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
		            return (float)seconds;
		        }
		        return (float)seconds;
			}
			
			public bool Toggle()
			{
			  if (!isPaused)
		        {
		            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
					// With timeDelay 2, calls at 1.5, 2.1 and 3.9 seconds give false, true, false;
					// startTime moves to 2.1, so the next true comes at 4.1 or later.
					if((seconds-startTime)>=timeDelay)
					{
					  startTime=seconds;
					  return true;
					}
					
					else
					{
					  return false;
					}
		        }
		        return false;
			}
}
