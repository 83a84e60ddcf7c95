/*
 * Loads the selected stage and runs its life cycle from one component that the whole scene shares.
 * On enable it reads the stage row and gathers that stage's spawn rows into Approch_Time_List. It
 * then fills the sound and object pools from that list, builds the room manager and places the
 * hero. A special stage instead gets its own manager and skips those steps. InitWave later creates
 * the wave manager, and each Update advances Play_Time, ends the wave once it reports a clear, and
 * retries the pet spawn until it succeeds. Background music lives in one reusable sound object
 * that the wave and boss calls start, stop or swap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameStageManager : MonoBehaviour
{
	/// <summary>
	/// Row of the stage table for StageIndex; it stays null until InitTableInfo finds one, and the
	/// item and map getters below read it without a null check.
	/// </summary>
	private DBC_Attribute_Stage m_StageInfo = null;
	/// <summary>
	/// The one music object in play; its auto-destruct component is removed so it can be stopped
	/// and restarted rather than disappearing on its own.
	/// </summary>
	private GameObject m_objBgm = null;
	/// <summary>
	/// Seconds spent with a wave manager in play; reset to zero whenever a stage row is loaded.
	/// </summary>
	public float Play_Time = 0f;
	/// <summary>
	/// Set once the pet has been handled (spawned and placed, or not needed); while it is false,
	/// Update calls ResetPet every frame.
	/// </summary>
	private bool m_bPetTrigger = false;
	/// <summary>
	/// Set by InitPoolManager once the pools are filled; pet spawning waits for it.
	/// </summary>
	private bool m_bStageLoaded = false;
	private int m_iStageIndex = 0;
	/// <summary>
	/// While true, InitWave and EndWave do nothing.
	/// </summary>
	private bool m_bEndfieldStage = false;
	private GameWaveManager m_Wave;
	private RoomManager m_MyRoomManager;
	/// <summary>
	/// Non-null only on a special stage, where it takes over the wave clear check and the wave
	/// start.
	/// </summary>
	private GameSpecialStageManager m_SpecialStage;
	private PetActor m_DropPetActor;
	private bool m_bSpecialEnding = false;
	
	private static GameStageManager m_instance = null;
	public static GameStageManager Instance
	{
		get
		{
			// An instance already in the scene is used before a new object is created for it.
			if (null == m_instance)
			{
				m_instance = FindObjectOfType(typeof(GameStageManager)) as GameStageManager;
				if (null == m_instance)
				{
					GameObject obj = new GameObject("GameSpawnManager");
					m_instance = obj.AddComponent(typeof(GameStageManager)) as GameStageManager;
				}
			}
			
			return m_instance;
		}
	}
	
	public int StageIndex
	{
		get { return m_iStageIndex; }
		set { m_iStageIndex = value; }
	}
	
	public DBC_Attribute_Stage GetStageInfo()
	{
		return m_StageInfo;
	}
	
	public float Get_ItemSpeed()
	{
		return m_StageInfo.ItemSpeed;
	}
	
	/// <summary>
	/// Returns the row's Bonus_ItemSpeed field.
	/// </summary>
	public float Get_ItemAmount()
	{
		return m_StageInfo.Bonus_ItemSpeed;
	}
	
	public int Get_MapLevel()
	{
		return m_StageInfo.Map_Level;
	}
	
	public bool EndfieldStage
	{
		get { return m_bEndfieldStage; }
		set { m_bEndfieldStage = value; }
	}
	
	public GameWaveManager Get_WaveManager
	{
		get { return m_Wave; }
		set { m_Wave = value; }
	}
	
	public RoomManager GetRoomManager
	{
		get 
		{
			return m_MyRoomManager;
		}
		set
		{
			m_MyRoomManager = value;
		}
	}
	
	public GameSpecialStageManager GetSpecialStageManager
	{
		get { return m_SpecialStage; }
		set { m_SpecialStage = value; }
	}
	
	public PetActor Get_DropPet
	{
		get { return m_DropPetActor; }
		set { m_DropPetActor = value; }
	}
	
	public bool SpecialEnding
	{
		get { return m_bSpecialEnding; }
		set { m_bSpecialEnding = value; }
	}
	
	
	public int Drop_Formation_Max = 8;
	/// <summary>
	/// Spawn rows of the current stage, rebuilt by InitTableInfo and handed to the sound pool, the
	/// object pool and the wave manager.
	/// </summary>
	public List<NPCSpawnData> Approch_Time_List = new List<NPCSpawnData>();
	
	
	/// <summary>
	/// Runs from Awake, before OnEnable loads the stage.
	/// </summary>
	void _init_manager()
	{
		m_bPetTrigger = false;
		
		m_Wave = null;
	}
	
	private void _init_object()
	{
		// Only scenes whose name contains "UIScene" or "Game" load a stage; in any other scene the
		// state is left as it was.
		if(!Application.loadedLevelName.Contains("UIScene"))
			if(!Application.loadedLevelName.Contains("Game"))
				return;
		
		// Cleared first so ResetPet stays idle until the pools are rebuilt.
		m_bStageLoaded = false;
		
		Global.gActionInput.Init();
		Instance.InitTableInfo();
	}
	
	void Start()
	{
		
	}
	
	public void StartWaveUI()
	{
		SceneGame gameSceneInstance = Global.FindGameScene();
		if (null == gameSceneInstance)
			return;

		gameSceneInstance.WaveStart();
	}
	
	/// <summary>
	/// Per-frame step: it times the wave, handles the wave's clear, and retries the pet until
	/// m_bPetTrigger is set.
	/// </summary>
	private void _util_object()
	{
		if (m_Wave != null)
		{
			Play_Time += Time.deltaTime;
			
			if (m_Wave.bClearStage)
			{
				// A special stage checks its boss wave instead of ending, and stops checking once
				// the clear manager reports the mission over.
				if (m_SpecialStage != null)
				{
					if (!GameClearManager.Instance.IsMissionEnd)
						m_SpecialStage.Check_BossWave();
				}
				else
				{
					// Removing and nulling the wave first makes this branch run once per clear;
					// InitWave can then build a fresh wave.
					Destroy(m_Wave);
					m_Wave = null;
					EndWave();
				}
			}
		}
		
		if(Instance.GetRoomManager != null)
		{
			if(m_bStageLoaded == true)
			{
				if (m_bPetTrigger == false)
				{
					ResetPet();
				}
			}
		}
	}
	
	public void InitTableInfo()
	{
		Global.MethodCallCount = 0;
		// The stage comes from the player's selection, not from any earlier value of StageIndex.
		StageIndex = Global.CurrentPlayerInfo.selectStageID;
		Time.timeScale = 1f;
		m_bEndfieldStage = false;
		SpecialEnding = false;
		m_StageInfo = DBC_Attribute_Stage.GetById(StageIndex);
		// With no row the load stops here: nothing is spawned, and the message box's OK goes to
		// InitError.
		if (m_StageInfo == null)
		{
			string Msg	= string.Format("존재하지 않는 스테이지 입니다.\nTable Error - Level : {0}", StageIndex);
			UCommonMessageBoxTypeA.Instance.SendMsg(Msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, InitError);
			return;
		}

		// Cleared so that rows from an earlier stage never mix in.
		Approch_Time_List.Clear();
		
		m_SpecialStage = null;
		Play_Time = 0f;
		// 여기서 스폰 스크립트 생성 스크립트 생성
		switch ((Type_SpawnScript)m_StageInfo.StageTableName)
		{
			// Each table case takes the rows whose StageID equals StageIndex and wraps each one in
			// NPCSpawnData. An enum value with no case adds nothing and ends at the empty-list
			// error below.
			case Type_SpawnScript.NPC_Spawn_Mon:
				{
					List<DBC_NPC_Spawn_Mon> tableList = DBC_NPC_Spawn_Mon.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Mon data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Tue:
				{
					List<DBC_NPC_Spawn_Tue> tList = DBC_NPC_Spawn_Tue.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Tue data in tList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Wed:
				{
					List<DBC_NPC_Spawn_Wed> tableList = DBC_NPC_Spawn_Wed.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Wed data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Thu:
				{
					List<DBC_NPC_Spawn_Thu> tableList = DBC_NPC_Spawn_Thu.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Thu data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Fri:
				{
					List<DBC_NPC_Spawn_Fri> tableList = DBC_NPC_Spawn_Fri.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Fri data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Weekend:
				{
					List<DBC_NPC_Spawn_Weekend> tableList = DBC_NPC_Spawn_Weekend.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Weekend data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Kael:
				{
					List<DBC_NPC_Spawn_Kael> tableList = DBC_NPC_Spawn_Kael.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Kael data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Victoria:
				{
					List<DBC_NPC_Spawn_Victoria> tableList = DBC_NPC_Spawn_Victoria.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Victoria data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;

			case Type_SpawnScript.NPC_Spawn_Vanhelsing:
				{
					List<DBC_NPC_Spawn_Vanhelsing> tableList = DBC_NPC_Spawn_Vanhelsing.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Vanhelsing data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Zaha:
				{
					List<DBC_NPC_Spawn_Zaha> tableList = DBC_NPC_Spawn_Zaha.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Zaha data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Eri:
				{
					List<DBC_NPC_Spawn_Eri> tableList = DBC_NPC_Spawn_Eri.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Eri data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Zyden:
				{
					List<DBC_NPC_Spawn_Zyden> tableList = DBC_NPC_Spawn_Zyden.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Zyden data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Special:
			{
				// A special stage returns before the empty-list check, so it skips the spawn list,
				// the pools and the room manager.
				m_SpecialStage = gameObject.AddComponent<GameSpecialStageManager>();
				if (null != m_SpecialStage)
				{
					m_SpecialStage.Init();
				}
				// The hero stands in the stage from its load (the controls read it every frame), where the raid's rooms put the camera.
				Global.CurrentPlayerAttribute.InstanceCharacter();
				StartWaveUI();
				Global.gInventoryItemManager.UpdateSpecialSkill(false);
				return;
			}
			case Type_SpawnScript.NPC_Spawn_Tutorial:
				{
					// The tutorial table is taken whole, with no StageID filter.
					List<DBC_NPC_Spawn_Tutorial> tableList = DBC_NPC_Spawn_Tutorial.Select();
					foreach (DBC_NPC_Spawn_Tutorial data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
			case Type_SpawnScript.NPC_Spawn_Story:
				{
					List<DBC_NPC_Spawn_Story> tableList = DBC_NPC_Spawn_Story.Select(d => (d.StageID == StageIndex));
					foreach (DBC_NPC_Spawn_Story data in tableList)
					{
						NPCSpawnData monData = new NPCSpawnData(data);
						Approch_Time_List.Add(monData);
					}
				}
				break;
		}
		
		// For example, a stage whose table has no rows for StageIndex ends here with the table
		// error.
		if (Approch_Time_List.Count == 0)
		{
			string Msg	= string.Format("몬스터 생성 테이블 오류\nTable Error - Level : {0}", StageIndex.ToString());
			UCommonMessageBoxTypeA.Instance.SendMsg(Msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, InitError);
			return;
		}
		
		// InitPoolManager sets m_bStageLoaded, which lets Update start the pet spawn once the room
		// manager below exists.
		InitPoolManager(m_StageInfo);
		StartWaveUI();
		InitRoomManager();
		// The hero stands in the stage from its load (the controls read it every frame), where the rooms put the camera.
		Global.CurrentPlayerAttribute.InstanceCharacter();
		Global.gInventoryItemManager.UpdateSpecialSkill(false);
	}
	
	/// <summary>
	/// Callback of the error message box: it restores normal time and shows a video ad, and the
	/// stage stays unloaded.
	/// </summary>
	void InitError(bool result)
	{
		Time.timeScale = 1f;
		Debug.Log("InitError  InitError");
		GameAdsManager.Instance.ShowVideoAd();
	}
	
	public void InitPoolManager(DBC_Attribute_Stage stage)
	{
		GameSoundManager.Instance.InitSoundPool(Approch_Time_List, stage);
		GamePoolManager.Instance.Init(Approch_Time_List, stage);
		// Set only here, after both pools are filled.
		m_bStageLoaded = true;
	}
	
	private void ResetWaveManager()
	{
		// On a special stage, starting a wave only raises its warning.
		if (m_SpecialStage != null)
		{
			m_SpecialStage.Fire_Warning();
			return;
		}
		
		// A wave already running is kept, so repeated calls don't stack wave managers.
		if (m_Wave != null)
			return;
		
		m_Wave = gameObject.AddComponent<GameWaveManager>();
		m_Wave.InitWave(m_StageInfo, Approch_Time_List);
		// The clear manager gets the stage before the wave starts.
		GameClearManager.Instance.Init(m_StageInfo);
		m_Wave.StartWave();
		// Stage table number 15 sets the wave's Vanhelsing flag and moves the tutorial to
		// Tuto_Vanhelsing.
		if (m_StageInfo.StageTableName == 15)
		{
			m_Wave.Vanhelsing = true;
			GameTutorialManager.Get.ChangeState(Type_Tutorial.Tuto_Vanhelsing, 0);
		}
	}
	
	private void InitRoomManager()
	{
		GameObject objMap = GameObject.Find("MapObject");
		// Without a MapObject no room manager is made, so ResetPet is never reached from Update.
		if (objMap == null)
		{
			Debug.Log("GameStageManager MpaObject Not Found");
			return;
		}

		// The old room manager is destroyed first so that only one stays on this object.
		if (GetRoomManager != null)
		{
			Destroy(GetRoomManager);
			GetRoomManager = null;
		}
		GetRoomManager = gameObject.AddComponent<RoomManager>();
		GetRoomManager.Init(objMap, m_StageInfo.Door_Count);
	}

	/// <summary>
	/// Starts the music, then the wave; on an endfield stage it does neither.
	/// </summary>
	public void InitWave()
	{
		if (m_bEndfieldStage)
		{
			return;
		}
		
		StartBGM();
		ResetWaveManager();
	}
	
	/// <summary>
	/// Called from Update once a normal wave is cleared.
	/// </summary>
	public void EndWave()
	{
		if (m_bEndfieldStage)
		{
			return;
		}
		StopBGM();
		GameClearManager.Instance.OnWaveEnd();
	}
	
	public void ResetPet()
	{
		// Stage table 15, or a player without a pet, marks the pet as done without spawning one.
		if (m_StageInfo.StageTableName == 15)
		{
			m_bPetTrigger = true;
			return;
		}
		
		DBC_Attribute_Pet pet = Global.CurrentPlayerAttribute.Pet;
		if (pet == null)
		{
			m_bPetTrigger = true;
			return;
		}
		
		// Returning without setting m_bPetTrigger makes Update try again next frame, both here and
		// when the spawn below returns null.
		if(GamePoolManager.Instance.MainPool == null)
		{
			return;
		}

		if (null == m_DropPetActor)
		{
			Transform t = GamePoolManager.Instance.MainPool.Spawn(pet.Prefab_Name);
			if (null == t)
			{
				return;
			}
			
			PetActor obj = t.GetComponent<PetActor>();
			if (null != obj)
			{
				m_DropPetActor = obj;
			}
		}
		else
		{
			// A pet of another ID goes back to the pool, and the call repeats itself to spawn the
			// current pet.
			if (pet.ID != m_DropPetActor.PetData.ID)
			{
				GamePoolManager.Instance.MainPool.Despawn(m_DropPetActor.transform);
				m_DropPetActor = null;
				ResetPet();
			}
		}
		
		// The pet starts on the road of room 1 and heads for the current room's road, both raised
		// 0.2 on y; the trigger is set only on this path.
		if(GetRoomManager != null)
		{
			Vector3 pos = GetRoomManager.GetRoadPostionForKill(1);
			pos.y += 0.2f;
			m_DropPetActor.FirstPos = pos;
			
			Vector3 pos1 = GetRoomManager.GetRoadPostionForKill(GetRoomManager.GetCurrentRoomNumber());
			pos1.y += 0.2f;
			m_DropPetActor.TargetPos = pos1;
			
			m_DropPetActor.PetData = pet;
			
			m_DropPetActor.Init();
			
			m_bPetTrigger = true;
		}
		
	}
	
	public void DestroyPet()
	{
		if (null == m_DropPetActor)
		{
			return;
		}
		
		// Without a main pool the reference is kept.
		if(GamePoolManager.Instance.MainPool == null)
		{
			return;
		}
		
		GamePoolManager.Instance.MainPool.Despawn(m_DropPetActor.transform);
		m_DropPetActor = null;
	}
	
	public void OnMiniMapSelectMoveRoom(int index)
	{
		if (null == GetRoomManager)
		{
			return;
		}
		
		GetRoomManager.MoveCameraToDoor(index);
	}
	
	public void SetFuryMode()
	{
	}
	
	/// <summary>
	/// Expects a wave in play.
	/// </summary>
	public void OffFuryMode()
	{
		m_Wave.endCameEffect();
	}
	
	/// <summary>
	/// Nothing plays when music is turned off globally.
	/// </summary>
	public void StartBGM()
	{
		if (!Global.IsPlayBGM)
		{
			return;
		}
		
		if (null == m_objBgm)
		{
			// The first call creates the track; removing its auto-destruct lets the same object be
			// stopped and replayed.
			m_objBgm = GameSoundManager.Instance.PlaySFX("BGM_Ingame1", true);
			if (null != m_objBgm)
			{
				var source = m_objBgm.GetComponent<AudioSource>();
				source.pitch = 1f;
				
				var sound = m_objBgm.GetComponent<SoundAutoDestruct>();
				if (null != sound)
				{
					Destroy(sound);
				}
			}
		}
		else
		{
			// Later calls replay the kept track.
			var source = m_objBgm.GetComponent<AudioSource>();
			if (null != source)
			{
				source.Play();
			}
		}
	}
	
	/// <summary>
	/// Stops the track without releasing it, so StartBGM resumes the same object.
	/// </summary>
	public void StopBGM()
	{
		if (null != m_objBgm)
		{
			var source = m_objBgm.GetComponent<AudioSource>();
			if (null != source)
			{
				source.Stop();
			}
		}
	}
	
	/// <summary>
	/// Always returns the current track to the sound pool first. With b false no music is left, and
	/// the next StartBGM creates a fresh in-game track.
	/// </summary>
	public void EnableBossBGM(BossActor boss, bool b)
	{
		// 배경의 원래 음악을 끈다
		if (m_objBgm != null)
		{
			if (null != m_objBgm.audio)
			{
				m_objBgm.audio.Stop();
			}
			GameSoundManager.Instance.Despawn(m_objBgm.transform);
			m_objBgm = null;
		}
		
		if (b)
		{
			// 새로 악을 플레이한다.
			if (null == m_objBgm)
			{
				m_objBgm = GameSoundManager.Instance.PlaySFX("BGM_Boss1", true);
			}
			
			if (null != m_objBgm && null != m_objBgm.audio)
			{
				m_objBgm.audio.pitch = 1f;
				
				var sound = m_objBgm.GetComponent<SoundAutoDestruct>();
				if (null != sound)
				{
					Destroy(sound);
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the same row as GetStageInfo.
	/// </summary>
	public DBC_Attribute_Stage GetStageData()
	{
		return (DBC_Attribute_Stage)this.GetStageInfo();
	}
	
	private void Awake()
	{
		this._init_manager();
	}
	
	private void OnEnable()
	{
		this._init_object();
	}
	
	private void Update()
	{
		this._util_object();
	}

	// The level's wave manager under the names the actors, states and panels use for it.
	public GameWaveManager CurrentStage { get { return m_Wave; } }

	// The ending flag (set when the player dies or the stage ends, cleared on a continue), as the heroes read it.
	public bool IsGameEnd { get { return m_bSpecialEnding; } }
	/// <summary>
	/// These three return the same flag as IsGameEnd, so setting SpecialEnding changes all four.
	/// </summary>
	public bool gameEnd { get { return m_bSpecialEnding; } }
	public bool IsStageEnd { get { return m_bSpecialEnding; } }
	public bool IsStageClear { get { return m_bSpecialEnding; } }

	public bool AffectCameraZoom = false;
	public bool AllGameOver = false;
	public bool BKillUpdate = false;
	public bool IsGameStart = false;
	public bool IsGameOver = false;
	public bool IsPreviewMode = false;
	public bool _isBossDead = false;
	public bool bAlwaysShowBoss = false;
	public bool m_bArenaLogic = false;
	public GameObject laboratoryExit = null;

	/// <summary>True while a boss of the wave in play is in its spawn sequence.</summary>
	public bool IsBossSpawn
	{
		get { return null != m_Wave && null != m_Wave.actorMng && m_Wave.actorMng.IsBossStateSpawn(); }
	}

	public DBC_Attribute_Stage GetCurrentStage()
	{
		return m_StageInfo;
	}


	/// <summary>Names the stage a looted item came from.</summary>
	public string GetStageName()
	{
		// Empty until a stage row is loaded.
		if (null == m_StageInfo)
			return string.Empty;
		return m_StageInfo.StageTitle_Eng;
	}

	/// <summary>The first boss of the wave in play, or null.</summary>
	public BossActor cur_Boss
	{
		get
		{
			if (null == m_Wave || null == m_Wave.actorMng || m_Wave.actorMng.Boss_Actors.Count == 0)
				return null;
			return m_Wave.actorMng.Boss_Actors[0];
		}
	}

	public UJoystick Joystick
	{
		// Searches the scene on every access.
		get { return FindObjectOfType(typeof(UJoystick)) as UJoystick; }
	}

	public SceneGame SceneGameScript
	{
		get { return Global.FindGameScene(); }
	}

	/// <summary>A boss of the wave died: the stage's clear manager counts the boss kill.</summary>
	public void CheckStageWaveClear()
	{
		GameClearManager.Instance.OnBossKill();
	}
}
