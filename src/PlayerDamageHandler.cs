using UnityEngine;
using System.Linq;

// Implements hanlding of damage events on the player
[AddComponentMenu("Game/Damage/PlayerDamageHandler")]
public class PlayerDamageHandler : MonoBehaviour {

	/// <summary>
	/// Invulnerability length in seconds used by OnImotal() without an argument.
	/// </summary>
	private float imotalTime = 2.0f;
	
	//---------------------------------------------------------------
	// Sets up internal data and searches for help objects as necessary
	//--------------------------------------------------------------- 
	void Start()
	{
		MyDamage = GetComponent<DamageInfo>();
		
		setupFx();
	}

	void Update ()
	{
		// decrement timer
		latestHitTime = Mathf.Max (latestHitTime - Time.smoothDeltaTime, 0.0f);				
	}

	//---------------------------------------------------------------
	// Handle the death state
	//---------------------------------------------------------------
	void OnHitDestroy ()
	{		
		DestroyShip();
	}
	
	public void PlayEffect(Vector3 hitPos)
	{
		// Don't show effect too often, prevent clogging the screen with
		// hit explosions.
		if (latestHitTime > 0.0) 
		{
			return;
		}

		latestHitTime = 0.1f;	// Seconds till next hit effect is shown
		
		if(Global.PrefabMgr.Preloader.PlayerHitParticle != null)
		{
			GameObject playerHit = Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.Preloader.PlayerHitParticle.transform);		
			playerHit.transform.position = hitPos;
		}

		QSoundMgr.Get.Play("Sound/Sound/PlayerHit_Obj", false);
		
	}

	//---------------------------------------------------------------
	// Handle damaged state, update score, health etc.
	//---------------------------------------------------------------
	void OnDamaged (DamageInfo.DamageResult damageResult)
	{
		if (damageResult == null) 
		{
			return;	// No increase in points, points all given out already
		}
		
		if(Global.PrefabMgr.Preloader.PlayerHitParticle != null)
		{
			// The hit point comes from a ray cast from the player toward the attacker against the
			// attacker's collider. If it misses, rh.point stays at the default zero vector.
			Collider other = damageResult.attacker.GetComponent<Collider>();
			if(other)
			{
				Ray r = new Ray(gameObject.transform.position, (damageResult.attacker.transform.position - gameObject.transform.position).normalized);
				RaycastHit rh = new RaycastHit();
				other.Raycast(r, out rh, 100.0f);
				PlayEffect(rh.point);
			}
		}

		// hit effect
		if(null != playerHitScreenEffect)
		{
			// Hidden in setupFx, it is shown only here.
			playerHitScreenEffect.gameObject.SetActiveRecursively(true);
			playerHitScreenEffect.OnEffect();
		}
		
		BuffInfo buff = BuffInfo.AddBuff(gameObject, BuffInfo.Buff_Type.RiskShield);
        // Each hit grants a RiskShield buff, e.g. HitSafetyTime 1500 gives 1.5 seconds.
        buff.duration = Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.HitSafetyTime * 0.001f; //our second is milesecond, but unity's second is second

        Handheld.Vibrate();


	}

	void DestroyShip()
	{
		// disable hit area
		RiskArea area = GetComponentInChildren<RiskArea> ();
		if(area)
			area.enabled = false;
		
		if(Global.PrefabMgr.Preloader.PlayerDestructParticle != null)
		{
			GameObject playerDestruct = Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.Preloader.PlayerDestructParticle.transform);
			playerDestruct.transform.position = transform.position;
			playerDestruct.transform.rotation = Quaternion.identity;	// don't copy the rotation of our transform		
		}

		// make sure to notify the game, that the player now died.
		gameObject.SendMessage ("SetState", PlayerBehavior.PLAY_STATE.STATE_DEAD);

		QSoundMgr.Get.Play("Sound/Sound/PlayerDie_Obj", false);
	}

	ScreenEffect playerHitScreenEffect;

	void setupFx ()
	{
		playerHitScreenEffect = FindObjectOfType(typeof(ScreenEffect)) as ScreenEffect;
		if(null != playerHitScreenEffect)
		{
			playerHitScreenEffect.gameObject.SetActiveRecursively(false);
		}

		// attach Busterfx to model object
		Transform fx = transform.Find("BusterFx");
		// BusterFx is moved under the model renderer only when both exist.
		if(fx && targetRenderer)
		{
			fx.parent = targetRenderer.transform;
		}
	}

	float latestHitTime = 0.0f;	// Earliest time we can display another hit explosion

	// expect imotal
	float imotalUpdateTime = 0.0f;
	
	public void OnImotal()
	{		
		OnImotal(imotalTime);
	}

	public void OnImotal(float time)
	{
		// MyDamage is set in Start, so calls before then or without a DamageInfo do nothing.
		if(null == MyDamage)
		{
			return;
		}

		imotalUpdateTime = time;
		
		BuffInfo buff = BuffInfo.AddBuff(gameObject, BuffInfo.Buff_Type.RiskShield);
		// Unlike OnDamaged, the time here is already in seconds.
		buff.duration = time;
	}
	
	void updateImotal()
	{
		// Set the damage component imotal flag.
		if(null != MyDamage)
		{
			if(imotalUpdateTime > 0.0f)
			{
				imotalUpdateTime -= Time.smoothDeltaTime;
				
				MyDamage.Imotal = true;
			}
			else
			{
				MyDamage.Imotal = false;
			}
		}
	}

	DamageInfo MyDamage { get; set;}
	public Renderer targetRenderer;
}
