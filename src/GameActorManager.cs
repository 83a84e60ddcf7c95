/*
 * Tracks a stage's actors in three lists (regular actors, rescue actors and bosses) and creates
 * them from spawn data through the shared pool, placing each at a room door. Each frame, Update
 * removes every entry that reports its end: it returns the entry to the pool and updates the
 * minimap, the clear counter and the spawn-skip list. Stage-wide effects such as stun, slow, stop,
 * skip and area damage are applied by looping over these same lists. Init should run after
 * "UIGameRoot" exists and before spawning, so the minimap is found and the boss list, flags and
 * skip list start empty. The short public methods at the end only forward to the On... methods and
 * lookups above them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 모든 액터를 관리한다.
/// 관리하는 액터는
/// 스테이지 파일에서 스폰되는 모든 액터와 리소그 구조요구 오브젝트를 관리합니다.
/// </summary>
public class GameActorManager : MonoBehaviour
{
	/// <summary>
	/// Stays null when Init finds no "UIGameRoot"; Update, GameOver and SpawnMiniMapActor skip
	/// minimap work in that case.
	/// </summary>
	private UMiniMap 		m_MiniMap;
	/// <summary>
	/// Seconds left for the fast minimap flag. OnStun sets it from milliseconds and Update counts
	/// it down.
	/// </summary>
	private float			m_FuryModeTime;
	// 탄막 Mode 중
	private bool m_bFuryMode;
	/// <summary>
	/// Set by OnStun or the property below; Update clears it once m_FuryModeTime reaches zero.
	/// </summary>
	private bool m_bFastMoveMinimapActor;
	/// <summary>
	/// SpawActor reads this to call ApplyFast on new actors and to pass the mode to the minimap.
	/// OnFuryMode and OffFuryMode also change it.
	/// </summary>
	public bool FuryMode
	{
		get { return m_bFuryMode; }
		set { m_bFuryMode = value; }
	}
	// 스테이지 내 존재 하는 주인공 타이틀의 자동 적 일반 몹 및 오브젝트.
	private List<GameActor> m_ActorList = new List<GameActor>();

	// 스테이지 내에 구조요청하는 모든 NPC 목록.
	private List<GameActor> m_RescueList = new List<GameActor>();

	//-------------------------------- 보스 리스트 ---------------------------//
	public List<BossActor>	Boss_Actors = new List<BossActor>();
	//------------------------------------------------------------------------//
	public List<GameActor> GetAllActors()
	{
		// Returns the manager's own list, not a copy, so anything a caller adds or removes is what
		// Update will process.
		return m_ActorList;
	}

	/// <summary>
	/// Also the live list. Update returns its ended entries to the pool without touching the
	/// minimap or the counters.
	/// </summary>
	public List<GameActor> GetRescueActors()
	{
		return m_RescueList;
	}

	//------------------------- [시간 멈춤 스킬] 처리에 쓰임 ---------------------//
	// spawwnWave 객체
	private List<GameObject> m_SpawnWaveList = new List<GameObject>();

	/// <summary>
	/// Update turns this back to false on its own once the OnStun countdown ends.
	/// </summary>
	public bool bFastMoveMinimapActor
	{
		get { return m_bFastMoveMinimapActor; }
		set { m_bFastMoveMinimapActor = value; }
	}

	/// <summary>
	/// Runs for every ended actor and boss, but only objects registered by AddSpanwSkipActor change
	/// anything. When the list empties, the wave manager's flag is cleared. For example, with two
	/// skip actors spawned, the first one ending leaves a count of 1 and the flag stays on; the
	/// second brings it to 0 and clears it.
	/// </summary>
	private void CheckSpawnSkipEnd(GameObject actor)
	{
		if (m_SpawnWaveList.Contains(actor))
		{
			m_SpawnWaveList.Remove(actor);
		}
		else
			return;

		// 화면에서 스킬이 사용중인 객체가 없다면 스킬 종료 처리
		if( 0 >= m_SpawnWaveList.Count )
		{
			GameStageManager.Instance.Get_WaveManager.bSkipActor = false;
		}
	}

	/// <summary>
	/// Each registration sets the wave manager's flag again, so it stays on while any registered
	/// object remains.
	/// </summary>
	private void AddSpanwSkipActor(GameObject actor)
	{
		m_SpawnWaveList.Add(actor);
		GameStageManager.Instance.Get_WaveManager.bSkipActor = true;
	}
	//-----------------------------------------------------------------------------//
	// attach 되어 있을때는 갱신 요하지 않음.
	public void InsertActor(GameActor actor)
	{
		// No duplicate check is made here; SetNewActor is the checked route.
		m_ActorList.Add(actor);
	}


	//-----------------------------------------------------------------------------//
	void Start()
	{
	}

	//------------------------------------------------------------------------//
	private void Update()
	{
		// 몬스터 및 임시 오브젝트/중립 NPC 제거.
		for (int i = m_ActorList.Count - 1; i >= 0; i--)
		{
			// The loop runs from the end so that RemoveAt(i) never shifts entries not yet visited.
			// An ended actor leaves the skip list, is counted, leaves the minimap and is destroyed
			// while still in the list, and only then goes back to the pool and out of the list.
			if (m_ActorList[i].GetEnd())
			{
				CheckSpawnSkipEnd(m_ActorList[i].gameObject);

				// Only actors carrying SpawnData are counted. SpawActor sets it, while InsertActor
				// and SetNewActor accept actors that may not have it.
				if (null != m_ActorList[i].SpawnData)
				{
					GameClearManager.Instance.IncreaseDespawnCount();
				}

				// 미니맵 처리
				if (null != m_MiniMap)
				{
					m_MiniMap.DespawnActor(m_ActorList[i]);
				}

				// DestroyActor runs before the pool Despawn, while the actor is still reachable
				// through the list.
				m_ActorList[i].DestroyActor();

				// Cell에서 빠짐.
				GamePoolManager.Instance.MainPool.Despawn(m_ActorList[i].transform);

				// stage에서 빠짐.
				m_ActorList.RemoveAt(i);
			}
		}

		// 헬파이어 제거
		for (int i = m_RescueList.Count - 1; i >= 0; i--)
		{
			// Ended rescue actors are only returned to the pool and removed. There is no counter,
			// minimap or skip-list step for them.
			if (m_RescueList[i].GetEnd())
			{
				// Cell에서 빠짐.
				GamePoolManager.Instance.MainPool.Despawn(m_RescueList[i].transform);

				// stage에서 빠짐.
				m_RescueList.RemoveAt(i);
			}
		}


		// 보스 몬스터 제거

		if (null != Boss_Actors)
		{
			// An ended boss counts toward clearing only when IsSpawInWave is set. SpawActor sets
			// that flag; a direct SpawnBoss call leaves it false.
			for (int i = Boss_Actors.Count - 1; i >= 0; i--)
			{
				if (Boss_Actors[i].IsEnd)
				{
					if (true == Boss_Actors[i].IsSpawInWave)
					{
						GameClearManager.Instance.IncreaseDespawnCount();
					}

					CheckSpawnSkipEnd(Boss_Actors[i].gameObject);
					
					Boss_Actors[i].DestroyActor();

					// Cell에서 빠짐.
					GamePoolManager.Instance.MainPool.Despawn(Boss_Actors[i].transform);

					// stage에서 빠짐.
					Boss_Actors.RemoveAt(i);
				}
			}
		}

		// Stun 처리
		if (m_bFastMoveMinimapActor)
		{
			// Example: OnStun(3000) sets 3.0 seconds. At 60 frames per second each frame subtracts
			// about 0.0167, so the flag clears after about 180 frames. m_bFuryMode is not
			// affected.
			m_FuryModeTime -= Time.deltaTime;
			if (m_FuryModeTime <= 0.0f)
			{
				m_bFastMoveMinimapActor = false;
			}
		}
	}

	//-----------------------------------------------------------------------------//
	public void Init()
	{
		// 스테이지 정보 세팅됨.

		// 객체 생성이 이 메소드 호출 이후에 호출되면 미니맵 정보가 변경되는 문제
		GameObject obj_roots = GameObject.Find("UIGameRoot");
		// Returning here leaves the bosses, flags and skip list from before untouched, because all
		// the resets come below.
		if(null == obj_roots)
			return;

		// The minimap is sized by the current stage's Door_Count, so the wave manager's stage info
		// must already be set.
		m_MiniMap = obj_roots.GetComponentInChildren<UMiniMap>();
		m_MiniMap.Init(GameStageManager.Instance.Get_WaveManager.AttributeStageInfo.Door_Count);

		// Only the boss list is cleared here; m_ActorList and m_RescueList keep whatever they
		// hold.
		Boss_Actors.Clear();

		m_bFuryMode = false;
		m_bFastMoveMinimapActor = false;
		m_FuryModeTime = 0.0f;

		m_SpawnWaveList.Clear();
		return;
	} // Init()

	//-----------------------------------------------------------------------------//
	public void GameOver()
	{
		// 주인공 액션 초기화.
		if( PlayerType.PT_ZAHA == Global.CurrentPlayerAttribute.Char.Class )
		{
			((PlayerZaha)Global.CurrentPlayerAttribute.playerActor).ClearCharms();
		}

		// 몬스터 액션부터 초기화
		foreach (GameActor actor in m_ActorList)
		{
			// Ends casting and resets every regular and rescue actor. Bosses are not visited.
			actor.CastingComplete();
			actor.OnAttackMeNormal();
		}

		foreach (GameActor actor in m_RescueList)
		{
			actor.CastingComplete();
			actor.OnAttackMeNormal();
		}

		// 몬스터 사라지기 
		// 스테이지가 넘어가기 때문에 처리 안해도 됨.

		// 미니 맵 삭제
		if( null != m_MiniMap )
		{
			// The minimap is told about the game over only if Init found it.
			m_MiniMap.GameOver();
		}
	}

	//-------- 스폰 처리 테이블 --------------------//
	
	//------------------------------------------------------------------------//
	public void SpawActor( NPCSpawnData info )
	{
		// Ability 정보에 기본 정보가 있음.
		DBC_Attribute_NPCAbility 	atbNPC = DBC_Attribute_NPCAbility.GetById(info.NPCAbilityID);
		// The ability and AI records are looked up by the IDs in the spawn data, and NPCData is
		// built from both.
		DBC_Attribute_NPCAI			atbNPCAI = DBC_Attribute_NPCAI.GetById(info.NPCAIID);
		NPCData npcData = new NPCData(atbNPC, 
										atbNPCAI);

		if( null == npcData )
			return;

		// Prefab 존재 여부
		if( false == string.IsNullOrEmpty( npcData.PrefabName ) )
		{
			// Spawn
			Transform newActor = GamePoolManager.Instance.MainPool.Spawn(npcData.PrefabName);

			// Spawn이 정상적으로 진행됨.
			if (null != newActor)
			{
				// GameActor component가 있다면 이는 일발적인 몬스터류
				// BossActor는 GameActor component가 없음.
				GameActor actor = newActor.GetComponent<GameActor>();
				// Only prefabs with a GameActor component are set up here. Bosses come in through
				// SpawnBoss in the boss part below.
				if( null != actor )
				{
					// Door_GroupNumber 0 is the value GetFrontActor, GetDoorActors and
					// IsSameDoorActorKnock treat as "no door".
					int Door_GroupNumber=0;
					actor.SetAttribute(npcData);
            		
					// When info.IR is set, a random group is picked. The int Range excludes its
					// maximum, so with 3 groups the result is 1, 2 or 3. Otherwise the fixed
					// Door_Num is used.
					if(info.IR)
					{
						Door_GroupNumber = UnityEngine.Random.Range(1, GameStageManager.Instance.Get_WaveManager.GetDBCStageGroupCount()+1);
					}
					else
                    {
                        Door_GroupNumber = info.Door_Num;
                    }

					// [CLIENT]<DEBUG>
					info.PresentID = Door_GroupNumber;

					// The chosen group is stored both in DoorID and in SpawnData.PresentID.
					// GetFrontActor and GetDoorActors match on PresentID, while
					// IsSameDoorActorKnock matches on DoorID.
					actor.DoorID = Door_GroupNumber;
					actor.PositionType = info.Pos;

                    // 패치처리
                    actor.SpawnData = info;
					// Knock_Time from the spawn data becomes the artifact's saveTime.
					actor.mArtifact = new GameActor.ActorArtifact { saveTime = info.Knock_Time };

					// These run only after the attribute, door, position type and spawn data are
					// assigned.
					actor.__SetData();
					actor.Init();

					// UI 출력 옵션
					actor.MaxHP = GameStageManager.Instance.Get_WaveManager.GetRateHpUsePcLevel(actor.MaxHP, info.iPlusAttributePcLevelRate);
	
					// minmap에 actor 삽입.
					if( true == m_bFuryMode )
					{
						// Actors spawned during fury mode start fast right away.
						actor.ApplyFast();
					}

					// RoomManager is expected on this same GameObject.
					RoomManager RoomManager = this.GetComponent<RoomManager>();
					GameObject obj_create_door = null;
					obj_create_door = RoomManager.GetDoorByGroupID( Door_GroupNumber );
					// 없으면 오른쪽 도어 
					if( null == obj_create_door )
					{
						// If the group has no door, its right door is used instead.
						obj_create_door = RoomManager.GetRightDoorByGroupID( Door_GroupNumber );
					}
					if( null == obj_create_door )
					{
						// With no door at all, the actor goes back to the pool. The method then
						// returns, so the child, boss and tutorial parts of this spawn data are
						// skipped too.
						Debug.Log( "Door Error-Not Exist Door: " + Door_GroupNumber);
						GamePoolManager.Instance.MainPool.Despawn(actor.transform);
						
						return;
					}

					// A nonzero ground height is raised by 0.5; a result of exactly 0 falls back
					// to the door's own y. For example, ground 2.0 gives 2.5, while ground 0 with
					// a door at y 1.2 gives 1.2.
					float terrainDistance = Global.GetGroundHeight( obj_create_door.transform.position );
					
					if( terrainDistance != 0f )
						terrainDistance += 0.5f;
					else
					{				
						terrainDistance = obj_create_door.transform.position.y;
					}

					Vector3 pos = obj_create_door.transform.position;

					pos.y = terrainDistance;

					// x and z come from the door, y from the height above, and the rotation copies
					// the door's.
					newActor.transform.position = pos;
					newActor.transform.rotation = obj_create_door.transform.rotation;
					
					// 스킬 처리 조건
					if( info.bSkipFSM )
					{
						// The actor is registered so the wave manager's skip flag stays on until
						// Update sees it end.
						AddSpanwSkipActor(actor.gameObject);
					}
					
					// 임시 수정
					m_ActorList.Add(actor);
	
					// The minimap entry is added after the list insert and uses the current fury
					// flag.
					SpawnMiniMapActor(actor);	
				}
			}
		}

		// 서브 객체
		if( 0 != info.HalloweenChild )
		{
			// Ability 정보에 기본 정보가 있음.
			atbNPC = DBC_Attribute_NPCAbility.GetById(info.HalloweenChild);
			
			// The child gets no AI record and is marked IsRescue. It goes into the rescue list
			// without a door position, minimap entry or SpawnData.
			NPCData subNpcData = new NPCData(atbNPC, 
										null);
	
			if( null == npcData )
				return;
	
			// Prefab 존재 여부
			if( false == string.IsNullOrEmpty( subNpcData.PrefabName ) )
			{
				// Spawn
				Transform newActor = GamePoolManager.Instance.MainPool.Spawn(subNpcData.PrefabName);
	
				// Spawn이 정상적으로 진행됨.
				if (null != newActor)
				{
					// GameActor component가 있다면 이는 일발적인 몬스터류
					// BossActor는 GameActor component가 없음.
					GameActor actor = newActor.GetComponent<GameActor>();
					if( null != actor )
					{
						actor.SetAttribute(subNpcData);
	
						actor.IsRescue = true;
						actor.__SetData();
						actor.Init();
						
						// 임시 수정
						m_RescueList.Add(actor);
					}
				}
			}
		}

		// 보스 객체
		if( 0 != info.SubTempBossID )
		{			
			// SpawnBoss has already added the boss to Boss_Actors. Marking it here makes its end
			// count toward clearing in Update.
			BossActor boss = SpawnBoss( info.SubTempBossID );
			if( null != boss )
			{
				boss.IsSpawInWave = true;
				
				// gauge 
				Transform gauge = GamePoolManager.Instance.MainPool.Spawn("BossGauge");
				if( null != gauge )
				{
					// The gauge is attached to the boss's "GaugePos" child when it exists;
					// otherwise it stays where the pool spawned it, unparented.
					GameObject gaugePosObj = Global.FindChildObject( boss.gameObject, "GaugePos");
					if( null != gaugePosObj )
					{
						gauge.position = gaugePosObj.transform.position;
						gauge.parent = gaugePosObj.transform;
					}
					// The boss and its gauge reference each other, so the gauge can follow the
					// boss and the boss can reach its UI.
					UBossUI bossGauge = gauge.GetComponent<UBossUI>();
					if( null != bossGauge )
					{
						bossGauge.boss = boss;
						bossGauge.SetEnable(true);
						boss.Boss_UI = bossGauge;
					}
				}

				// 보스 알림 출력
				SceneGame sg = Global.GetSceneGame();
				if( null != sg )
				{
					// The intrusion message is shown for 3 seconds if a game scene exists.
					sg.ViewIntrusionMessage(3f);
				}

				// 보스 skip id 설정
				if( info.bSkipFSM )
				{
					AddSpanwSkipActor(boss.gameObject);
				}
				

				// This stops every other actor and boss, makes the player immortal and tints the
				// screen, while the new boss keeps running. Nothing in this method turns it off;
				// OnSkipActor(false, ...) or SetActiveEnemyLIst(true, ...) does.
				OnSkipActor(true, boss);
			}
		}
		
		if( 0 != info.TutorialType )
		{
			// Any nonzero TutorialType is cast straight to the tutorial enum and switches the
			// tutorial state.
			GameTutorialManager.Get.ChangeState((Type_Tutorial)info.TutorialType);
		}
	}

	//-----------------------------------------------------------------------------//
	// 보스 액터 스폰
	public BossActor SpawnBoss( int boss_id, bool second = false )
	{
		// 테이블에서 정보를 읽어옴.
		DBC_Attribute_Boss AtbBoss = DBC_Attribute_Boss.GetById(boss_id);
		// Returns null when the record is missing or the pool spawn fails. A prefab without a
		// BossActor is returned to the pool first. Only a successful boss is added to Boss_Actors.
		if( null == AtbBoss )
		{
			return null;
		}

		// spawn.
		Transform newActor = GamePoolManager.Instance.MainPool.Spawn(AtbBoss.prefab_Name);
		if (null == newActor)
		{
		    return null;
		}

		
		// spawn이 제대로 되었따면 BossActor가 존재해야 한다. 아니면 에러.
		BossActor boss_prefab = newActor.GetComponent<BossActor>();
		if( null == boss_prefab )
		{
			GamePoolManager.Instance.MainPool.Despawn(newActor);
			return null;
		}

		// Cleared here; SpawActor sets it back to true for wave bosses after this returns.
		boss_prefab.IsSpawInWave = false;
		// boss attribute
		boss_prefab.Attribute_Boss = AtbBoss;

		// The second flag is stored before InitializeActor runs.
		boss_prefab.IsSecondBoss = second;

		boss_prefab.InitializeActor();
		Boss_Actors.Add( boss_prefab );
		
		return boss_prefab;
	}

	//------------------------------------------------------------------------//
	// A boss of this stage has been spawned (it stays in Boss_Actors until it has disappeared).
	public bool BossSpawn()
	{
		// True while any boss is listed, including one that has ended but that Update has not yet
		// removed.
		return 0 < Boss_Actors.Count;
	}

	//------------------------------------------------------------------------//
	public bool IsBossStateSpawn()
	{
		// True as soon as one boss is in the SPAWN state.
		foreach(var boss in Boss_Actors)
		{
			if( eState.SPAWN == boss.GetCurrentState() )
			{
				return true;
			}
		}

		return false;
	}

	//------------------------------------------------------------------------//
	public bool bIsClearBossHp()
	{
		// Returns false when there are no bosses. Otherwise it is true only when every listed boss
		// has HP at or below 0; for example, bosses at 0 and 5 give false.
		if( null == Boss_Actors )
			return false;
		
		if( 0 == Boss_Actors.Count )
			return false;
		
		foreach(BossActor boss in Boss_Actors)
		{
			if( 0 < boss.Boss_HP )
			{
				return false;
			}
		}
		return true;
	}

	//------------------------------------------------------------------------//
	public void OnSkipActor( bool skip, BossActor except_boss)
	{
		// bSkipFSM 처리
		foreach (GameActor actor in m_ActorList)
		{
			// Sets the skip flag on all regular and rescue actors with no exceptions.
			actor.bSkipFSM = skip;
		}

		foreach (GameActor actor in m_RescueList)
		{
			actor.bSkipFSM = skip;
		}
		
		foreach(BossActor boss in Boss_Actors)
		{
			// The excepted boss keeps both its skip flag and its animation speed.
			if( except_boss == boss )
				continue;

			boss.bSkipFSM = skip;

			// animation 처리
            if (null != boss.Anim)
            {
                if (skip)
                {
                    // A speed of 0 freezes the boss's animator. Unskipping sets the speed to 1,
                    // not to whatever it was before.
                    boss.Anim.speed = 0.0f;
                }
                else
                {
                    boss.Anim.speed = 1.0f;
                }
            }
		}
		// 주인공 무적 처리 추가
		Global.CurrentPlayerAttribute.playerActor.imortal = skip;
		
		if( skip )
		{
			// Skipping gives the player 10 immortal time and turns the immortal flag on;
			// unskipping sets both off.
			Global.CurrentPlayerAttribute.playerActor.ImortalTime = 10.0f;
		}
		else
		{
			Global.CurrentPlayerAttribute.playerActor.ImortalTime = 0.0f;
		}

		// 화면 연출 Effect
		if( null != GameStageManager.Instance.Get_WaveManager )
		{
			// The wave manager's skip color follows the skip state whenever a wave manager exists.
			GameStageManager.Instance.Get_WaveManager.skip_Stop_Color = skip;
		}
	}


	//-----------------------------------------------------------------------------//
	public bool IsActorExist()
	{
		// 마지막 몬스터에 죽을때 이 체크에서 걸림.
		if( 0 < m_ActorList.Count || 0 < Boss_Actors.Count)
		{
			// Rescue actors are not counted here, only regular actors and bosses.
			return true;
		}

		return false;
	}
	
	//-----------------------------------------------------------------------------//
	public bool IsActorOnly()
	{
		// Logs the count on every call. Returns true for exactly one regular actor, and bosses are
		// ignored.
		Debug.Log("Group Count: " + m_ActorList.Count);
		if( 1 == m_ActorList.Count)
		{
			return true;
		}
		return false;
	}

	//------------------------------------------------------------------------//
	private void SpawnMiniMapActor( GameActor actor )
	{
		if( null != m_MiniMap )
		{
			// The minimap receives the current fury flag along with the actor.
			m_MiniMap.SpawnActor( actor, m_bFuryMode );
		}
	}

	//-----------------------------------------------------------------------------//
	public void DeleteMinimapActor( GameActor actor )
	{
		// Removes only the minimap entry; the actor stays in m_ActorList.
		m_MiniMap.DespawnActor( actor );
	}

	//-----------------------------------------------------------------------------//
	// 같은 도어의 다른 몬스터가 넉백 중인지 확인
	public bool IsSameDoorActorKnock( GameActor actor )
	{
		// An actor with door 0 or without SpawnData never matches.
		if( 0 == actor.DoorID )
			return false;

		if( null == actor.SpawnData )
			return false;

		foreach (GameActor other in m_ActorList)
		{
			if( actor == other )
				continue;

			// Another actor matches only if it has the same nonzero DoorID, eState above 0 and is
			// currently in KNOCK.
			if( 0 != other.DoorID && other.DoorID == actor.DoorID &&
				other.myCT.eState > 0 && eState.KNOCK == other.GetCurrentState() )
			{
				return true;
			}
		}

		return false;
	}

	//-----------------------------------------------------------------------------//
	// 화면 안에 보이는 구조 NPC 목록
	public List<GameActor> GetRescueActorInScreen()
	{
		// A new list is built on each call, so callers may keep or change it freely.
		List<GameActor> ret_list = new List<GameActor>();
		ret_list.Clear();

		foreach (GameActor actor in m_RescueList)
		{
			// view_pos.z above 0 keeps only actors in front of the camera, since
			// WorldToScreenPoint also gives screen coordinates for points behind it. The strict
			// comparisons leave out the edge pixels.
			Vector3 view_pos = Camera.main.transform.InverseTransformPoint(actor.transform.position);
			Vector3 screen_pos = Camera.main.WorldToScreenPoint(actor.transform.position);

			if( screen_pos.x > 0f && screen_pos.x < Screen.width &&
				screen_pos.y > 0f && screen_pos.y < Screen.height &&
				view_pos.z > 0f )
			{
				ret_list.Add( actor );
			}
		}

		return ret_list;
	}

	//-----------------------------------------------------------------------------//
	public GameActor GetCloseRescueActor( Vector3 pos )
	{
		// Only rescue actors in STAND are considered, and they must be closer than 100000. On
		// equal distance the earlier one in the list wins.
		float closedist = 100000.0f;
		GameActor target = null;

		foreach (GameActor actor in m_RescueList)
		{
			if (eState.STAND == actor.GetCurrentState())
			{
				float dist = Mathf.Abs(Vector3.Distance(actor.transform.position, pos));
				
				if (dist < closedist)
				{
					target = actor;
					closedist = dist;
				}
			}
 
		}

		return target;
	}

	//-----------------------------------------------------------------------------//
	public GameActor GetFrontActor( int door )
	{
		// Door 0 returns null. "Front" here means the first actor in list order whose PresentID
		// matches, which is the one added earliest.
		if( 0 == door )
			return null;
		
		// is compitable Array
		List<GameActor> target = m_ActorList.FindAll(d => (null != d.SpawnData && d.SpawnData.PresentID == door));

		if( 0 < target.Count )
		{
			return target[0];
		}

		// target을 못찾으면 null로 반환한다.
		return null;
	}

	//-----------------------------------------------------------------------------//
	public GameActor GetCloseActor(Vector3 pos, GameObject e_actor)
	{
		GameActor target = null;
		float closedist = 10000.0f;

		foreach (GameActor actor in m_ActorList)
		{
			// Skips actors that have ended, are not visible, have eState at or below 0 or are not
			// Targeting_Active. The rest must be closer than 10000.
			if( true == actor.GetEnd() || false == actor.IsMeshVisible() || actor.myCT.eState <= 0 || false == actor.Targeting_Active )
			{
				continue;
			}

			// 자신의 actor는 아니어야 한다.
			if( null != e_actor &&
				actor.gameObject == e_actor )
			{
				continue;
			}


			float dist = Vector3.Distance(actor.transform.position, pos);

			if (dist < closedist)
			{
				target = actor;
				closedist = dist;
			}
		}

		return target;
	}

	//-----------------------------------------------------------------------------//
	public GameObject GetCloseTargetActor( Vector3 pos, GameObject e_target )
	{
		// Unlike GetCloseActor, the only filter here is mesh visibility, so ended actors may still
		// be chosen. The distance limit is again 10000.
		GameActor target = null;
		float closedist = 10000.0f;

		foreach (GameActor actor in m_ActorList)
		{
			// 자신이면 넘어 간다.
			if( null != e_target &&
				actor.gameObject == e_target )
			{
				continue;
			}
		
			if( actor.IsMeshVisible() )
			{
				float dist = Vector3.Distance(actor.transform.position, pos);
	
				if (dist < closedist)
				{
					target = actor;
					closedist = dist;
				}
			}
		}
		
		// target이 nul이면 몬스터를 찾지 못한것이닌 빈 오브젝트를 넘겨준다.
		if( null == target )
		{
			// With no regular actor found, the nearest standing rescue actor is returned instead,
			// using its own 100000 limit.
			GameActor res_actor = GetCloseRescueActor( pos );
			if( null != res_actor )
				return res_actor.gameObject;

			return null;
		}

		return target.gameObject;
	}

	//-----------------------------------------------------------------------------//
	public List<GameActor> GetDoorActors( int door )
	{
		// Door 0 gives null, while an unmatched door gives an empty list, so callers must handle
		// both.
		if( 0 == door )
			return null;
		
		// is compitable Array
		List<GameActor> target = m_ActorList.FindAll(d => (null != d.SpawnData && d.SpawnData.PresentID == door));

		return target;
	}

	//-----------------------------------------------------------------------------//
	public void OnStun( int time )
	{
		// 몬스터 stun 처리
		foreach (GameActor actor in m_ActorList)
		{
			// Time is in milliseconds. Regular actors and bosses are stunned; rescue actors are
			// not.
			actor.OnStun((int)time);
		}

		// 보스 stun 처리
		if (Boss_Actors != null)
		{
			foreach (BossActor boss in Boss_Actors)
			{
				boss.OnStun((int)time);
			}
		}

		// 미니맵 작동 처리
		m_bFastMoveMinimapActor = true;
		// Example: 2500 milliseconds becomes 2.5 seconds, which is both the minimap countdown and
		// what the wave manager receives.
		m_FuryModeTime = (float)time / 1000.0f;

		// 주인공의 분노게이지 처리
		GameStageManager.Instance.Get_WaveManager.OnStun(m_FuryModeTime);
	}

	//-----------------------------------------------------------------------------//
	public List<GameObject> GetActorsInSight(Vector3 ref_pos, float radius )
	{
		// Only the x distance is compared, so y and z are ignored. With ref x 10 and radius 3,
		// actors from x 7 to 13 inclusive are included.
		List<GameObject> ret_list = new List<GameObject>();
		ret_list.Clear();

		foreach (GameActor actor in m_ActorList)
		{
			if( Mathf.Abs(ref_pos.x - actor.transform.position.x) <= radius
				&& ( false == actor.GetEnd() && actor.IsMeshVisible() && actor.myCT.eState > 0 ) )
			{
				ret_list.Add( actor.gameObject );
			}
		}

		// Bosses must also be rendered, have HP above 0 and have IsTransparentAttack set.
		foreach (BossActor boss_actor in Boss_Actors)
		{
			if( null != boss_actor &&
				Mathf.Abs(ref_pos.x - boss_actor.transform.position.x) <= radius 
				&& boss_actor.IsRender() && boss_actor.Boss_HP > 0.0f &&
				true == boss_actor.IsTransparentAttack)
			{
				ret_list.Add( boss_actor.gameObject );
			}
			
			// 분신까지 처리
			List<BossActor> boss_clone_actors = boss_actor.GetBossClone();
			// Clones are checked for every listed boss, whether or not that boss itself passed the
			// test.
			foreach (BossActor boss_actor2 in boss_clone_actors)
			{
				if( null != boss_actor &&
					Mathf.Abs(ref_pos.x - boss_actor2.transform.position.x) <= radius 
					&& boss_actor2.IsRender() && boss_actor2.Boss_HP > 0.0f &&
					true == boss_actor2.IsTransparentAttack)
				{
					ret_list.Add( boss_actor2.gameObject );
				}
			}
		}

		foreach (GameActor enemy_actor in m_RescueList)
		{
			// Rescue actors are filtered the same way as regular actors.
			if( Mathf.Abs(ref_pos.x - enemy_actor.transform.position.x) <= radius
				&& ( false == enemy_actor.GetEnd() && enemy_actor.IsMeshVisible() && enemy_actor.myCT.eState > 0 ) )
			{
				ret_list.Add( enemy_actor.gameObject );
			}
		}

		return ret_list;
	}

	//-----------------------------------------------------------------------------//
	public GameObject GetFrontAirActors(Vector3 pos, float radius )
	{
		foreach (GameActor actor in m_RescueList)
		{
			// min_pos takes the actor's own z, so the distance is measured in the x-y plane only.
			Vector3 min_pos = new Vector3(pos.x, pos.y, actor.transform.position.z);

			if( Mathf.Abs(Vector3.Distance(min_pos, actor.transform.position)) <= radius
				&& ( false == actor.GetEnd() && actor.IsMeshVisible() && actor.myCT.eState > 0 ) )
			{
				// The first match in list order is returned, not the closest one.
				return actor.gameObject;
			}
		}

		return null;
	}

	
	//-----------------------------------------------------------------------------//
	public void OnAllActorDamage( float dmage, bool bViewActor = true  )
	{
		// When bViewActor is true, invisible actors are skipped. Rescue actors never take this
		// damage.
		foreach (GameActor actor in m_ActorList)
		{
			// 보이지 않는 객체는 몬스터는 통과. NPC는 인정
			if( true == bViewActor && false == actor.IsMeshVisible() )
			{
				continue;
			}

			if( actor.myCT.eState <= 0 )
			{
				continue;
			}

			// 쉴드 체력 적용으로 시작
			actor.OnDamage( dmage, actor.transform.position, false );
		}

		foreach (BossActor boss_actor in Boss_Actors)
		{
			// Bosses with eState at or below 0, or ones that have ended, are skipped. The rest
			// take the damage through OnHit rather than OnDamage.
			if( boss_actor.myCT.eState <= 0 )
			{
				continue;
			}

			if( boss_actor.IsEnd )
				continue;

			// 쉴드 체력 적용으로 시작
			boss_actor.OnHit( dmage, boss_actor.transform.position, false );
		}

	} // OnAllActorDamage()

	//---------------------------------------------------------------------//
	// 슬로우
	//---------------------------------------------------------------------//
	public void OnSlow( int time )
	{
		// Sets the slow end in seconds. For example, at Time.time 40 with 1500 milliseconds,
		// Check_SlowSpeedAtive stays true until 41.5. Only regular actors are slowed, then the
		// minimap is told.
		m_SlowEndTime = Time.time + time / 1000.0f;
		foreach (GameActor actor in m_ActorList)
		{
			actor.OnSlow(time, true);
		}

		m_MiniMap.OnSlow();

	} // OnSlow()

	//---------------------------------------------------------------------//
	// 멈춤
	//---------------------------------------------------------------------//
	public void OnStop( int time )
	{
		// Only regular and rescue actors with eState above 0 and TitleType 0 become groggy, for
		// time/1000 seconds.
		foreach (GameActor actor in m_ActorList)
		{
			if( actor.myCT.eState <= 0 )
			{
				continue;
			}

			// 구조물 groggy 처리. (주인공 타이틀 속성으로 판단됨.)
			if( 0 == (byte)actor.myCT.TitleType )
			{
				actor.OnGroggy( (float)((float)time / 1000.0f) );
			}
		}

		foreach (GameActor enemy in m_RescueList)
		{
			if( enemy.myCT.eState <= 0 )
			{
				continue;
			}

			// 구조물 groggy 처리. (주인공 타이틀 속성으로 판단됨.)
			if( 0 == (byte)enemy.myCT.TitleType )
			{
				enemy.OnGroggy( (float)((float)time / 1000.0f) );
			}
		}

		foreach (BossActor boss in Boss_Actors)
		{
			// Only a boss HP of exactly 0 is skipped; every other boss gets OnStop with the raw
			// milliseconds.
			if( 0.0f == boss.Boss_HP )
			{
				continue;
			}

			boss.OnStop((int)time);
		}
	} // OnStop()

	//------------------------------------------------------------------------//
	public void OnFuryMode()
	{
		// The guard stops a repeated alarm and message while fury mode is already on.
		if( true == m_bFuryMode )
			return;

		// Invoke finds FastBGM by its name string, so renaming that method silently stops the
		// one-second delayed call.
		Invoke("FastBGM", 1.0f);

		GameSoundManager.Instance.PlaySFX("Rage_Alarm", false);
		m_bFuryMode = true;

		// 2012.11.16 분노 게이지 관계 조건으로 재연출.
		GameObject objScene = GameObject.Find("SceneGame");
		if( null != objScene )
		{
			SceneGame sceneG = objScene.GetComponent<SceneGame>();
			if( null != sceneG )
			{
				// The "SceneGame" object is looked up by name each time, and the message shows for
				// 2 seconds.
				sceneG.ViewDanagerMessage(2.0f);
			}
		}
	}

	//------------------------------------------------------------------------//
	public void OffFuryMode()
	{	
		// Only the flag is cleared. The FastBGM call and any ApplyFast already given to actors are
		// not undone.
		m_bFuryMode = false;
	}

	//-----------------------------------------------------------------------------//
	private void FastBGM()
	{
		GameStageManager.Instance.SetFuryMode();
	}

	public void OnFastMinmapActor()
	{
		// Tells the minimap to use fast mode.
		m_MiniMap.OnFast();
	}

	// The skills' and states' names for the stage-wide effects (times in milliseconds).
	public void ActorSlow(int time) { OnSlow(time); }
	/// <summary>
	/// The float overloads below cast to int, which drops the fraction; for example, Slow(1500.9f)
	/// slows for 1500 milliseconds.
	/// </summary>
	public void ActorStunEvent(int time) { OnStun(time); }
	public void Slow(float time) { OnSlow((int)time); }
	public void Stun(float time) { OnStun((int)time); }
	public void Stop(float time) { OnStop((int)time); }
	/// <summary>A special skill holds every monster for its duration.</summary>
	public void SetSpecialTime(int time) { OnStop(time); }
	public void AttackEveryActor(float damage, bool bViewActor) { OnAllActorDamage(damage, bViewActor); }

	/// <summary>Slow lasts the time given to OnSlow; dropped items fall slower meanwhile.</summary>
	private float m_SlowEndTime = 0.0f;
	/// <summary>
	/// Starts false, because m_SlowEndTime is 0 until the first OnSlow.
	/// </summary>
	public bool Check_SlowSpeedAtive()
	{
		return Time.time < m_SlowEndTime;
	}

	// Actors that join the stage after their spawn (summoned, moving in) are listed once.
	public bool isExsit(GameActor actor) { return m_ActorList.Contains(actor); }
	/// <summary>
	/// Contains compares references with a linear search over the actor list.
	/// </summary>
	public bool isHaveActor(GameActor actor) { return m_ActorList.Contains(actor); }
	/// <summary>
	/// Adds only when the actor is not already listed, so calling it twice is harmless.
	/// </summary>
	public void SetNewActor(GameActor actor) { if (!m_ActorList.Contains(actor)) InsertActor(actor); }
	public void AddMonster(GameActor actor) { SetNewActor(actor); }

	/// <summary>The monster in front of lane (door) i.</summary>
	public GameActor Get_Collider(int lane) { return GetFrontActor(lane); }
	/// <summary>
	/// Passes no excluded object, so every visible regular actor counts before the rescue fallback.
	/// </summary>
	public GameObject GetEnemyAtPosition(Vector3 pos) { return GetCloseTargetActor(pos, null); }

	/// <summary>A boss death counts for the stage once every boss is down.</summary>
	public bool IsCombo() { return bIsClearBossHp(); }

	/// <summary>
	/// The flag is inverted: active false turns skipping on for every actor except the given boss.
	/// </summary>
	public void SetActiveEnemyLIst(bool active, BossActor except_boss) { OnSkipActor(!active, except_boss); }
} // GameActorManager
