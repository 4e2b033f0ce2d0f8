using UnityEngine;

public class OptionSetEventHandler : MonoBehaviour
{
    public GameObject setup;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

  /// <summary>
  /// The setup panel is activated before ShowSetupPanel is sent, since SendMessage does not reach
  /// inactive objects.
  /// </summary>
  void OnClick()
    {
        if (setup != null)
        {
            // 1. 옵션창 부르기
            NGUITools.SetActive(setup, true);

            // 2. 옵션창이 부르면 상태에 맞게끔 설정
            setup.SendMessage("ShowSetupPanel");
        }
    }
}
