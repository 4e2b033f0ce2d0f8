/*
 * Drives one of the five party member slots. Each SetIndex call first resets the slot to its empty
 * look. Then, for an index from 0 to 4 that has a member ID in the group data, it fills in the
 * name, the ace and leader badges and the plane icon. Child controls are looked up by name only on
 * the first call.
 */
using UnityEngine;

public class PartyMemberSlot : MonoBehaviour {

	private int		 memberIndex;
	private GameObject   emptySlot;
	private UILabel      memberName;
    private UISprite     planeSprite;
	private GameObject	imgAce;
	private GameObject	imgLeader;
	private bool         initControl = false;

	// Use this for initialization
	void Start () {
	}

	private void Init()
	{
		if(false == initControl)
		{
			initControl = true;

			// member name
			emptySlot = Global.UtilFunction.GetChild(gameObject, "EmptySlot");
			imgAce = Global.UtilFunction.GetChild(gameObject,"ImgAce");
			imgLeader = Global.UtilFunction.GetChild(gameObject,"ImgLeader");
			memberName = gameObject.GetComponentInChildren<UILabel>();
			GameObject   plane = Global.UtilFunction.GetChild(gameObject, "Plane");
			planeSprite = plane.GetComponent<UISprite>();
		}

        // These resets run on every call, so a slot whose member has left goes back to the empty
        // look.
        NGUITools.SetActive(emptySlot, true);
		NGUITools.SetActive(imgAce, false);
		NGUITools.SetActive(imgLeader,false);
        NGUITools.SetActive(memberName.gameObject,false);
		NGUITools.SetActive(planeSprite.gameObject,false);
	}
	
	// if index, this msg call
	public void SetIndex(int index)
	{
        Init();

		// invalid index
		if(index < 0 || index >= 5)
		{
			return;
		}
		
		// not exist
		if(null == Global.GroupInfo.groupData || 
		   string.IsNullOrEmpty(Global.GroupInfo.groupData.GetMemberID(index)))
		{
			return;
		}

        Init();

        // member exist
		string name = Global.PlayerInfo.GetFriendName(Global.GroupInfo.groupData.GetMemberID(index));
        // A member whose friend name can't be found shows the unknown-user text instead.
        if(null == name || 0 == name.Length)
		{
            QDataUIText unknownText = Global.GameDataMgr.FindUIText(eUIText.MSG_UnknownUser);
			memberName.text = unknownText.Context;
        }
        else
        {
			memberName.text = name;
		}

		// ace visible control
		bool       isAce    = false;
		// The ace badge shows only when the group has an ace and this member is it.
		if(Global.GroupInfo.groupData.IsHaveAce())
		{
			if(Global.GroupInfo.groupData.IsAce(index))
			{
				isAce = true;
			}
		}
        
        bool   			imgVisible   = false;
		bool			imgNothing   = true;
		int 			flightID     = Global.GroupInfo.groupData.GetFlightID(index);
		QDataPlaneAbility data 		 = Global.GameDataMgr.FindPlaneAbilityData(flightID);
		if(data == null)
		{
			// A flight ID with no ability data falls back to the data for ID 1001; if that is
			// missing too, the plane stays hidden and the empty marker stays on.
			data = Global.GameDataMgr.FindPlaneAbilityData(1001);
		}
		if(null != data)
		{
			planeSprite.spriteName = data.Icon_Resource;
			imgVisible            = true;
			imgNothing            = false;
		}

        NGUITools.SetActive(emptySlot, imgNothing);
		NGUITools.SetActive(imgLeader,Global.GroupInfo.groupData.IsCaptain(index));
		NGUITools.SetActive(imgAce,isAce);
		NGUITools.SetActive(planeSprite.gameObject,imgVisible);
        NGUITools.SetActive(memberName.gameObject, true);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
