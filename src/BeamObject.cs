/*
 * Moves a beam forward along +z from where it was fired and stretches its child plane back to that
 * point. Start creates the plane and records shot_pos; each Update advances by speed times half
 * the world's z size per second and stops once the next step would pass the world's far edge.
 */
using UnityEngine;

public class BeamObject : BulletBase
{
    public Material targetMaterial;

    GameObject plane;
    public float offset;
    public float speed = 1;
    protected override void Start()
    {
        plane = ObjectHelper.CreateMesh("plane", new Material(targetMaterial));
        plane.transform.parent = gameObject.transform;
        plane.transform.localPosition = new Vector3(0, 0, -1);
        plane.transform.localScale = new Vector3(1,1,1);
        shot_pos = gameObject.transform.position;
        Init();
    }
    protected override void Update()
    {
        Vector3 moveAmount = gameObject.transform.position + Time.smoothDeltaTime * new Vector3(0, 0, speed * (Global.WorldBound.worldBound.size.z / 2));

        // Past the far edge the beam stops moving and keeps its last length.
        if (Global.WorldBound.worldBound.max.z < moveAmount.z)
            return;

        gameObject.transform.position = moveAmount;
        float diff = (moveAmount - shot_pos).magnitude;
        // Offset and scale both use half the distance travelled, so the plane stays centred
        // between shot_pos and the current position.
        plane.transform.localPosition = new Vector3(0, 0, -diff * 0.5f);
        plane.transform.localScale = new Vector3(1,1,diff * 0.5f);
        return;
    }
    
    /// <summary>
    /// Reports true for this bullet type.
    /// </summary>
    public override bool IsInfinite
    {
        get
        {
            return true;
        }
    }
}
