using UnityEngine;

/// <summary>
/// new continue close click.
/// </summary>
public class newContinueCloseClick : MonoBehaviour
{
    public newContinueCloseClick()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Closes the newContinuePanel on the parent first, then ends the run through its
    /// RequestFinish.
    /// </summary>
    void OnClick()
    {
        base.transform.parent.GetComponent<newContinuePanel>().Close();
        base.transform.parent.GetComponent<newContinuePanel>().RequestFinish();
    }
}
