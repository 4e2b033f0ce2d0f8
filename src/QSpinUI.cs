/*
 * Swings its object back and forth around the Y axis between minus and plus the size of maxAngle,
 * and lets a drag turn it by hand within the same range. The sign of maxAngle holds the swing
 * direction and flips at each end. A drag pauses the automatic swing until the press is released.
 */
using UnityEngine;

public class QSpinUI : MonoBehaviour
{
	public Vector3 rotationsPerSecond = new Vector3(0, 0.1f, 0);

    public float maxAngle = 60;

    public float speed = 30;

    float nowAngle = 0;

    bool isDrag = false;


	Rigidbody mRb;
	
	void Start ()
	{
		mRb = GetComponent<Rigidbody>();
	}
	
	/// <summary>
	/// Steps in Update without a Rigidbody and in FixedUpdate with one; inside FixedUpdate,
	/// Time.deltaTime returns the fixed step.
	/// </summary>
	void Update ()
	{
        if (mRb == null)
		    ApplyDelta(Time.deltaTime);
	}

    void FixedUpdate()
    {
        if (mRb != null)
            ApplyDelta(Time.deltaTime);
    }

	
	/// <summary>
	/// Example: speed 30 and maxAngle 60 add 30 degrees per second. After about two seconds the
	/// angle passes 60, maxAngle becomes -60, and the angle falls until it reaches -60, where the
	/// sign flips again. The angle can pass an end by one step before turning.
	/// </summary>
	public void ApplyDelta (float delta)
	{
        if (isDrag) return;

        delta = delta * speed;

        if (maxAngle > 0)
        {
            nowAngle = nowAngle + delta;
            if (nowAngle > maxAngle)
            {
                maxAngle = -maxAngle;
            }
        }
        else
        {
            nowAngle = nowAngle - delta;
            if (nowAngle <= maxAngle)
            {
                maxAngle = -maxAngle;
            }
        }

        transform.rotation = Quaternion.identity;
        transform.Rotate(new Vector3(0, 1, 0) * nowAngle);
	}


    /// <summary>
    /// One degree per horizontal drag pixel. The two checks clamp to maxAngle and to its negative,
    /// which together bound the angle to plus or minus its size whatever the current direction.
    /// Clearing clickNotification keeps the drag from ending as a click.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
        isDrag = true;

        nowAngle = nowAngle - delta.x;

        float minAngle = -maxAngle;

        if (maxAngle > 0)
        {
            if (nowAngle > maxAngle)
            {
                nowAngle = maxAngle;
            }
        }
        else
        {
            if (nowAngle <= maxAngle)
            {
                nowAngle = maxAngle;
            }
        }

        if (minAngle > 0)
        {
            if (nowAngle > minAngle)
            {
                nowAngle = minAngle;
            }
        }
        else
        {
            if (nowAngle <= minAngle)
            {
                nowAngle = minAngle;
            }
        }

        transform.rotation = Quaternion.identity;
        transform.Rotate(new Vector3(0, 1, 0) * nowAngle);
    }

    void OnPress(bool isPress)
    {
        if (!isPress)
        {
            isDrag = false;
        }
    }
}
