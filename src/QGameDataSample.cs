using UnityEngine;

/// <summary>
/// Start is empty, so adding this component does nothing at runtime.
/// </summary>
public class QGameDataSample : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
