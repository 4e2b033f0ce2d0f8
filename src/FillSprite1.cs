using UnityEngine;

public class FillSprite1 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame. Float division maps level 4 to half the bar.
        this.GetComponent<UIFilledSprite>().fillAmount = Global.PlayerInfo.CurrentMainShip.Weapon.Detail.PartsLevel/8f;
    }
}
