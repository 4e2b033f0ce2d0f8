/*
 * A plain data holder for one plane entry: its index, item ID, center and selection flags, and
 * plane type.
 */
using UnityEngine;

public class PlaneItem {

    public int _Index {
        get; 
        set; 
    }

    public int _ItemID {
        get; 
        set;
    }

    public bool _IsCenter {
        get;
        set;
    }

    public bool _IsSelected {
        get;
        set;
    }

    public HangarUIManager.UI_PLANETYPE _PlaneType {
        get;
        set;
    }

}
