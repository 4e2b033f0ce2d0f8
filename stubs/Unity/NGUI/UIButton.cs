// Stand-in for NGUI 2.x's UIButton: enabled while its collider is, so a disabled button takes no touch; tweenTarget is the
// object whose look it changes (its own unless the scene names another).
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;

	void Awake()
	{
		if (tweenTarget == null)
			tweenTarget = gameObject;
	}

	public bool isEnabled
	{
		get
		{
			Collider col = collider;
			return col != null && col.enabled;
		}
		set
		{
			Collider col = collider;
			// NGUI also recolours the button here; this stub only sets the collider.
			if (col != null)
				col.enabled = value;
		}
	}
}
