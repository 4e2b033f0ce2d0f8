/*
 * Tracks the player's bomb charge points. When the BombOn item is inactive, Start raises
 * OnBombDisable and skips setup. Otherwise it reads the current ship and the stored maximum, and
 * it may start full. Increase adds points only while the charge is not full and BombChance is
 * above zero. It clamps at the maximum, and on the step that fills the charge it plays the ready
 * sound and fires OnBombFullCharge. Reset empties the charge and ChargeFull fills it.
 */
using UnityEngine;

public class PlayerBombInfo : MonoBehaviour {
	
	private int currentPoint = 0;
	
	public int maxBombPoint = 50;
	
	public int chargePoint = 2;
	
	public float Percentage
	{
		get {
			return currentPoint/(float)maxBombPoint;
		}
	}
	
	public bool IsFull 
	{
		get { return currentPoint >= maxBombPoint; }
	}
	
	public int Current
	{
		get { return currentPoint; }
		private set { currentPoint = Mathf.Min(value,maxBombPoint); }
	}
	
	private PlayerInfo MyPlayer {get;set;}
	private PlayerBehavior PlayerBehavior {get;set;}
	private MainShipInfo MyShipInfo {get;set;}
	
	// Use this for initialization
	void Start () {
		
		if(Global.PlayerInfo.GameInfo != null && !Global.PlayerInfo.GameInfo.IsActive(STOREITEM_VALUETYPE.BombOn))
		{
			if(Global.PlayerInfo.GameInfo.OnBombDisable != null)
				Global.PlayerInfo.GameInfo.OnBombDisable();
			return;
		}
		
		initProperties();
		applyAbilities();
	}
	
	void initProperties()
	{
		MyPlayer = Global.PlayerInfo;
		if(MyPlayer.GameInfo != null)
		{
			MyShipInfo = MyPlayer.GameInfo.CurrentMainShip;
		}
		else
		{
			MyShipInfo = MyPlayer.CurrentMainShip;
		}
		this.PlayerBehavior = GetComponent<PlayerBehavior>();
	}
	
	void applyAbilities()
	{
		// The maximum comes from the ItemBomb string in PlayerPrefs. int.Parse throws if that
		// string is not a whole number.
		maxBombPoint = int.Parse(PlayerPrefs.GetString("ItemBomb"));
		chargePoint = MyShipInfo.Detail.ChargeBP;
		Current = 0;
		if(MyShipInfo.Detail.IsFullBPStart)
		{
			Current = maxBombPoint;
		}
	}
	
	public void IncreaseBp(float chargeRate)
	{
		// Each call adds at least one point. For example, chargePoint 2 at rate 0.3 truncates to 0
		// and is raised to 1.
		Increase(Mathf.Max(1,(int)(chargePoint * chargeRate)));
	}
	
	public bool EnableBomb
	{
		get{ return Global.PlayerInfo.GameInfo.BombChance > 0;}
	}
	
	public void Increase(int value)
	{
		if(IsFull)
			return;
		
		if(!EnableBomb)
			return;
		
		bool enableBefore = IsFull;
		currentPoint += value;
		
		if(!enableBefore && IsFull)
		{
			QSoundMgr.Get.Play("Sound/Sound/PlayerBoomReady_Obj", false);
			if(Global.PlayerInfo.GameInfo.OnBombFullCharge != null)
				Global.PlayerInfo.GameInfo.OnBombFullCharge();
		}
		
		if(currentPoint > maxBombPoint)
			currentPoint = maxBombPoint;
	}
	
	public void Reset()
	{
		Current = 0;
		if(Global.PlayerInfo.GameInfo.OnBombEmpty != null && Current == 0)
			Global.PlayerInfo.GameInfo.OnBombEmpty();
	}
	
	public void ChargeFull()
	{
		Current = maxBombPoint;
		QSoundMgr.Get.Play("Sound/Sound/PlayerBoomReady_Obj", false);
	}
}
