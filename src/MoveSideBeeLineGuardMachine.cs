/*
 * Guard enemy that flies to AppearPosition, fires repeatedly every FireDelayTime after
 * StartFireDelayTime, and aims its cannon child at the player. MoveToDisAppear does nothing here,
 * and SetDelayTime schedules one extra EventFire instead of the base delay.
 */
using UnityEngine;

public class MoveSideBeeLineGuardMachine : MoveBeeLine
{
	// Use this for initialization
	public MoveSideBeeLineGuardMachine(EnemyBaseBehavior Behavior)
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
		DirectionMoveToTime(Owner.gameObject,AppearPosition, moveDir, (5), "MoveToDisappearPos");
		
		
		// InvokeRepeating keeps firing until it is cancelled on the owner.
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
		// Schedules a single extra shot and skips the base delay.
		Owner.Invoke("EventFire", StartFireDelayTime);
	}	
	
	 /// <summary>
	 /// The aim is taken from AppearPosition rather than the current position; with no
	 /// Player-tagged object the cannon keeps its rotation.
	 /// </summary>
	 public override void AngleRotate()
    {
        Vector3 to;
		Vector3 from = AppearPosition;
        	
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if(player == null)
        {
            return;
        }
        to = player.transform.position - from;
        to.Normalize();
        Transform cannon = Owner.transform.FindChild("GuardMachine_cannon");
        Quaternion rot = Quaternion.LookRotation(to, Vector3.up);
        // Keeps only the yaw toward the player, fixing pitch at 270 and roll at 0.
        rot.eulerAngles = new Vector3(270, rot.eulerAngles.y, 0);
        if (cannon != null)
        {
            // Without a child named GuardMachine_cannon nothing turns.
            cannon.rotation = Quaternion.Slerp(cannon.rotation, rot, Time.smoothDeltaTime*2);
        }
    }	
}
