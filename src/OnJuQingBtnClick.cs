using UnityEngine;

public class OnJuQingBtnClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
       // Assumes the button sits two levels below a JuQingpanel. Removing this component allows
       // one click per box.
       transform.parent.parent.GetComponent<JuQingpanel>().m_Step++;
       transform.parent.parent.GetComponent<JuQingpanel>().m_bUpdate = true;
       Destroy(this);
        
    }
}
