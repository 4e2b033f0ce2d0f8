using UnityEngine;

public class HudLabelFps : MonoBehaviour 
{
	public float updateInterval = 0.5f;

	float accum = 0; // FPS accumulated over the interval
	int  frames = 0; // Frames drawn over the interval
	float timeleft;  // Left time for current interval

	UILabel labelFps;

	// Use this for initialization
	void Start () 
	{
		timeleft = updateInterval;		
		labelFps = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		timeleft -= Time.deltaTime;
		// Adds the frame's FPS scaled by timeScale. At the end of the interval the sum is divided
		// by the frame count, so 30 frames summing to 1800 give 60.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeleft <= 0.0)
		{
			float fps = accum/frames;
			string format = string.Format("({0}){1:F2} FPS", frames, fps );

            System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();
            long mem = thisProc.PrivateMemorySize64;
            long vuse = thisProc.VirtualMemorySize64;
            thisProc.Dispose();

            // The memory sizes are in bytes and are shown in kilobytes.
            format += string.Format("\n used:{0}k \n total:{1}k", mem / 1024, vuse / 1024);
            labelFps.text = format;

            // Below 10 shows red, below 30 shows yellow, and anything else shows green.
            if (fps < 10)
                labelFps.material.color = Color.red; 				
			else if(fps < 30)
                labelFps.material.color = Color.yellow;				
			else
                labelFps.material.color = Color.green;				
			
			// Reset so the next interval averages only its own frames.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}	

	}

}
