/*
 * Builds a friend invite list and scrolls it by reusing a fixed set of item objects. Init looks up
 * the lobby message label, the grid and the message box once. CreateInviteList then fills up to 30
 * pooled items from the player's friend list and hooks the drag panel's drag-finished callback.
 * Each item holds a friend's data and list index, and every PartyEventHandler under it points at
 * this popup, that friend and the shared message box. When a drag ends, up to ten existing items
 * are given new friend indices ahead of or behind the window and moved by cell height, while
 * InviteScrollMng's firstIndex and lastIndex follow the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartyInvitePopup : MonoBehaviour {

	public GameObject	popupPartyInviteItem;
    private GameObject  messageBox;
	private GameObject  inviteGridObj;
    private UILabel     labelInviteMessage;
    /// <summary>
    /// Set once the item objects exist; after that, rebuilds reuse them instead of adding prefabs,
    /// and Init skips its lookups.
    /// </summary>
    private bool        createGrid = false;
	
	// Use this for initialization
	void Start () 
	{
		
	}

	public void Init()
	{
        // The lookups run only before the first build; later calls only rebind the existing items
        // through a reset rebuild.
        if(!createGrid)
        {
            labelInviteMessage = Global.UtilFunction.GetChild_AtLobby("Label_PartyInfo_InviteMsg").GetComponent<UILabel>();
            QDataUIText ui_text = Global.GameDataMgr.FindUIText(eUIText.MSG_FormationJoinCount1);
            labelInviteMessage.text = ui_text.Context;

            inviteGridObj = Global.UtilFunction.GetChild(gameObject, "PupupInviteGrid");

            messageBox = Global.UtilFunction.GetChild_AtLobby("CommonMessageBox");
        }
        CreateInviteList(true);
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

    /// <summary>
    /// With reset false, this returns once the grid exists; Init always passes true, so existing
    /// items rebind to the current friend list.
    /// </summary>
    private void CreateInviteList(bool reset = false)
	{
        if(!reset && createGrid)
        {
            return;
        }
        
		InviteScrollMng inviteGrid = GetComponentInChildren<InviteScrollMng>();

        List<FriendData> friendList = Global.PlayerInfo.FriendInfo.FriendDataList;
		// A missing or empty friend list leaves the grid untouched, so createGrid stays false and
		// no drag hook is set.
		if(null == friendList || 0 == friendList.Count)
		{
			return;
		}      
        // The first build makes at most 30 items; a rebuild reuses as many as the grid has
        // children. Example: 12 friends gives 12 items, and 80 friends gives 30.
        int friendCount = 30;
        if(createGrid)
        {
            friendCount = inviteGrid.transform.GetChildCount();
        }

        // friendList adjust
        if(friendCount > friendList.Count)
        {
            friendCount = friendList.Count;
        }

        for(int i = 0; i < friendCount; i++)
		{
            FriendData data = friendList[i];
			
            GameObject obj = null;
            if(!createGrid)
            {
                obj = inviteGrid.AddPrefab(popupPartyInviteItem);
            }
            else
            {
                // On a rebuild, the item is found by friend ID, so a friend without an existing
                // item is skipped rather than created.
                obj = GetInviteItem(data.FriendID);
            }
            if(null == obj)
            {
                continue;
            }

			PopupPartyInviteItem item = obj.GetComponent<PopupPartyInviteItem>();
            // Only newly added items get their index here; reused items keep the index they
            // already had.
            if(!createGrid)
            {
                item.SetData(data);
			    item.index = i;
            }
            else
            {
                item.SetData(data);
            }

            // Every button handler under the item gets this popup as its handler object, plus the
            // friend's data and the message box.
            PartyEventHandler[] eventHandler = obj.GetComponentsInChildren<PartyEventHandler>();
            foreach(var btn in eventHandler)
			{
				btn.HandlerOb = gameObject;
                btn.friendData = data;
                btn.commonMessageBox = messageBox;
			}		
		}
		
		// The lowest index among the children becomes firstIndex, and lastIndex is firstIndex plus
		// friendCount, e.g. 0 and 30 after a first build of 30 items.
		GameObject firstObj = GetFirstInviteItem();
		if(null == firstObj)
		{
			return;
		}
		PopupPartyInviteItem first = firstObj.GetComponent<PopupPartyInviteItem>();
		inviteGrid.firstIndex = first.index;
		inviteGrid.lastIndex = inviteGrid.firstIndex + friendCount;
		inviteGrid.ResetPosition();
        createGrid = true;

        // Hook
        UIDraggablePanel scrollView = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        if(null != scrollView)
        {
            scrollView.onDragFinished = OnDraged;
        }
	}

    // a drag up the list loads the friends after it, a drag back down the friends before it
    private void OnDraged()
    {
        UIDraggablePanel scrollView = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        // Positive vertical momentum loads later friends, and negative momentum loads earlier
        // ones; zero momentum does nothing.
        if(scrollView.currentMomentum.y > 0f)
        {
            OnMaxDraged();
        }
        else if(scrollView.currentMomentum.y < 0f)
        {
            OnFirstDraged();
        }
    }

    private void OnMaxDraged()
    {
        InviteScrollMng inviteGrid = inviteGridObj.GetComponentInChildren<InviteScrollMng>();
        List<FriendData> friendList = Global.PlayerInfo.FriendInfo.FriendDataList;
         
        if(0 == inviteGridObj.transform.GetChildCount())
        {
            return;
        }

        GameObject last = GetLastInviteItem();
        if(null == last)
        {
            return;
        }
        PopupPartyInviteItem lastItem = last.GetComponent<PopupPartyInviteItem>();
        // Stops once the highest index shown is at or past the end of the friend list.
        if(lastItem.index >= friendList.Count)
        {
            return;
        }

        // Loads up to ten friends after the highest index shown. Example: last index 29 with 35
        // friends gives start 30, end 35 and count 5.
        int start   = lastItem.index + 1;
        int end     = start + 10;
        if(end >= friendList.Count)
        {
            end = friendList.Count;
        }

        List<GameObject> reserveList = new List<GameObject>();

        int count = end - start;
        // The items with the lowest indices, counting up from firstIndex, are the ones recycled
        // for the new friends.
        for(int i = inviteGrid.firstIndex; i < inviteGrid.firstIndex + count; i++)
        {
            reserveList.Add(GetInviteItem(i));    
        }
        
        UIGrid grid = inviteGridObj.GetComponent<UIGrid>();
        for(int i = start; i < end; i++)
        {
            FriendData data = friendList[i];
            GameObject obj = reserveList[i - start];

            if(null == obj)
            {
                continue;
            }
            PopupPartyInviteItem item = obj.GetComponent<PopupPartyInviteItem>();
            item.SetData(data);
            item.index = i;

            // Each item is placed by its friend index, so index 30 sits 30 cell heights down; z
            // comes from this popup's local position.
            obj.transform.localPosition = new Vector3(0, -(i * grid.cellHeight), transform.localPosition.z);

            PartyEventHandler[] eventHandler = obj.GetComponentsInChildren<PartyEventHandler>();
            foreach(var btn in eventHandler)
			{
				btn.HandlerOb = gameObject;
                btn.friendData = data;
                btn.commonMessageBox = messageBox;
			}		
        }

        // After recycling, the lowest remaining index becomes firstIndex, and lastIndex becomes
        // end.
        GameObject firstObj = GetFirstInviteItem();
		if(firstObj)
		{
            PopupPartyInviteItem first = firstObj.GetComponent<PopupPartyInviteItem>();
            inviteGrid.firstIndex = first.index;
        }

        inviteGrid.lastIndex = end;
    }

    private void OnFirstDraged()
    {
        InviteScrollMng inviteGrid = inviteGridObj.GetComponentInChildren<InviteScrollMng>();
        List<FriendData> friendList = Global.PlayerInfo.FriendInfo.FriendDataList;

        if(0 == inviteGridObj.transform.GetChildCount())
        {
            return;
        }

        GameObject last = GetLastInviteItem();
        if(null == last)
        {
            return;
        }
        PopupPartyInviteItem lastItem = last.GetComponent<PopupPartyInviteItem>();
        if(lastItem.index <= 0)
        {
            return;
        }

        // Loads up to ten friends before firstIndex. Example: firstIndex 20 gives start 10 and end
        // 20; firstIndex 5 gives start 0 and end 5.
        int start   = inviteGrid.firstIndex - 10;
        int end     = start + 10;
        if(start < 0)
        {
            start = 0;
        }
        // An end of zero or less means the window already begins at friend 0.
        if(end <= 0)
        {
            return;
        }

        List<GameObject> reserveList = new List<GameObject>();

        int totalItemCount = end - start;
        // The items with the highest indices, just below lastIndex, move to the top. Example:
        // lastIndex 30 with 10 new friends recycles indices 20 to 29.
        int lastStart = inviteGrid.lastIndex - totalItemCount;

        for(int i = lastStart; i < inviteGrid.lastIndex; i++)
        {
            reserveList.Add(GetInviteItem(i));    
        }
        
        UIGrid grid = inviteGridObj.GetComponent<UIGrid>();
        for(int i = start; i < end; i++)
        {
            FriendData data = friendList[i];
            GameObject obj = reserveList[i - start];

            if(null == obj)
            {
                continue;
            }
            PopupPartyInviteItem item = obj.GetComponent<PopupPartyInviteItem>();
            item.SetData(data);
            item.index = i;

            obj.transform.localPosition = new Vector3(0, -(i * grid.cellHeight), transform.localPosition.z);

            PartyEventHandler[] eventHandler = obj.GetComponentsInChildren<PartyEventHandler>();
            foreach(var btn in eventHandler)
			{
				btn.HandlerOb = gameObject;
                btn.friendData = data;
                btn.commonMessageBox = messageBox;
			}		
        }

        inviteGrid.firstIndex = start;
        // lastIndex drops by the number of items that were recycled.
        inviteGrid.lastIndex = lastStart;
    }

	/// <summary>
	/// Returns the child whose item has the highest index, or null when the grid is empty; on a
	/// tie, the earlier child wins.
	/// </summary>
	private GameObject GetLastInviteItem()
	{
		if(inviteGridObj.transform.GetChildCount() == 0)
		{
			return null;
		}
		
		GameObject result    = inviteGridObj.transform.GetChild(0).gameObject;
		PopupPartyInviteItem item      = result.GetComponent<PopupPartyInviteItem>();
		int maxIndex             = item.index;
		
		for(int i = 1; i < inviteGridObj.transform.GetChildCount(); i++)
		{
			GameObject obj            = inviteGridObj.transform.GetChild(i).gameObject;
			item                 = obj.GetComponent<PopupPartyInviteItem>();
			if(item.index > maxIndex)
			{
				maxIndex = item.index;
				result = obj;
			}
		}
		
		return result;
	}

	/// <summary>
	/// Returns the child whose item has the lowest index, or null when the grid is empty; on a tie,
	/// the earlier child wins.
	/// </summary>
	private GameObject GetFirstInviteItem()
	{
		if(inviteGridObj.transform.GetChildCount() == 0)
		{
			return null;
		}
		
		GameObject result    = inviteGridObj.transform.GetChild(0).gameObject;
		PopupPartyInviteItem item      = result.GetComponent<PopupPartyInviteItem>();
		int minIndex             = item.index;
		
		for(int i = 1; i < inviteGridObj.transform.GetChildCount(); i++)
		{
			GameObject obj            = inviteGridObj.transform.GetChild(i).gameObject;
			item                 = obj.GetComponent<PopupPartyInviteItem>();
			if(item.index < minIndex)
			{
				minIndex = item.index;
				result = obj;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Linear search by friend ID that skips children without an item component; returns null when
	/// no child matches.
	/// </summary>
	private GameObject GetInviteItem(string friendID)
	{
		for(int i = 0; i < inviteGridObj.transform.childCount; i++)
		{
			Transform trans          = inviteGridObj.transform.GetChild(i);
			PopupPartyInviteItem item     = trans.GetComponent<PopupPartyInviteItem>();
			if(null == item)
			{
                continue;
			}
            if(item.friendData.FriendID == friendID)
            {
                return trans.gameObject;
            }
		}
		
		return null;
	}

    /// <summary>
    /// Returns the first child whose item has this list index, or null when none does.
    /// </summary>
    private GameObject GetInviteItem(int index)
	{
		for(int i = 0; i < inviteGridObj.transform.childCount; i++)
		{
			Transform trans          = inviteGridObj.transform.GetChild(i);
			PopupPartyInviteItem item     = trans.GetComponent<PopupPartyInviteItem>();
			if(item.index == index)
			{
                return trans.gameObject;
			}
		}
		
		return null;
	}

    /// <summary>
    /// Destroys only the first matching child; nothing happens when no index matches.
    /// </summary>
    private void DelInviteItem(int index)
    {
        for(int i = 0; i < inviteGridObj.transform.childCount; i++)
		{
			Transform trans          = inviteGridObj.transform.GetChild(i);
			PopupPartyInviteItem item     = trans.GetComponent<PopupPartyInviteItem>();
			if(item.index == index)
			{
                NGUITools.Destroy(trans.gameObject);    
                return;
			}
		}
    }

}
