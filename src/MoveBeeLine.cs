/*
 * Straight-line move state that only passes its owner to MoveState and defers appearing to the
 * base.
 */
using System;
using Random = UnityEngine.Random;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;

public class MoveBeeLine : MoveState{

public MoveBeeLine(EnemyBaseBehavior Behavior)
    :base(Behavior)
{
}
public override void MoveToAppear()
{
    base.MoveToAppear();
}
}
