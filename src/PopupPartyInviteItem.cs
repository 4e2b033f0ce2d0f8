/*
 * Shows one friend row in the party invite list. SetData looks up the row's label, photo texture
 * and button, shows the friend's name and photo, and starts a photo download when the image isn't
 * ready yet. Update swaps in the photo once the download flag turns true. It keeps the invite
 * button enabled only while the friend isn't in the party, their invite penalty time has passed
 * and, when score data exists, its SendGroup flag is set.
 */
using UnityEngine;

public class PopupPartyInviteItem : MonoBehaviour {

	public FriendData			        friendData    = null;
    private ScoreData                   scoreData     = null;
	private UILabel		                label         = null;   
	private UITexture	                kakaoImg      = null;
	public GameObject	                btnInvite     = null;
	/// <summary>
	/// The friend's position in the friend list; stays -1 until the invite popup assigns one.
	/// </summary>
	public int			                index		  = -1;

    private bool                        userIconLoaded = false;

    private UIButton                    btnControl    = null;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	private void Init()
	{
		label           = GetComponentInChildren<UILabel>();
		kakaoImg        = GetComponentInChildren<UITexture>();
		btnInvite       = Global.UtilFunction.GetChild(gameObject, "Button_Invite");
        btnControl      = GetComponentInChildren<UIButton>();

		// Clears any earlier photo, since the row can be reused for another friend.
		kakaoImg.mainTexture = null;
        userIconLoaded  = false;
    }

	public void SetData(FriendData data)
	{
		Init();
		
		friendData = data;
		// Photo handling starts only when the friend has a texture object; otherwise
		// userIconLoaded stays false from Init.
		if(null != friendData && null != friendData.KakaoImage)
		{
            userIconLoaded = data.bDownloadImage;
            if(userIconLoaded)
            {
                kakaoImg.mainTexture = friendData.KakaoImage;
            }
            else
            {
                QUseNetworkHelper.Get.LoadFriendPhoto(friendData);
                kakaoImg.mainTexture = friendData.KakaoImage;
            }
        }

        if(null != friendData)
        {
            scoreData = friendData.scoreData;
		    label.text = friendData.szName;
        }
	}

    void Update()
    {
        if(null == friendData)
        {
            return;
        }

        // check icon data download
       if(!userIconLoaded && friendData.bDownloadImage)
        {
            kakaoImg.mainTexture = null;
            userIconLoaded = friendData.bDownloadImage;
            kakaoImg.mainTexture = friendData.KakaoImage;
        }

        // group invite enable
        if(null != btnControl)
        {
            btnControl.isEnabled = !Global.GroupInfo.groupData.IsPartyMember(friendData.FriendID) &&
                                      friendData.GroupInvitePaneltyEndTime < System.DateTime.Now;

            if(null != scoreData)
            {
                btnControl.isEnabled = btnControl.isEnabled && scoreData.SendGroup;
            }
        }
    }
}
