/*
 * Enemy that flies to AppearPosition over 5 time units and fires repeatedly every FireDelayTime
 * after StartFireDelayTime. AngleRotate slowly turns the whole body about world up toward the
 * player, measured from AppearPosition. MoveToDisAppear does nothing, and SetDelayTime only
 * schedules one extra shot.
 */
using UnityEngine;

public class MoveSideBeeLineTurtle : MoveBeeLine
{
	float DestroyTime;
	// Use this for initialization
	public MoveSideBeeLineTurtle(EnemyBaseBehavior Behavior)
        : base(Behavior)
    {
    }
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/*
	出現番号不使用
	*/
	public override void MoveToAppear()
	{
		Vector3 moveDir = AppearPosition-Owner.transform.position;
		DirectionMoveToTime(Owner.gameObject,AppearPosition, moveDir, (5.0f), "MoveToDisappearPos");
		
		
		Owner.InvokeRepeating("EventFire", StartFireDelayTime, FireDelayTime);
		Owner.transform.rotation = Quaternion.AngleAxis(180.0f, Vector3.up);
	}
	
	/*
	 処理中
	*/
	public override void MoveToDisAppear()
	{
	}

	
	/*
	 出現番号取得判定 
	*/
	public override void SetDelayTime(int SpawnIndex)
	{
		Owner.Invoke("EventFire", StartFireDelayTime);
	}	
	
	public override void AngleRotate()
    {
		Vector3 from = AppearPosition;
        Vector3 to;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if(player == null)
        {
            return;
        }
        to = player.transform.position - from;
        to.Normalize();

        Quaternion rot = Quaternion.LookRotation(to, Vector3.up);
		// Only the yaw is kept, so the body turns flat and never tilts toward the player.
		float Angle = rot.eulerAngles.y;
		
		rot = Quaternion.AngleAxis(Angle, new Vector3(0.0f, 1.0f, 0.0f));
        // Slerp by smoothDeltaTime alone makes this turn slower than the cannon turn in the guard
        // machine.
        Owner.transform.rotation = Quaternion.Slerp(Owner.transform.rotation, rot, Time.smoothDeltaTime*1);
    }
}
