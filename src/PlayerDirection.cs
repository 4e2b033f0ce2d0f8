/*
 * Stages the player's effects through a state machine that is polled each Update. Being hit or
 * destroyed shakes the main camera and then moves to WaitTag, which spawns a waiting effect and
 * opens the continue dialog one second later. Out flies the ship toward negative Z until it leaves
 * the widened world bounds, then destroys it. GameOver pops either the high-score window or the
 * result window. Rider animations parent the ship under a spawned object until the clip's length
 * has elapsed.
 */
using UnityEngine;

public class PlayerDirection : MonoBehaviour {
	
	private static PlayerDirection m_instance = null;
	public static PlayerDirection Get
	{
		get{ return m_instance; }
	}
	
	Vector3 OriginMainCamaraPos;
	
	Transform MainCameraTransform;
	Transform BgCameraTransform;
	
	PlayerDirectionState playerDirectionState;
	
	float ShakeTime;
	bool isShake;
	int ShakeCount;
	Bounds m_Bounds;
	
	float EndAnimationTime;
	float AnimationTime;
	bool isAnimation;
	
	Animation anim;
	
	// Use this for initialization
	void Start () {
	
		playerDirectionState = PlayerDirectionState.None;
		
		if(Application.loadedLevelName == "MainGameScene"){
			
			Global.PlayerInfo.GameInfo.OnPlayerDied += DestroyPlayer;
			
			MainCameraTransform = GameObject.Find("Main Camera").transform;
			BgCameraTransform = GameObject.Find("BgCamera").transform;
		}else{
			MainCameraTransform = GameObject.Find("Main Camera").transform;
		}
		
		m_Bounds = Global.WorldBound.GetBound();
		
		// Widening X and Z by 40 units means ExitBattleFieldPlayer destroys the ship only once it
		// is 40 units past the world bound.
		m_Bounds.max = new Vector3(m_Bounds.max.x + 40f, m_Bounds.max.y, m_Bounds.max.z + 40f);
		m_Bounds.min = new Vector3(m_Bounds.min.x - 40f, m_Bounds.min.y, m_Bounds.min.z - 40f);
		
		m_instance = this;
	}
	
	public void SetPlayerDirectionState(PlayerDirectionState state){
		playerDirectionState = state;
	}
	
	// Update is called once per frame
	void Update () {
		
		CheckPlayerState();
		
		// DamagedPlayer overwrites AnimationTest with Damaged, so this check is what ends the
		// damage animation.
		if(isAnimation && (Time.time - AnimationTime > EndAnimationTime))
		{
			QuitRiderAnimation();
		}
	}
	
	void CheckPlayerState()
	{
		switch(playerDirectionState)
		{
		case PlayerDirectionState.None:
			break;
		case PlayerDirectionState.Damaged:
			// CameraShake runs every frame until its time limit passes: 0.5 seconds for Damaged
			// and 2.5 seconds for Destroy.
			CameraShake(0.5f, PlayerDirectionState.WaitTag);
			break;
		case PlayerDirectionState.WaitTag:
			break;
		case PlayerDirectionState.Out:
			ExitBattleFieldPlayer();
			break;
		case PlayerDirectionState.Destroy:
			CameraShake(2.5f, PlayerDirectionState.WaitTag);
			break;
		case PlayerDirectionState.GameOver:
			GameOver();
			break;
		case PlayerDirectionState.AnimationTest:
			if(isAnimation && (Time.time - AnimationTime > EndAnimationTime))
			{
				QuitRiderAnimation();
			}
			break;
		default:
			break;
		}
	}
	
	public void StartPlayer()
	{
		SetRiderAnimation("Rider@Appearance");
	}

	public void DamagedPlayer()
	{
		SetRiderAnimation("Rider@Damaged");
		playerDirectionState = PlayerDirectionState.Damaged;
		isShake = true;
		// The camera position is saved so CameraShake can restore it when the shake ends.
		OriginMainCamaraPos = MainCameraTransform.position;
		ShakeTime = Time.time;
	}
	
	void WaitTag()
	{
		GameObject particle = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.PlayerWaitTagEffectParticle.transform);
			
		if(particle != null)
		{
			particle.transform.parent = transform;
			particle.transform.position = transform.position;
			
			// The dialog opens one second later, and only if the effect spawned.
			Invoke("OpenContinueUI",1);
		}
		
	}
	
	void OpenContinueUI()
	{
		GameObject ContinueUIPanel = GameObject.Find("ContinuePanel");
		if(ContinueUIPanel != null)
		{
			ContinueUIPanel.GetComponent<ContinueGameDialog>().ShowDialog();
		}
	}
	
	void SuccessTagPlayer()
	{
		OutPlayer();
	}
	
	public void OutPlayer()
	{
		gameObject.tag = "Missile";
		
		BoxCollider tempBoxCollider = GetComponent<BoxCollider>();
		if(tempBoxCollider != null)
		{
			tempBoxCollider.enabled = false;
		}
		
		playerDirectionState = PlayerDirectionState.Out;
	}
	
	void ExitBattleFieldPlayer()
	{
		// Moves 100 units per second toward negative Z; at 60 fps that is about 1.67 units per
		// frame.
		transform.position += new Vector3(0, 0, -1) * 100 * Time.smoothDeltaTime;
		
		if(Global.UtilFunction.OutOfBound(m_Bounds, transform.position))
		{
			playerDirectionState = PlayerDirectionState.None;
			Destroy(gameObject);
		}
	}
	
	public void DestroyPlayer()
	{
		playerDirectionState = PlayerDirectionState.Destroy;
		OriginMainCamaraPos = MainCameraTransform.position;
		ShakeTime = Time.time;
		
		// Returning here still leaves the state at Destroy, so the camera shake runs even without
		// an effect prefab.
		if(Global.PrefabMgr.preloader.PlayerDestroyEffectParticle == null)
		{
			return;
		}
			
		GameObject destroyEffectParticle = Global.PrefabMgr.EnemySpawn( Global.PrefabMgr.preloader.PlayerDestroyEffectParticle.transform );
		if(destroyEffectParticle != null)
		{
			destroyEffectParticle.transform.parent = transform;
			destroyEffectParticle.transform.position = transform.position;
		}
		
	}
	
	void GameOver()
	{
		HighScoreHandler highScore  = GameObject.Find("IngameHighScorePanel").GetComponent<HighScoreHandler>();
		if(highScore != null)
		{
			if(highScore.renewHighScore)
			{
				highScore.HighScoreWindowPop();
			}
			else 
			{
				ResultPanelHandler resultPanel  = GameObject.Find("IngameResultPanel").GetComponent<ResultPanelHandler>();
				if(resultPanel != null)
				{
					resultPanel.ResultWindowPop();
				}
			}		
		}
	}
	
	void CameraShake(float MaxShakeTime, PlayerDirectionState nextState)
	{
		int min = 0;
		int max = 0;
		
		// Each axis offset comes from integer Random.Range with the upper bound excluded, divided
		// by 10. Frames alternate between offsets of 0 to 9.9 and offsets of -10 to -0.1, so
		// successive jumps tend to cancel.
		switch(ShakeCount%2)
		{
			case 0:
			min = 0;
			max = 100;
			break;
			case 1:
			min = -100;
			max = 0;
			break;
		}
		
		ShakeCount = (ShakeCount == 0 ? 1 : 0);
		
		float x = Random.Range(min, max)/10f;
		float y = Random.Range(min, max)/10f;
		float z = Random.Range(min, max)/10f;
		
		MainCameraTransform.Translate(x, y, z);
		
		if((Time.time - ShakeTime) > MaxShakeTime)
		{
			// Translate accumulates across frames, so restoring the saved position undoes the
			// whole shake.
			MainCameraTransform.position = OriginMainCamaraPos;
			isShake = false;
			
			playerDirectionState = nextState;
			
			// WaitTag runs once per shake, because the state has now left Damaged or Destroy.
			if(playerDirectionState == PlayerDirectionState.WaitTag)
				WaitTag();
		}
	}
	
	void SetRiderAnimation(string AnimationObjName, WrapMode wrapMode = WrapMode.Once){
		
		// A request made while an animation is already playing is dropped. A DamagedPlayer call
		// during the appearance animation still shakes the camera but shows no damage animation.
		if(isAnimation)
			return;
		
		GameObject obj = null;
		switch(AnimationObjName){
			case "Rider@Appearance":
			obj = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.PlayerAppearanceAnimation.transform);
			break;
			case "Rider@Damaged":
			obj = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.PlayerDamagedAnimation.transform);
			break;
		}
		
		if(obj == null)
			return;
		
		isAnimation = true;
		
		obj.transform.position = transform.position;
		// The ship becomes a child of the spawned object so that the animation carries it;
		// QuitRiderAnimation reverses this.
		transform.parent = obj.transform;
		
		anim = transform.parent.GetComponent<Animation>();
		if(anim == null)
			return;
		
		anim.Stop();
		anim.Play();
		anim.wrapMode = WrapMode.Once;
		
		string name = anim.clip.name;
		
		EndAnimationTime = anim[name].length;
		AnimationTime = Time.time;
		
		playerDirectionState = PlayerDirectionState.AnimationTest;
		
	}
	
	void QuitRiderAnimation(){
		
		// This must run while the ship is still parented. The ship is detached before the
		// animation object is destroyed, so the ship is not destroyed with it.
		GameObject riderAnimation = transform.parent.gameObject;
		
		
		transform.parent = null;
		
		transform.rotation = Quaternion.identity;
		
		isAnimation = false;
		
		Destroy(riderAnimation);
		// Only AnimationTest is reset to None; any state set in the meantime, such as Damaged, is
		// kept.
		if(playerDirectionState == PlayerDirectionState.AnimationTest)
			playerDirectionState = PlayerDirectionState.None;
	}
	
}
