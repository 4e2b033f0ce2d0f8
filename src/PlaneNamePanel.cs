/*
 * Fills and moves an info panel for the selected plane: SetName writes the name and class, each
 * behind a text prefix taken from message data, while SetNameEmpty blanks every label.
 */
using UnityEngine;

public class PlaneNamePanel : MonoBehaviour
{
    public UILabel Label_Name;
    public UILabel Label_PlaneType;
    public UILabel Label_Script;
    public UILabel Label_skillScript;
    public UILabel Label_level;

	// Use this for initialization
    void Start()
    {
	
	}	

    /// <summary>
    /// The name and class prefixes come from messages 92 and 93, the script and skill labels are
    /// cleared, and the level label takes levelScript as given.
    /// </summary>
    public void SetName( string name, string script, string planeClass, string skillScript = "" , string levelScript="")
    {
        Label_Name.text = QGameDataMgr.Get.FindMessage(92).Context + name;
        Label_PlaneType.text = QGameDataMgr.Get.FindMessage(93).Context + planeClass; 
        Label_Script.text = string.Empty;
        Label_skillScript.text = string.Empty;
        Label_level.text = levelScript;
    }

    public void SetNameEmpty()
    {
        Label_Name.text = string.Empty;
        Label_PlaneType.text = string.Empty;
        Label_Script.text = string.Empty;
        Label_skillScript.text = string.Empty;
        Label_level.text = string.Empty;
    }

    /// <summary>
    /// Show and Hide change only the local x, to 110 or 400, using a zero-length tween so the panel
    /// jumps there at once; y and z are kept.
    /// </summary>
    public void Show()
    {
        Vector3 endPos = gameObject.transform.localPosition;
        endPos.x = 110f;

        TweenPosition tp = TweenPosition.Begin(gameObject, 0, endPos);
        tp.method = UITweener.Method.EaseOut;        
    }

    public void Hide()
    {
        Vector3 endPos = gameObject.transform.localPosition;
        endPos.x = 400f;

        TweenPosition tp = TweenPosition.Begin(gameObject, 0, endPos);
        tp.method = UITweener.Method.EaseOut;
    }
}
