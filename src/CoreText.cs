/*
 * Shows an integer amount on the UILabel attached to the same object. Awake caches the label,
 * Start writes the `core` value into it, and the two properties pass color and text straight
 * through to that cached label.
 */
using UnityEngine;

public class CoreText : MonoBehaviour
{
    public int core = 999999;

    UILabel _lbl;

    void Awake()
    {
        _lbl = GetComponent<UILabel>();
        // Every later access goes through `_lbl`, so without a UILabel here the error is only
        // logged.
        if (_lbl == null)
        {
            Debug.LogError("Could not find the UILabel for the floating text.");
        }
    }

    // Use this for initialization
    void Start()
    {
        // Concatenating with an empty string turns the number into its text form, so the default
        // shows "999999".
        Text = string.Empty + core;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public Color TextColor
    {
        get
        {
            return _lbl.color;
        }
        set
        {
            _lbl.color = value;
        }
    }

    public string Text
    {
        get
        {
            return _lbl.text;
        }
        set
        {
            _lbl.text = value;
        }
    }
}
