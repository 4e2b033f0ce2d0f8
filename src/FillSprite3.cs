using UnityEngine;

public class FillSprite3 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Same scale as the bomb bar: level 5 fills it fully, 0 empties it.
        this.GetComponent<UIFilledSprite>().fillAmount = Global.PlayerInfo.CurrentMainShip.Ability.Detail.PartsLevel/5f;
    }
}
