/*
 * Checks three helpers against hand-worked numbers: BezierCurve's quadratic and cubic evaluators,
 * the flat quad that ObjectHelper.CreateMesh builds with its material, and ObjectMover, whose
 * position is read back after the engine driver has run its frames.
 */
using UnityEngine;
using Xunit;

public class CoreTests : GameTest
{
	[Fact]
	public void BezierCurvesPassThroughTheirEndsAndBlendTheControlPoints()
	{
		BezierCurve curve = new BezierCurve();
		Vector2 p1 = new Vector2(0f, 0f), p2 = new Vector2(1f, 2f), p3 = new Vector2(2f, 0f), p4 = new Vector2(3f, 2f);

		// At t = 0.5 the quadratic weights are 1/4, 1/2, 1/4, so x = 0.5·1 + 0.25·2 = 1 and y =
		// 0.5·2 = 1.
		Vector2 mid3 = curve.ComputeBezier3(p1, p2, p3, 0.5f);
		Assert.Equal(1f, mid3.x, 4);
		Assert.Equal(1f, mid3.y, 4);
		Assert.Equal(2f, curve.ComputeBezier3(p1, p2, p3, 1f).x, 4);

		// The cubic weights at 0.5 are 1/8, 3/8, 3/8, 1/8: x = (3·1 + 3·2 + 3)/8 = 1.5 and y =
		// (3·2 + 2)/8 = 1.
		Vector2 mid4 = curve.ComputeBezier4(p1, p2, p3, p4, 0.5f);
		Assert.Equal(1.5f, mid4.x, 4);
		Assert.Equal(1f, mid4.y, 4);
		Assert.Equal(0f, curve.ComputeBezier4(p1, p2, p3, p4, 0f).x, 4);
	}

	[Fact]
	public void CreateMeshBuildsAQuadOnTheGround()
	{
		Material material = new Material((Shader)null);
		GameObject quad = ObjectHelper.CreateMesh("quad", material);

		Mesh mesh = quad.GetComponent<MeshFilter>().mesh;
		Assert.Equal(new Vector3[] { new Vector3(-1f, 0f, 1f), new Vector3(1f, 0f, 1f), new Vector3(-1f, 0f, -1f), new Vector3(1f, 0f, -1f) }, mesh.vertices);
		Assert.Equal(new int[] { 0, 1, 2, 2, 1, 3 }, mesh.triangles);
		Assert.Equal(new Vector3(2f, 0f, 2f), mesh.bounds.size);
		Assert.Same(material, quad.GetComponent<MeshRenderer>().material);
		Assert.False(quad.GetComponent<MeshRenderer>().castShadows);
	}

	[Fact]
	public void ObjectMoverMovesAlongItsDirectionFrameByFrame()
	{
		GameObject go = new GameObject("mover");
		ObjectMover mover = go.AddComponent<ObjectMover>();
		mover.speed = 3f;
		mover.Move(new Vector2(1f, 0f));

		EngineDriver.Run(1f);

		// Speed 3 for one second of frames gives 3 units. The direction's y becomes world z, which
		// the second move shows as z = -3.
		Assert.Equal(3f, go.transform.position.x, 3);
		Assert.Equal(0f, go.transform.position.z, 3);
		Assert.Equal(new Vector3(1f, 0f, 0f), mover.HeadDirection);

		mover.Move(new Vector2(0f, -1f));
		EngineDriver.Run(1f);
		Assert.Equal(3f, go.transform.position.x, 3);
		Assert.Equal(-3f, go.transform.position.z, 3);

		mover.Stop();
		EngineDriver.Run(1f);
		Assert.Equal(-3f, go.transform.position.z, 3);
	}
}
