/*
 * Moves its GameObject on the XZ plane each frame. Move sets a target direction and full
 * acceleration. Update then turns the head direction toward that target at 360 degrees per second,
 * while the travel direction snaps to it at once, and advances the position by direction times the
 * clamped velocity. Stop zeroes acceleration, so the velocity is zero from the next frame.
 */
using UnityEngine;

public class ObjectMover : MonoBehaviour {
	
	public Vector3 direction_angle;
	public Vector3 direction_head;
	
	public Vector3 direction_dest;
	public Vector3 direction_old;
	
	public float accel = 0f;
	private float t = 0f;
	private float dest_angle = 0f;
	
	public float speed=1;
	public float speedRate = 1;
	public float velocity = 0.0f;
	
	public float Velocity {
		get {
			return Mathf.Clamp(velocity,0,Speed);
		}
	}
	
	public float Speed {
		get {return speed*speedRate;}
	}
	
	public Vector3 Direction {
		get { return direction_angle.normalized; }
	}
	
	public Vector3 HeadDirection {
		get { return direction_head.normalized; }
	}
	
	// Use this for initialization
	void Start () {}

	void SyncDirection() {
		if (dest_angle < 0.1f) {
			return;
		}
		
		// t counts degrees turned so far. For a 90-degree turn, out_rate reaches 1 after 0.25 s
		// and then stays clamped there.
		t = Mathf.Clamp(t+360f*Time.deltaTime,0,dest_angle);
		float out_rate = t / dest_angle;
		
		Vector2 prev_dir = new Vector2(direction_old.x,direction_old.z);
		Vector2 cur_dir = new Vector2(direction_dest.x,direction_dest.z);
		Vector2 dir = Vector2.Lerp(prev_dir,cur_dir,out_rate);
		
		direction_head.x = dir.x;
		direction_head.y = 0;
		direction_head.z = dir.y;
		
		dir = cur_dir;
		direction_angle.x = dir.x;
		direction_angle.y = 0;
		direction_angle.z = dir.y;
	}
	
	void UpdateVelocity() {
		velocity = Speed * accel;
	}
	
	void Update () {
		
		SyncDirection();
		UpdateVelocity();
		
		Vector3 pos = this.Direction*Time.deltaTime*Velocity+this.gameObject.transform.position;
		this.gameObject.transform.position = pos;
		
	}
	
	public void Move(Vector2 dir) {
		
		direction_dest = new Vector3(dir.x,0,dir.y);
		accel = 1;
		
		direction_old = direction_angle;
		t = 0;
		
		Vector2 prevdir = new Vector2(direction_old.x,direction_old.z);
		Vector2 curdir = new Vector2(direction_dest.x,direction_dest.z);
		// A turn below 0.1 degree makes SyncDirection return early, so both direction vectors keep
		// their previous values.
		dest_angle = Vector2.Angle(prevdir,curdir);
		
	}
	
	public void Stop() {
		accel = 0;
	}
	
}
