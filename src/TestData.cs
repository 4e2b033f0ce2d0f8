/*
 * Holds test settings for every main plane, sub plane and store item. Each array has one slot per
 * value of its enum, and the constructor fills slot i with a new entry whose type is the enum
 * value cast from i. Main planes start at levels 1 and not owned, sub planes at level 1 and not
 * owned, and store items keep the default false and 0. Flag and view-index fields sit next to each
 * array.
 */
using System;

public class TestData
{
    public class MainShipSetting
    {
        public MAIN_PLANE_TYPE planeType;
        public int weaponLevel;
        public int bombLevel;
        public int abilityLevel;
        /// <summary>
        /// A new main plane setting starts with all levels at 1 and not owned.
        /// </summary>
        public bool owned;

        public MainShipSetting()
        {
            this.weaponLevel = 1;
            this.bombLevel = 1;
            this.abilityLevel = 1;
            this.owned = false;
        }
    }
    public class SubShipSetting
    {
        public SUB_TYPE subType;
        public int level;
        public bool owned;

        public SubShipSetting()
        {
            this.level = 1;
            this.owned = false;
        }
    }
    public class StoreItemSetting
    {
        public STOREITEM_VALUETYPE valueType;
        public bool owned;
        /// <summary>
        /// Left at the default 0 because the constructor sets nothing.
        /// </summary>
        public int quantity;
        public StoreItemSetting()
        {
        }
    }

    public MAIN_PLANE_TYPE mainShipFlag;
    public int mainViewIndex;

    /// <summary>
    /// The length is the number of declared enum values, not the largest value.
    /// </summary>
    public MainShipSetting[] mainShips = new MainShipSetting[Enum.GetValues(typeof(MAIN_PLANE_TYPE)).Length];
    public MAIN_PLANE_TYPE currentMainShip;

    public SUB_TYPE subPlaneFlag;
    public int subViewIndex;

    public SubShipSetting[] subShips = new SubShipSetting[Enum.GetValues(typeof(SUB_TYPE)).Length];
    public SUB_TYPE currentSubShip;

    public STOREITEM_VALUETYPE storeItemFlag;
    public int storeViewIndex;
    public StoreItemSetting[] storeItems = new StoreItemSetting[Enum.GetValues(typeof(STOREITEM_VALUETYPE)).Length];

    /// <summary>
    /// Starts true.
    /// </summary>
    public bool applyGame = true;

    public TestData()
    {
        for (int i = 0; i < this.mainShips.Length; i++)
        {
            // The cast (MAIN_PLANE_TYPE)i gives slot i the enum value numbered i, so slot and
            // value line up when the values run from 0 without gaps.
            this.mainShips[i] = new MainShipSetting() { planeType = (MAIN_PLANE_TYPE)i };
        }
        
        for (int i = 0; i < this.subShips.Length; i++)
        {
            this.subShips[i] = new SubShipSetting() { subType = (SUB_TYPE)i };
        }

        for (int i = 0; i < this.storeItems.Length; i++)
        {
            this.storeItems[i] = new StoreItemSetting() { valueType = (STOREITEM_VALUETYPE)i };
        }
    }
}
