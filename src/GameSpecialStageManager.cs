/*
 * Runs a special-stage run of twenty stages drawn at random from stage table 5: three of grade 1,
 * then seven of grade 2, then ten of grade 3, with a random subset marked as bonus stages. Init
 * draws the stages and sets up rooms for the first, and Fire_Warning starts that stage through
 * ResetStage. Each clear comes back through Check_BossWave, which either drops the bonus first or
 * calls ResetStage. ResetStage scores the stage just left, rebuilds spawns, rooms and waves for
 * the next, and ends the game with victory after the last. m_nPlayStageCount is the shared index
 * into m_listStage for all of them.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Linq;


public class GameSpecialStageManager : MonoBehaviour
{
	int m_nPlayStageCount			= 0;	//아직 플레이한 스테이지 개수
	DBC_Attribute_Stage m_curStage  = null;	//지금 스테이지 정보
	int m_nTotalScore				= 0;
	/// <summary>
	/// Exposed as npcSpawnAgain; this class itself only resets it in Init.
	/// </summary>
	bool m_IsNpcSpawn				= false;

	List<Type_Class> m_UseClass				= new List<Type_Class>();					// 골라낸 클레스
	List<DBC_Attribute_Stage> m_listStage	= new List<DBC_Attribute_Stage>();			// 3+7+10+n =(3,7,10을 겹치지 않게 고름)
	List<int> m_listBonus					= new List<int>();							// n(랜덤)+3+7+10+n =(게임 보상을 받기 위해 플레이해야되는 스테이지)	


    public bool GetIsBonusStage(int id)
    {
        return m_listBonus.Contains(id);
    }

	public bool npcSpawnAgain
	{
		get { return this.m_IsNpcSpawn; }
		set { this.m_IsNpcSpawn = value; }
	}
	
	/// <summary>
	/// Adds one to the count of stages ResetStage has started.
	/// </summary>
	public int CurStageNumber()
	{
		return m_nPlayStageCount + 1;
	}
	
	public DBC_Attribute_Stage curStage()
	{
		return m_curStage;
	}
	
	
	//스페셜 스테이지에 필요한 스테이지를 만들고 시작 부분
	public void Init()
	{
		// The class of the current character counts as used from the start.
		Type_Class eClass = (Type_Class)Global.CurrentPlayerAttribute.Char.Class;
		m_UseClass.Add(eClass);

		m_nPlayStageCount = 0;
		
		// InitStage fills m_listStage, so it must run before m_curStage and the rooms read it. It
		// also needs GameStageManager's stage info for the bonus count.
		InitStage();

		m_curStage = m_listStage[ m_nPlayStageCount];

		
		InitRoomManger();
		
		this.npcSpawnAgain = false;

		m_nTotalScore = 0;
	}

	public int GetTotalScore()
	{
		return m_nTotalScore;
	}
	
	public bool CheckUsedClass(Type_Class eUse)
	{
		return m_UseClass.Contains(eUse);
	}
	
	public int GetUselassCount()
	{
		return m_UseClass.Count;
	}
	
	
	public List<Type_Class> GetUseClass()
	{
		return m_UseClass;
	}
	
	
	public bool IsAddableChar()
	{
		// Allows at most three classes, or fewer if the player owns fewer characters. Example: two
		// characters allow two classes, and five allow three.
		int maxCount = Mathf.Min( 3, Global.CurrentPlayerInfo.character.CharDataList.Count );
		if( m_UseClass.Count >= maxCount ) {
			return false;
		}
		
		return true;
	}
	
	public void AddUseCharacter(Type_Class eclass)
	{
        Type_Class eMyclass = (Type_Class)Global.CurrentPlayerAttribute.Char.Class;
        m_UseClass.Add(eMyclass);
	}
	
	public void ClearBonus()
	{
		if( GameStageManager.Instance.Get_WaveManager != null )
		{
			Object.Destroy(GameStageManager.Instance.Get_WaveManager);
			GameStageManager.Instance.Get_WaveManager = null;
		}

		SceneGame activeScene = Global.FindGameScene();
		if(null != activeScene)
		{
			activeScene.ShowMissionSuccess();
			// The bonus parameters come from the current stage row: count, drop-count ID and drop
			// ID.
			GameBonusStageManager.Instance.Init(m_curStage.Bonus_Count, m_curStage.Bonus_DropCountID, m_curStage.Bonus_DropID);
		}
	}
	
	//CallSuccessUI 묶어서 놔둬야됨 ( 다음 씬으로 넘어가면 호출 안됨 )
	void CallSuccessUI()
	{
		// ResetStage invokes this by name after a delay, so the method name must stay as it is.
		GameClearManager.Instance.OnMissionSuccessUI ();
	}
	
	public void ResetStage()
	{
		// Scoring applies to the stage just left, at index m_nPlayStageCount - 1: 80 for grade 1
		// and 100 otherwise. Example: after the first grade-1 stage the total is 80, and the
		// fourth stage, grade 2, adds 100.
		if( m_nPlayStageCount > 0)
		{
			int scorecount = 80;
			if(m_listStage[m_nPlayStageCount-1].StageGrade != 1 )
			{
				scorecount = 100;
			}
			m_nTotalScore += scorecount;
			
			// 기록 갱신
			Global.CurrentGameResult.ScoreSpecialClear(m_curStage);
		}
		
		// 끝임
		if ( m_nPlayStageCount == m_listStage.Count )
		{
			// The count equals the list size only after the last of the twenty stages has been
			// scored.
			EndWave();
			GameStageManager.Instance.AllGameOver = true;
			Global.GetPlayerActor().SetAni( PlayerActor.State.VICTORY );
			// The victory sound plays after half a second and the success UI follows two seconds
			// after the call.
			GameSoundManager.Instance.PlayDelay("Ending_Victory", 0.5f);
			Invoke("CallSuccessUI",2.0f);
			return;
		}
		else
		{
			// DelaySpawn stays true while the next stage is built and the player is moved, and is
			// cleared at the end.
			if (null != Global.GetPlayerActor())
				Global.GetPlayerActor().DelaySpawn = true;

			MoveCamera myCam = Camera.main.GetComponent<MoveCamera>();

			// Order matters: InitApproch fills the spawn list that InitWaveManager hands to the
			// new wave.
			InitApproch();

			// 스테이지의 맵들을 바꾸고 도전한 횟수 리셋
			InitRoomManger();

			InitWaveManager();

			// The first stage starts without the wave UI.
			if(m_nPlayStageCount > 0)
			{
				GameStageManager.Instance.StartWaveUI();
			}

			if (null != Global.GetPlayerActor())
			{
				GameObject playerStartPostion = Global.FindChildObject(Camera.main.gameObject, "PlayerStartPosition");
				GameObject playerEndPosition = Global.FindChildObject(Camera.main.gameObject, "PlayerEndPostion");
				Vector3 startPos = playerStartPostion.transform.position;
				Vector3 endPos = playerEndPosition.transform.position;

				// The player's x is the midpoint of the start and end markers under the main
				// camera, and y and z come from the start marker.
				Vector3 middlePos = ( startPos + endPos ) / 2.0f;

				Global.GetPlayerActor().transform.position = new Vector3 ( middlePos.x,
				                                                        playerStartPostion.transform.position.y,
				                                                        playerStartPostion.transform.position.z );

				// As a child of the camera, the player's transform moves with it.
				Global.GetPlayerActor().transform.parent = Camera.main.transform;

				// The camera's x is centred between the x values of MoveCamera's _minusPosition
				// and _plusPosition.
				Camera.main.transform.position = new Vector3 ( (myCam._minusPosition.x + myCam._plusPosition.x) / 2.0f,
				                                              Camera.main.transform.position.y,
				                                              Camera.main.transform.position.z);

				
				Global.GetPlayerActor().DelaySpawn = false;
			}
		}

		// m_curStage is taken before the increment, so it is the stage just built. The count then
		// equals the number of stages started.
		m_curStage = m_listStage[ m_nPlayStageCount];
		++m_nPlayStageCount;
	}
	
	
	void EndWave()
	{
		GameStageManager.Instance.EndWave();
		
		GameClearManager.Instance.OnSpecialWaveEnd();
	}



	// =======================================================================
	//                              Private Functions
	// =======================================================================

	void InitStage()
	{
		//임의는 고정으로 3개 선택
		int array_number_1 = 3;
		//임의는 고정으로 7개 선택
		int array_number_2 = 7;
		//임의는 고정으로 10개 선택
		int array_number_3 = 10;

		// Clearing both lists lets a new run reuse the component.
		m_listStage.Clear();
		m_listBonus.Clear();
		
		int searchGrade	= 1;
		int searchTableName	= 5;

		List<DBC_Attribute_Stage> stage_1 = DBC_Attribute_Stage.Select(d => d.StageGrade == searchGrade && d.StageTableName == searchTableName );

		searchGrade = 2;
		List<DBC_Attribute_Stage> stage_2 = DBC_Attribute_Stage.Select(d => d.StageGrade == searchGrade && d.StageTableName == searchTableName );

		searchGrade = 3;
		List<DBC_Attribute_Stage> stage_3 = DBC_Attribute_Stage.Select(d => d.StageGrade == searchGrade && d.StageTableName == searchTableName );								                                                                  

		// Picked rows are removed, so no stage repeats within a grade. Each grade must hold at
		// least as many rows as are drawn, since an emptied list is still indexed at 0.
		for(int i = 0; i < array_number_1; i++)
		{
			int index = UnityEngine.Random.Range(0, stage_1.Count);
			
			m_listStage.Add( stage_1[index] );
			
			stage_1.RemoveAt(index);
		}
		
		for(int i = 0; i < array_number_2; i++)
		{
			int index = UnityEngine.Random.Range(0, stage_2.Count);
			
			m_listStage.Add(stage_2[index]);
			
			stage_2.RemoveAt(index);
		}
		
		for(int i = 0; i < array_number_3; i++)
		{
			int index = UnityEngine.Random.Range(0, stage_3.Count);
			
			m_listStage.Add( stage_3[index] );
			
			stage_3.RemoveAt(index);
		}
		
		List<DBC_Attribute_Stage> copyServerData = new List<DBC_Attribute_Stage>(m_listStage);
		
		// Unity's integer Random.Range excludes its upper bound, hence the +1. Example:
		// MinLootingCount 2 and MaxLootingCount 4 give 2 to 4 distinct bonus stages, drawn from a
		// copy of all twenty.
		int nLootingCount = UnityEngine.Random.Range( GameStageManager.Instance.GetStageInfo().MinLootingCount, GameStageManager.Instance.GetStageInfo().MaxLootingCount + 1);
		for(int i = 0; i < nLootingCount; i++)
		{
			int index = UnityEngine.Random.Range(0, copyServerData.Count);
			m_listBonus.Add( copyServerData[index].ID );
			copyServerData.RemoveAt(index);
		}

		m_nTotalScore = 0;
	}
	
	
	// 스테이지에 소환할 몬스터 종류와 gauge 위치
	public void InitApproch()
	{
		// The list is cleared first so the previous stage's spawns do not carry over.
		GameStageManager.Instance.Approch_Time_List.Clear();


		int TargetID = m_listStage[m_nPlayStageCount].ID;
		
		List < DBC_NPC_Spawn_Special > stage_SpwanData = DBC_NPC_Spawn_Special.Select(d => d.StageID == TargetID);
		
		foreach(DBC_NPC_Spawn_Special var in stage_SpwanData)
		{
			NPCSpawnData Data = new NPCSpawnData(var);
			GameStageManager.Instance.Approch_Time_List.Add(Data);
		}
		
		GameStageManager.Instance.InitPoolManager(m_listStage[m_nPlayStageCount]);
	}
	
	// 방 초기화
	public void InitRoomManger()
	{
		// If MapObject is missing, the old RoomManager is kept and nothing new is set up.
		GameObject mapObject = GameObject.Find("MapObject");
		
		if(mapObject == null)
		{
			Debug.Log("GameStageManager MpaObject Not Found");
			return;
		}
		
		if(GameStageManager.Instance.GetRoomManager != null)
		{
			// Any previous RoomManager component is destroyed before a new one is added to this
			// object.
			Object.Destroy(GameStageManager.Instance.GetRoomManager);
			GameStageManager.Instance.GetRoomManager = null;
		}
		
		GameStageManager.Instance.GetRoomManager= this.gameObject.AddComponent<RoomManager>();
		GameStageManager.Instance.GetRoomManager.Init ( mapObject, m_listStage[m_nPlayStageCount].Door_Count );
	}

	public DBC_Attribute_Stage GetCurrentStageData()
	{
		return this.curStage();
	}
	
	// 웨이브 초기화
	public void InitWaveManager()
	{
		// A new GameWaveManager is added for each stage; Check_BossWave and ClearBonus destroy the
		// old one.
		GameStageManager.Instance.Get_WaveManager = this.gameObject.AddComponent<GameWaveManager>();
		GameStageManager.Instance.Get_WaveManager.InitWave(m_listStage[m_nPlayStageCount], GameStageManager.Instance.Approch_Time_List);

		// GameClearManager is initialised with the same stage row before the wave starts.
		GameClearManager.Instance.Init ( m_listStage [ m_nPlayStageCount ] );
		GameStageManager.Instance.Get_WaveManager.StartWave();
	}

	/// <summary>
	/// Called each frame while the wave of the current special stage reports clear: a bonus stage
	/// drops its bonus first (its end moves on through ResetStage), any other stage moves on at once.
	/// </summary>
	public void Check_BossWave()
	{
		if (GetIsBonusStage(m_curStage.ID))
		{
			ClearBonus();
			return;
		}

		// The finished wave's component is removed before ResetStage adds the next one.
		Object.Destroy(GameStageManager.Instance.Get_WaveManager);
		GameStageManager.Instance.Get_WaveManager = null;
		ResetStage();
	}

	/// <summary>
	/// The game start of a special stage: the first stage of the run starts once; later stages
	/// start from ResetStage when the one before is cleared.
	/// </summary>
	public void Fire_Warning()
	{
		// Only the first call, made before any stage has started, goes through. ResetStage then
		// builds the first stage without scoring.
		if (m_nPlayStageCount > 0)
			return;
		ResetStage();
	}
}
