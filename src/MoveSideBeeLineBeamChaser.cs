/*
 * Flies the enemy to AppearPosition with MoveTo named for the end of that move, schedules one
 * EventFire after 1 second, and faces it along -z. Its MoveTo ignores the time step and schedules
 * DelayBeamChaserDisAppear 1.3 seconds later, which flies to DisappearPosition with DespawnSelf
 * named for the end.
 */
using UnityEngine;

public class MoveSideBeeLineBeamChaser : MoveBeeLine
{
	// Use this for initialization
	public MoveSideBeeLineBeamChaser(EnemyBaseBehavior Behavior)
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
		DirectionMoveToTime(Owner.gameObject,AppearPosition, moveDir, (1.0f), "MoveTo");
		
		
        Owner.Invoke("EventFire", 1);		
		Owner.transform.rotation = Quaternion.AngleAxis(180.0f, Vector3.up);
	}
		
	/*
	 処理中
	*/
	public override void MoveTo(float DeltaTime)
	{
		// Each call schedules one more delayed departure on the owner.
		Owner.Invoke("DelayBeamChaserDisAppear", 1.3f);
	}
	
	public override void DelayBeamChaserDisAppear()
	{
		MoveToDisAppear();
	}
	
	public override void MoveToDisAppear()
	{
		Vector3 moveDir = DisappearPosition-Owner.transform.position;
		DirectionMoveToTime(Owner.gameObject,DisappearPosition, moveDir, (1.0f), "DespawnSelf");
	}
}
