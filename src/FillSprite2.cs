using UnityEngine;

public class FillSprite2 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Float division over 5 each frame, so level 2 fills 0.4.
        this.GetComponent<UIFilledSprite>().fillAmount = Global.PlayerInfo.CurrentMainShip.Bomb.Detail.PartsLevel/5f;
    }
}
