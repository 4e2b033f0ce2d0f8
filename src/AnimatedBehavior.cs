using UnityEngine;

/// <summary>
/// Holds an inspector-set AnimRate, which is only logged once when the component starts.
/// </summary>
public class AnimatedBehavior : MonoBehaviour {

    public float AnimRate;
	// Use this for initialization
	void Start () {
      Debug.Log( AnimRate );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
