/*
 * Moves the owning enemy along a cubic Bézier curve in the XZ plane over LifeTime seconds and then
 * despawns it. SetAppearPosition and SetDisAppearPosition set the end points, storing world x and
 * z as Vector2 x and y, and SetBezierPosition sets the two control points. Each MoveTo first
 * counts down MoveDelayTime, then evaluates the curve, turns to face the direction of travel, and
 * banks by the change in heading.
 */
using UnityEngine;

public class MoveBezier : MoveState
{
	protected float MoveDeltaTime;
    protected BezierCurve   Bezier = new BezierCurve();
    protected Vector2[]     BezierPosition = new Vector2[4];
    protected float         LifeTime = 3.0f;	
	
	protected float CurrentAngle = 180.0f;
	protected Vector3 CurrentPosition;
    public MoveBezier(EnemyBaseBehavior Behavior)
        : base(Behavior)
    {
    }
	
	/*
	 処理中
	*/
	public override void MoveTo(float DeltaTime)
	{
		if(bStateMove)
		{
			bStateAppear = false;
	        if(MoveDelayTime <=0)
	        {
	            // MoveDeltaTime is advanced after the curve is evaluated, so the first step uses t
	            // = 0.
	            if(MoveDeltaTime <= LifeTime)
                {
                    float fT = MoveDeltaTime / LifeTime;  

                    Vector2 fNextPos = Bezier.ComputeBezier4(BezierPosition[0], BezierPosition[1], BezierPosition[2], BezierPosition[3], fT); 
                    Owner.transform.position = new Vector3(fNextPos.x, Owner.transform.position.y,fNextPos.y);
					
					Vector3 fBezier = Owner.transform.position-CurrentPosition;
		            float fAngle = Mathf.Atan2( fBezier.x, fBezier.z ) * Mathf.Rad2Deg;
					// Banks by the heading change times -25: turning 2 degrees in a step gives -50
					// degrees of roll, clamped to the range -120 to 120.
					float fAngle2 = (fAngle - CurrentAngle)*-25.0f;
					if(fAngle2<-120.0f)
					{
						fAngle2 = -120.0f;
					}
					else
					if(fAngle2>120.0f)
					{
						fAngle2 = 120.0f;
					}
					
		            Quaternion fRotate = Quaternion.AngleAxis(fAngle, new Vector3(0.0f, 1.0f, 0.0f));
					
					fRotate *= Quaternion.AngleAxis(fAngle2, new Vector3(0.0f, 0.0f, 1.0f));
					
					// Slerp by smoothDeltaTime * 5 eases toward the target rotation instead of
					// snapping to it.
					Owner.transform.rotation = Quaternion.Slerp(Owner.transform.rotation,fRotate,Time.smoothDeltaTime*5.0f);
					
					CurrentPosition = Owner.transform.position;
					CurrentAngle = fAngle;
	            }
	            else
	            {
					// Once the time passes LifeTime the enemy is despawned and bStateMove is
					// cleared, so the curve is not evaluated again.
					Owner.DespawnSelf();
	                bStateMove = false;
	            }
        		
	            MoveDeltaTime += DeltaTime;				
			}
			else
			{
				MoveDelayTime -= DeltaTime;
			}
		}
        base.MoveTo(DeltaTime);
	}
	
	/// <summary>
    /// 値を-180°〜180°の範囲に収まるように調整します
    /// </summary>
    /// <param name="angle">調整する値</param>
    /// <returns>調整後の値</returns>
    public float WrapAngle(float angle)
    {
       while (angle > 180f) angle -= 360f;
    
       while (angle < -180f) angle += 360f;

       // For example 370 leaves the first loop as 10 and -190 leaves the second as 170.
       return angle;
    }

	public override void SetAppearPosition(Vector3 Position)
	{
		base.SetAppearPosition(Position);
        BezierPosition[0].x = Position.x;
        BezierPosition[0].y = Position.z;
		CurrentPosition = Position;
	}
			
	public override void SetDisAppearPosition(Vector3 Position)
	{
		base.SetDisAppearPosition(Position);
        BezierPosition[3].x = Position.x;
        BezierPosition[3].y = Position.z;
	}
	
    /// <summary>
    /// Only Position[0] and Position[1] are read, so the array needs at least two entries; each
    /// becomes a control point in the same x and z layout.
    /// </summary>
    public override void SetBezierPosition(Vector2[] Position)
    {
        BezierPosition[1].x = Position[0].x;
        BezierPosition[1].y = Position[0].y;
        
        BezierPosition[2].x = Position[1].x;
        BezierPosition[2].y = Position[1].y;
    }
}
