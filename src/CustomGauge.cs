using UnityEngine;

public class CustomGauge : MonoBehaviour 
{
	int initScale = 630;

	// Use this for initialization
	void Start () 
	{
	}

	public void SetValue( float data )
	{
		Vector3 currtScale =  new Vector3( this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z ); 
		// Only x is scaled. For example, data 1.0 gives 630 and data 0.5 gives 315.
		currtScale.x = initScale * data;
		this.transform.localScale = currtScale;		
	}
	public void SetValue( int data )
	{
		// The integer form is a percentage, so 50 becomes 0.5.
		SetValue( data / 100.0f );
	}
	
	

	// Update is called once per frame
	void Update () 
	{
	}
}
