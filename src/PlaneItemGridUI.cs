/*
 * Holds one plane grid item's IDs and sprite names. Setting the item or background name pushes it
 * to its UISprite only when the name changes. _IsLock switches between a gray item on a lock slot
 * and a white item on the stored background.
 */
using UnityEngine;

public class PlaneItemGridUI : MonoBehaviour {

    GameObject radioButtonRoot;
    public int _Index { get; set; }
    public int _ItemID { get; set; }
	public int _ItemListCount { get; set; }

    bool IsSelect = true;
    public bool _IsSelect
    {
        get { return IsSelect;}
        set 
        {
        }
    }

    public HangarUIManager.UI_PLANETYPE _PlaneType { get; set; }

    public UISprite ItemTextureSprite;
    string ItemTextureName;
    public string _NameTextureName { get; set; }
    public string _ItemTextureName
    {
        get { return ItemTextureName; }
        set 
        {
            if (ItemTextureName == value)
                return;

            ItemTextureName = value;

            if (ItemTextureSprite != null)
            {
                ItemTextureSprite.spriteName = ItemTextureName;
            }
        }
    }
    public UISprite BackgroundTextureSprite;
    string BackgroundTextureName;
    public string _BackgroundTextureName
    {
        get { return BackgroundTextureName; }
        set
        {
            if (BackgroundTextureName == value)
                return;

            BackgroundTextureName = value;

            if (BackgroundTextureSprite != null)
            {
                BackgroundTextureSprite.spriteName = BackgroundTextureName;
            }
			// The lock is reapplied after a new background name, so a locked item keeps showing
			// the lock slot instead of the name just written.
			if(IsLock)
				_IsLock = true;
        }
    }
    /// <summary>
    /// Items start locked, so the first background assigned shows the lock slot until _IsLock is
    /// set to false.
    /// </summary>
    bool IsLock = true;
    public virtual bool _IsLock
    {
        get { return IsLock; }
        set
        {
            IsLock = value;


            if (IsLock)
            {
                ItemTextureSprite.color = Color.gray;
                BackgroundTextureSprite.spriteName = "FIT_SLOT_LOCK";
            }
            else
            {
                ItemTextureSprite.color = Color.white;
                // Unlocking restores the last stored background name, which the lock view had
                // replaced.
                BackgroundTextureSprite.spriteName = BackgroundTextureName;
            }
        }
    }

    // Use this for initialization
    void Start () {
	
	}
}
