/*
 * Slides the hangar panel between three horizontal positions. Setting _PositionState to a new
 * value starts a 0.3 s TweenPosition to that state's offset, scaled by the object's localScale.
 */
using System.Collections.Generic;
using UnityEngine;

public class TweenHangarPanel : MonoBehaviour
{
    public enum TweenState
    {
        eMain,
        eUpgradeParts,
        eUpgradeClass,
    }

    public TweenState PositionState = TweenState.eUpgradeParts;

    public TweenState _PositionState
    {
        get { return PositionState; }
        set
        {
            if( PositionState == value )
            {
                return;
            }

            PositionState = value;
            SetState();
        }        
    }

    private Dictionary<TweenState, Vector3> DicState = new Dictionary<TweenState, Vector3>();

    // Use this for initialization
    void Start()
    {
        // init must fill the table before the first state change, or GetPosition logs an error and
        // returns zero. The state starts as eUpgradeParts, so switching to eMain here runs the
        // tween; if it is already eMain, the setter returns early and nothing moves.
        init();

        _PositionState = TweenState.eMain;
    }

    void init()
    {
        DicState.Add( TweenState.eMain, new Vector3(0f, 0f, 0f));
        DicState.Add( TweenState.eUpgradeParts, new Vector3(743f, 0f, 0f));
        DicState.Add( TweenState.eUpgradeClass, new Vector3(-724f, 0f, 0f));
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SetState()
    {
        TweenPosition.Begin(gameObject, 0.3f, GetPosition(PositionState));
    }

    /// <summary>
    /// Example: with localScale.x 0.5, eUpgradeClass gives x = -724 × 0.5 = -362.
    /// </summary>
    public Vector3 GetPosition(TweenState state)
    {
        Vector3 retPos = Vector3.zero;
        Vector3 scale = gameObject.transform.localScale;

        if ( DicState.ContainsKey(state) )
        {
            retPos = DicState[state];

            retPos.x = retPos.x * scale.x;
            retPos.y = retPos.y * scale.y;
            retPos.z = retPos.z * scale.z;
        }
        else
        {
            Debug.LogError("Not find position");
        }

        return retPos;
    }
}
