/*
 * Runs one stage's monster schedule. InitWave stores the stage row and spawn list, adds a new
 * GameActorManager and picks which rows carry looting boxes; Update then calls UpdateCheck every
 * frame. UpdateCheck moves a play clock that stops during stuns, pause and boss-state spawning,
 * and every half second Spawn releases the rows whose Spawn_Time, in milliseconds, falls between
 * the last release and the clock. Once every row is out and no actor is left, the stage either
 * ends two seconds later or, when the first clear condition is 5, calls a boss in after a
 * three-second warning. A repeating firewall hazard and a fury-mode timer run alongside.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class GameWaveManager : MonoBehaviour{

	public DBC_Attribute_Stage AttributeStageInfo = null;
	
	public GameActorManager actorMng = null;
	private float CE_Start_Time = 0.0f;
	
	/// <summary>
	/// Play time in seconds at the last Spawn call; it is the lower bound of NextStart's window.
	/// </summary>
	private float m_SpawnNextTime = 0.0f;
	private float m_SpawnCheckTime = 0.0f;
	
	/// <summary>
	/// Stage clock in seconds. Unlike Time.time it stands still while a stun bar is pending, while
	/// paused and while IsBossStateSpawn() is true.
	/// </summary>
	private float m_play_time = 0.0f;
	/// <summary>
	/// Set by Spawn once i_curSpawnCount reaches the schedule length. It stops further spawn checks
	/// and lets UpdateCheck finish the stage.
	/// </summary>
	private bool bIsEnd = false;
	private int i_curSpawnCount = 0;
	private float m_CloseBar_Time = 0.0f;
	
	private bool m_bWaitCloseBar = false;
	public float cam_effect_hue_min = 0.0f;
	
	public float cam_effect_hue_max = 18.0f;
	public float cam_effect_speed = 100.0f;
	
	public float cam_effect_value_min = -15.0f;
	public float cam_effect_value_max = 12.0f;
	
	private  bool bGuardian = true;
	private  bool bRange = false;
	
	private int FirewallCount = 0;
	private float FirewallTime = 0.0f;
	
	/// <summary>
	/// Seconds spent in fury mode, compared against Fury_Time, which is in milliseconds.
	/// </summary>
	private float m_fStageTimeCostTime = 0.0f;
	private bool m_bPause = false;
	private bool m_bStop = false;
	private bool m_bIndicationBossMessage = false;
	/// <summary>
	/// 0 before any boss, 1 after the first and 2 after the second; it picks the boss IDs in
	/// BossSpawn and caps bossMonsterSpawn.
	/// </summary>
	private int m_nBossSpawnCount = 0;
	/// <summary>
	/// Alarm object returned by PlaySFX in bossMonsterSpawn; BossSpawn stops its audio and drops it
	/// when the boss appears.
	/// </summary>
	private GameObject m_goWarning = null;
	
	private List<NPCSpawnData> m_SpawnInfo = new List<NPCSpawnData>();
	/// <summary>
	/// IDs of the spawn rows picked to carry a looting box; IsLootingBoxMonster removes each one on
	/// its first match.
	/// </summary>
	private List<int> m_BoxMonsterInfo = new List<int>();
	
	#region GamePlay
	public int getSpawnCount() {
		return m_SpawnInfo.Count;
	}
	
	public bool IsPause
	{
		get { return m_bPause; }
		set { m_bPause = value; }
	}
	
	public bool IsStop
	{
		get { return m_bStop; }
		set { m_bStop = value; }
	}
	/// <summary>
	/// A later call replaces the remaining hold time rather than adding to it.
	/// </summary>
	public void WaitCloseBar( float time )
	{
		m_bWaitCloseBar = true;
		m_CloseBar_Time = time;
	}
	/// <summary>
	/// True from the boss warning on; while it holds, UpdateCheck does not start another warning.
	/// </summary>
	bool bBossIng
	{
		get { return m_bIndicationBossMessage; }
		set { m_bIndicationBossMessage = value; }
	}
	// Use this for initialization
	void Start () {
	}

	void UpdateCheck()
	{
		// End branch: everything is spawned and the actor manager reports no actors. It returns
		// before the clock and spawn steps, and IsInvoking keeps EndStage from being queued again
		// on later frames.
		if(  bIsEnd&& actorMng != null && !actorMng.IsActorExist() )
		{
			if(  AttributeStageInfo.ClearCondition01 == 5 )
			{
			    if( !bBossIng )
				{
                    bossMonsterSpawn();
				}
			}
			else
			{
                if (!IsInvoking("EndStage"))
				    Invoke("EndStage",2.0f);
			}
			return;
		}

		if( null != actorMng && actorMng.FuryMode )
		{
			m_fStageTimeCostTime += Time.deltaTime;
			
			// Fury_Time is in milliseconds: with 5000, fury mode is switched off once 5 seconds of
			// fury have built up.
			if( m_fStageTimeCostTime >= (AttributeStageInfo.Fury_Time/1000.0f ) )
			{
				actorMng.OffFuryMode();
				GameStageManager.Instance.SetFuryMode();
			}
		}
		
		if(m_bWaitCloseBar)
		{
			// The stun countdown runs on real frame time, so the play clock below stays frozen
			// until it reaches zero.
			m_CloseBar_Time -= Time.deltaTime;
			if( m_CloseBar_Time <= 0.0f )
			{
				m_bWaitCloseBar = false;
			}
		}
        // Spawn time only advances while no stun bar is pending, the game isn't paused and IsBossStateSpawn()
        // is false, so stuns delay the waves.
        if (m_bWaitCloseBar == false && IsPause == false && actorMng != null && actorMng.IsBossStateSpawn() == false)
		{
			m_play_time += Time.deltaTime;
        }
		if( IsStop == false )
		{
			// With no actor manager, as after EndStage, no spawning happens.
			if( null == actorMng )
				return;
			
			if( bIsEnd == false )
			{
				m_SpawnCheckTime += Time.deltaTime;
				
				// Spawning is checked twice a second rather than every frame; NextStart's window
				// still catches every row passed in between.
				if( m_SpawnCheckTime > 0.5f )
				{
					m_SpawnCheckTime = 0;
					Spawn();
				}
			}
		}		
	}
	
	//
	//특정 몬스터의 해당 전략이 SPAWN_FOR_LOOTING_BOX인지 확인
	//
	public bool IsLootingBoxMonster( int id )
	{
        // Removes the first occurrence of id, so a second query for the same id returns false.
        int index;
		if( m_BoxMonsterInfo.Contains( id ) )
		{
			index = m_BoxMonsterInfo.FindIndex( d => d == id );
			if( index != -1 )
				m_BoxMonsterInfo.RemoveAt( index );
			
			return true;
		}
		return false;
	}
	
	public void EgameOver()
	{
		endCameEffect();
		IsStop = true;
		
		if( null != actorMng )
			actorMng.GameOver();
	}
	
	public void InitWave( DBC_Attribute_Stage Info , List<NPCSpawnData> spawnInfo  )
	{
		IsStop = false;
		AttributeStageInfo = Info;
		m_SpawnInfo = spawnInfo;
		// Each InitWave adds its own GameActorManager component to this object.
		actorMng = gameObject.AddComponent<GameActorManager>();
		actorMng.Init();
		CE_Start_Time = Time.time;
		m_SpawnCheckTime = 0.0f;
		bBossIng = false;
		m_BoxMonsterInfo.Clear();
		if( GameStageManager.Instance.GetSpecialStageManager == null )
		{
			// Random.Range on ints excludes its upper bound, so the +1 makes the count inclusive:
			// a minimum of 1 and a maximum of 3 give 1, 2 or 3 boxes.
			int boxCount = UnityEngine.Random.Range( Info.MinLootingCount , Info.MaxLootingCount + 1);
			List<NPCSpawnData> newSpawnInfo = new List<NPCSpawnData>(m_SpawnInfo);
			for( int i = 0; i < boxCount; ++i )
			{
				// Picks from index 1 upward, so row 0 is never chosen. Removing the pick from the
				// copy keeps the same row from being drawn twice.
				int randomIdx = UnityEngine.Random.Range( 1 , newSpawnInfo.Count );
				m_BoxMonsterInfo.Add( newSpawnInfo[randomIdx].ID );
				newSpawnInfo.RemoveAt(randomIdx);
			}
		}
		else
		{
			if(  GameStageManager.Instance.GetSpecialStageManager.GetIsBonusStage( Info.ID ) )
			{
				// On a bonus stage of the special-stage manager, exactly one row from index 1
				// upward carries a box.
				int randomIdx = UnityEngine.Random.Range( 1 , m_SpawnInfo.Count );
				m_BoxMonsterInfo.Add( m_SpawnInfo[randomIdx].ID );
			}
		}
		
		GameObject Panel = GameObject.Find("UIGameRoot");
		if( null != Panel )
		{
			UFlareButton bt = Panel.GetComponentInChildren<UFlareButton>();
			if( null != bt )
			{
				bt.SetInitFlareButton();
			}
		}
		
		m_SpawnNextTime = 0.0f;
		m_bWaitCloseBar = false;
		m_CloseBar_Time = 0.0f;
		m_play_time = 0.0f;
		IsPause = false;
		
		m_nBossSpawnCount = 0;
		if( Info.Firewall )
		{
			FirewallCount = Info.Firewall_Damage;
			FirewallTime = Info.Firewall_Time/1000.0f;
			// Firewall_Time is in milliseconds and serves as both the first delay and the period;
			// EndStage cancels the repetition.
			InvokeRepeating("ReadyFirewall",FirewallTime,FirewallTime);
		}
		else
		{
			FirewallCount = 0;
			FirewallTime = 0.0f;
		}
	}
	
	void Spawn()
	{
		if( null == actorMng )
			return;
		
		// Collects every row due since the last call, so several rows with close times come out in
		// one pass.
		List<NPCSpawnData> CurrCEList = m_SpawnInfo.FindAll( new Predicate<NPCSpawnData>(NextStart) );
		foreach(NPCSpawnData TSD in CurrCEList)
		{
			actorMng.SpawActor( TSD );
			i_curSpawnCount++;

            // Counting spawned rows against the list length is what ends the schedule; it does not
            // depend on the spawn times.
            if (i_curSpawnCount >= m_SpawnInfo.Count)
            {
                bIsEnd = true;
            }
		}
		// The next window starts where this one ended. With a previous end of 2.0 s and a clock of
		// 2.5 s, rows timed 2000 to 2500 ms are released.
		m_SpawnNextTime = m_play_time;
	}

	public bool bossMonsterSpawn()
	{
		// Allows a second boss only when BossID02 is set, and never a third.
		if( m_nBossSpawnCount == 1 && AttributeStageInfo.BossID02 == 0)
			return false;
		else if( m_nBossSpawnCount > 1 )
			return false;
		
		bBossIng = true;

		m_goWarning = GameSoundManager.Instance.PlaySFX("Rage_Alarm", true);
		
		GameObject goScene = GameObject.Find( "SceneGame" );
		if( null != goScene )
		{
			SceneGame script = goScene.GetComponent<SceneGame>();
			if( null != script )
			{
				script.ViewDanagerMessage(3.0f);
			}
		}

		// The three-second delay matches the three-second danger message shown above.
		Invoke("BossSpawn",3.0f);
		
		return true;
	}
	
	public void BossSpawn()
	{
		if( null != m_goWarning && m_goWarning.audio != null )
		{
			m_goWarning.audio.Stop();
			m_goWarning = null;
		}
		
		if( null == actorMng )
			return;
		
		// The first boss call uses BossID and WithBossID; the second uses BossID02 and
		// WithBossID02.
		int BossID = AttributeStageInfo.BossID;
		if( m_nBossSpawnCount == 1 )
			BossID = AttributeStageInfo.BossID02;
		
		BossActor baseBossActor = actorMng.SpawnBoss(BossID, false);
		// If the main boss can't be spawned, the stage ends at once and no boss UI is bound.
		if( baseBossActor == null )
		{
			//Error !!!!!!!
			EndStage();
			return;
		}
		GameObject Panel = GameObject.Find("UIGameRoot");
		if( null == Panel )
			return;
		//mini
		UMiniMap mini = Panel.GetComponentInChildren<UMiniMap>();
		if( null != mini )
		{
			mini.gameObject.SetActive(false);
		}
		//클리어 정보
		UGameClear clear = Panel.GetComponentInChildren<UGameClear>();
		if( null != clear )
		{
			clear.AllOffUI();
		}
		
		int secondBossID = AttributeStageInfo.WithBossID;
		if( m_nBossSpawnCount == 1 )
			secondBossID = AttributeStageInfo.WithBossID02;
		
		BossActor withBossActor = actorMng.SpawnBoss(secondBossID,true);
		
		UBossUI[] Boss_UIs = Panel.GetComponentsInChildren<UBossUI>();
		// Every boss panel is disabled first. "BossUI" is used for a lone boss, while
		// "FirstBossUI" and "SecondBossUI" are used when a companion boss was also spawned.
		for( int i = 0; i < Boss_UIs.Length; ++i )
		{
			Boss_UIs[i].SetEnable(false);
			//BossUI && 2bossID == 0
			if( Boss_UIs[i].name == "BossUI"  && withBossActor == null )
			{
				baseBossActor.Boss_UI = Boss_UIs[i];
				Boss_UIs[i].boss = baseBossActor;
				Boss_UIs[i].SetEnable(true);
			}
			//FirstBossUI && 2bossID != 0
			else if( Boss_UIs[i].name == "FirstBossUI" && withBossActor != null )
			{
				baseBossActor.Boss_UI = Boss_UIs[i];
				Boss_UIs[i].boss = baseBossActor;
				Boss_UIs[i].SetEnable(true);
			}
			else if( Boss_UIs[i].name == "SecondBossUI" )
			{
				if( withBossActor != null )
				{
					withBossActor.Boss_UI = Boss_UIs[i];
					Boss_UIs[i].boss = withBossActor;
					Boss_UIs[i].SetEnable(true);
				}
				else
				{
					Boss_UIs[i].SetEnable(false);
				}
			}
		}
		m_nBossSpawnCount++;
	}
	
	public void UpdateSpawnUI()
	{
		GameClearManager.Instance.OnMonsterSpawn( m_SpawnInfo.Count );
	}
	
	/// <summary>
	/// Sets bClearStage for the stage manager and destroys the actor manager. Afterwards
	/// UpdateCheck stops spawning and AllMissisonClear returns false.
	/// </summary>
	public void EndStage()
	{
		IsStop = true;
		bClearStage = true;
		if( null != actorMng )
		{
			actorMng.OffFuryMode();
			actorMng.GameOver();
			Destroy(actorMng);
			actorMng = null;
		}
		
		if( IsInvoking("ReadyFirewall") )
		{
			CancelInvoke("ReadyFirewall");
		}
		
		endCameEffect();
	}
	
	public void endCameEffect()
	{
	}
	
	List<Vector3> ShowPositions = new List<Vector3>();
	
	/// <summary>
	/// Places warning effects in a row along x, centred on the player. With Firewall_Count 5,
	/// maxCount is 2 and pillars stand at x−3, −1.5, 0, +1.5 and +3; a count of 4 also gives 5
	/// pillars, because the division is integer.
	/// </summary>
	void ReadyFirewall()
	{
		ShowPositions.Clear();
		
		Vector3 position = Global.GetPlayerActor().transform.position;
		
		int maxCount = AttributeStageInfo.Firewall_Count/2;
		
		Quaternion qt = Quaternion.identity;
		qt.eulerAngles = new Vector3(-90,0,0);
		
		for(int i = (maxCount*-1);i<=maxCount;++i)
		{
			Vector3  ShowPos = position;
			ShowPos.x = ShowPos.x+i*1.5f;
			
			ShowPositions.Add(ShowPos);
			
			GameParticleManager.Instance.Spawn( AttributeStageInfo.Firewall_ReadyEffect , ShowPos , qt );
		}
		
		GameSoundManager.Instance.PlaySFX("Player_Handicap_Firepillar", false);
		// The positions are fixed now; FireFirewall hits them two seconds later, wherever the
		// player has moved.
		Invoke("FireFirewall",2.0f);
	}
	
	void FireFirewall()
	{
		PlayerActor myPlayerActor = Global.GetPlayerActor();
		
		Vector3 myPlayerPos = myPlayerActor.transform.position;
		
		foreach( Vector3 ShowPos_origin in ShowPositions )
		{
			Vector3  ShowPos = ShowPos_origin;
			ShowPos.y = 0;
			
			// Only the horizontal x distance counts, so a pillar hits any non-immortal player
			// within Firewall_Radius of its column. Several pillars can each deal damage in one
			// volley.
			float height = Mathf.Abs( myPlayerPos.x-ShowPos.x);
			GameParticleManager.Instance.Spawn( AttributeStageInfo.Firewall_Effect , ShowPos_origin );
			{
				if( myPlayerActor.imortal == false && height <= AttributeStageInfo.Firewall_Radius )
				{
					myPlayerActor.OnDamage(AttributeStageInfo.Firewall_Damage);
				}
			}
		}
	}
	
	bool NextStart( NPCSpawnData d )
	{
		// Spawn_Time is in milliseconds while both clocks are in seconds, hence the ×1000; both
		// ends are inclusive.
		return d.Spawn_Time >= (m_SpawnNextTime*1000.0f) && d.Spawn_Time <=  (m_play_time*1000.0f);
	}
	#endregion

	#region Interface

	public void OnStun( float time )
	{
		WaitCloseBar(time);
	}

	void Update ()
	{ UpdateCheck(); }

	public void GameOver()
	{ EgameOver(); }
	#endregion

	/// <summary>Set by EndStage: the stage manager then ends the level (or checks a special stage's boss wave).</summary>
	public bool bClearStage = false;
	/// <summary>Set on the Vanhelsing tutorial stage.</summary>
	public bool Vanhelsing = false;
	public bool IsLastBoss = false;
	/// <summary>Set while a time-stop skill holds spawned actors.</summary>
	public bool bSkipActor = false;
	/// <summary>Keeps the screen colour while actors are skipped.</summary>
	public bool skip_Stop_Color = false;

	/// <summary>The tutorials hold and release the spawning.</summary>
	public bool IsStopSpawn
	{
		get { return IsStop; }
		set { IsStop = value; }
	}

	/// <summary>Starts releasing the schedule from play time 0.</summary>
	public void StartWave()
	{
		IsStop = false;
		m_play_time = 0.0f;
		m_SpawnNextTime = 0.0f;
	}

	/// <summary>Every entry is spawned and no monster or boss is left.</summary>
	public bool AllMissisonClear()
	{
		return bIsEnd && null != actorMng && !actorMng.IsActorExist();
	}

	/// <summary>A new hero life restarts the stage's kill counting from the current spawn.</summary>
	public void InitDefaultKillCount()
	{
		GameClearManager.Instance.RefreshUI();
	}

	/// <summary>Number of door groups monsters come out of.</summary>
	public int GetDBCStageGroupCount()
	{
		return AttributeStageInfo.Door_Count;
	}

	/// <summary>Raises a monster's health by the spawn row's percentage.</summary>
	public int GetRateHpUsePcLevel(int hp, int rate)
	{
		// Integer percentage increase: hp 200 with rate 15 gives 230, and hp 10 with rate 15 gives
		// 11, because the division truncates.
		return hp + hp * rate / 100;
	}

	/// <summary>The Recovery goal: how many recovery gems the stage can hand out.</summary>
	public int CheckingMaximumGemCount()
	{
		// Uses the first condition's value when the first condition is Recovery, and otherwise the
		// second condition's value.
		if (AttributeStageInfo.ClearCondition01 == (int)Type_ClearCondition.Recovery)
			return AttributeStageInfo.ConditionValue01;
		return AttributeStageInfo.ConditionValue02;
	}

	// Stage points by 1-based room index, from the room manager.
	public Vector3 GetBasePosition(int idx)
	{
		return GameStageManager.Instance.GetRoomManager.GetRoadPostionForKill(idx);
	}

	public GameObject GetRail(int idx)
	{
		return GameStageManager.Instance.GetRoomManager.GetRoomInfo(idx);
	}

	public Vector3 GetPassivePos()
	{
		return GameStageManager.Instance.GetRoomManager.GetMapMiddlePos();
	}
}
