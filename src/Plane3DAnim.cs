/*
 * While _IsRotation is true, the object spins around its Y axis at speed degrees per second.
 * Turning rotation off eases the object back to zero rotation with iTween.
 */
using UnityEngine;

public class Plane3DAnim : MonoBehaviour {

	bool IsRotation = false;
	public bool _IsRotation
	{
		get {return IsRotation;}
		set	{
			IsRotation = value;
			if (IsRotation == false)
			{
				Reset();
			}
		}
	}
	public float speed = 10.0f;
	public float EndAngle = 90;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () 
	{
		if (_IsRotation == false)
			return;
		
		ApplyDelta(Time.deltaTime);
	}

	public void ApplyDelta(float delta)
	{
		float angle = delta * speed;

	    transform.Rotate(new Vector3(0, 1, 0), angle);
	}

	void Reset()
	{
	    float curAngle = transform.rotation.eulerAngles.y;
		float time = 2.0f;

		// The angle is folded to the shorter way back, and the 2-second duration scales with it: y
		// = 270 becomes 90, which gives 1 second.
		if(curAngle > 180.0f)
		{
			curAngle = 360.0f - curAngle;
		}
		
		time = (curAngle / 180.0f) * time;
		if (transform.rotation != Quaternion.identity)
			iTween.RotateTo(gameObject, new Vector3(0, 0, 0), time);
	}
}
