/*
 * Shows level, experience percent and an experience bar from the Exp and Level fields. Awake finds
 * the three widgets under `root` and fills them, and Update rewrites all three every frame, so
 * changes to the fields appear on the next frame.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
    public GameObject root;
    public int Exp = 99;
    public int Level = 99;

    private UILabel m_labelExp;
    private UILabel m_labelLevel;
    private UISlider m_sliderExpGauge;

    // Use this for initialization
    void Awake()
    {
        m_labelExp = root.transform.FindChild("Exp").GetComponent<UILabel>();
        m_labelLevel = root.transform.FindChild("Level").GetComponent<UILabel>();
        m_sliderExpGauge = root.transform.FindChild("ExpGauge").GetComponent<UISlider>();

        // Exp is taken as a percent. For example, Exp 45 shows "45%" and sets the slider to 0.45.
        ExpText = Exp.ToString() + "%";
        LevelText = Level.ToString();
        // Dividing by 100.0f keeps the result a float; integer division would give 0 for every Exp
        // below 100.
        ExpGauge = Exp / 100.0f;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        ExpText = Exp.ToString() + "%";
        LevelText = Level.ToString();
        ExpGauge = Exp / 100.0f;
    }

    public string ExpText
    {
        get
        {
            return m_labelExp.text;
        }
        set
        {
            m_labelExp.text = value;
        }
    }

    public string LevelText
    {
        get
        {
            return m_labelLevel.text;
        }
        set
        {
            m_labelLevel.text = value;
        }
    }

    public float ExpGauge
    {
        get
        {
            return m_sliderExpGauge.sliderValue;
        }
        set
        {
            m_sliderExpGauge.sliderValue = value;
        }
    }
}
