/*
 * Tracks one stage clear condition. Init stores the type, the goal count and an item or target id,
 * and other methods update progress, the clear UI and the completion flag. Timed types count
 * m_ItemCollectTime down through UpdateTimeCondition. Collection types count m_CollectValue up
 * toward m_ClearConditionCount through IncreaseValue, IncreasePiece or SetClearValue. DoDamage and
 * SpawnItem add up Time.smoothDeltaTime and act after 1 and 2 seconds. UI calls go through the
 * UGameClear under the object named UIGameRoot and do nothing when it is missing.
 */
using UnityEngine;

public class GameClearCondition
{
	public Type_ClearCondition	m_eClearConditionType;

	public int m_ClearConditionCount;
	public int m_ClearConditionItemID;
	public int m_nExceptionKillID;
	public int m_CompleteValue;
	private GameObject m_kPoisonParticle;
	public int m_CollectValue;

	/// <summary>
	/// Seconds left for timed conditions, started from the goal count in Init.
	/// </summary>
	private float m_ItemCollectTime;
	private bool m_Finished = false;
	public bool m_IsFailed;
	private float m_SoundOffset;
	private float m_TimeTicSoundOffset;
	private float m_PoisonOffset;
	private bool m_kIsComplete;

	public bool IsComplete
	{
		get
		{
			return m_kIsComplete;
		}
		set
		{
			m_kIsComplete = value;
		}
	}
	/// <summary>
	/// Returns true only on the frame the timer reaches zero. TimeLimit_Complete then counts as
	/// done, while TimeLimit_Failed sets the failure flag. For other types the timer still counts
	/// down but nothing happens, and the method returns false.
	/// </summary>
	public bool UpdateTimeCondition()
	{
		if(m_IsFailed == true)
		{
			return false;
		}
		if(m_Finished == false)
		{
			m_ItemCollectTime -= Time.smoothDeltaTime;

			if(m_eClearConditionType == Type_ClearCondition.TimeLimit_Complete)
			{
				if(m_ItemCollectTime <= 0)
				{
					GameSoundManager.Instance.PlaySFX("Clock_Timer", false);
					IsComplete		= true;
					m_Finished		= true;
					return true;
				}
				else
				{
					// The cast drops the fraction, so 9.7 seconds left shows as 9.
					UpdateUI((int)m_ItemCollectTime);

					UpdateTimeSound();
				}
			}
			
			if(m_eClearConditionType == Type_ClearCondition.TimeLimit_Failed)
			{
				if(m_ItemCollectTime <= 0)
				{
					GameSoundManager.Instance.PlaySFX("Clock_Timer", false);

					IsComplete		= false;
					m_IsFailed		= true;
					m_Finished		= true;
					return true;
				}
				else
				{
					UpdateUI((int)m_ItemCollectTime);

					UpdateTimeSound();
				}
			}
		}

		return false;	// not finished.
	}



	/// <summary>
	/// Below 10 seconds left, time adds up until it reaches 1 second, then one tick plays and the
	/// sum restarts from 0.
	/// </summary>
	private void UpdateTimeSound()
	{
		if(m_ItemCollectTime < 10)
		{
			m_TimeTicSoundOffset	+= Time.smoothDeltaTime;

			if(m_TimeTicSoundOffset >= 1)
			{
				GameSoundManager.Instance.PlaySFX("Clock_Tic", false);
				
				m_TimeTicSoundOffset	= 0;
			}
		}
	}

	/// <summary>
	/// The offset is reset only after damage is dealt. If no player exists, time keeps adding up,
	/// and the next call with a player deals damage at once.
	/// </summary>
	public void DoDamage()
	{
        m_SoundOffset += Time.smoothDeltaTime;
		if (m_SoundOffset < 1.0f)
		{
			return;
		}

        PlayerActor kPlayer = Global.GetPlayerActor();
		if (null == kPlayer)
		{
			return;
		}

        float fDamage = GameClearManager.Instance.Stage.Damage;

        // The artifact value is added to the stage damage; for example, stage damage 10 and an
        // artifact value of 2 deal 12.
        float _value2 = (float)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.PoisonDamage, (float)fDamage);
        fDamage = fDamage + _value2;

        kPlayer.OnDamage((float)(fDamage));

		m_SoundOffset = 0;
	}


	public void SpawnItem()
	{
		m_PoisonOffset	+= Time.smoothDeltaTime;
		if (m_PoisonOffset < 2.0f)
		{
			return;
		}
		
		// Each early return below leaves m_PoisonOffset over 2, so the spawn is tried again on the
		// next call.
		DBC_Attribute_IngameItem kItemInfo = DBC_Attribute_IngameItem.GetById(m_ClearConditionItemID);
		if (null == kItemInfo)
		{
			return;
		}
		
		if (null == GamePoolManager.Instance.MainPool)
		{
			return;
		}
		
		Transform kTransform = GamePoolManager.Instance.MainPool.Spawn(kItemInfo.Prefab);
		if (null == kTransform)
		{
			return;
		}
		
		RecoveryItem kItem = kTransform.GetComponent<RecoveryItem>();
		if (null != kItem)
		{
			RoomManager kRoomManager	= GameStageManager.Instance.GetRoomManager;
			// The integer Random.Range excludes its upper bound, so room 0 is never picked; with 5
			// rooms the index is 1 to 4.
			int nIndex = Random.Range(1, kRoomManager.GetRoomCount());
			
			Vector3 kBeginPosition		= kRoomManager.GetRoomInfo(nIndex).transform.position;
			Vector3 kEndPosition		= kRoomManager.GetRoadPostionForKill(nIndex);
            Vector3 kSpawnPosition = kBeginPosition;
            kSpawnPosition.y += 5.0f;
			// The z offset is one fifth of the room length along z, times 1 to 4.
			// For example, begin z 0 and end z 50 give 10, so the item lands at z 10 to 40, 5
			// units up.
			float fOffset = ( kEndPosition.z - kBeginPosition.z ) / 5;
			int nTicOffset = Random.Range(1, 5);
            kSpawnPosition.z += (fOffset) * nTicOffset;
            
            kTransform.position = kSpawnPosition;
			kItem.Init(kItemInfo);
		}

		// Reset even when the spawned object has no RecoveryItem, so the 2-second wait starts
		// again.
		m_PoisonOffset = 0;
	}


	public void Init(Type_ClearCondition condition, int conditionCount, int conditionitemid, int null_kill)
	{
		m_eClearConditionType		= condition;
		IsComplete		= false;

		// A goal of 0 becomes 1, so collection needs at least one item and a timer lasts at least
		// one second.
		if(conditionCount == 0)
		{
			conditionCount	= 1;
		}

		// For ClearItem the count argument is really a ClearItem id, and its Piece_Count becomes
		// the goal. If no row exists, Init returns here, leaving the goal, timer, failure flag and
		// collect value unset.
		if(condition == Type_ClearCondition.ClearItem)
		{
			m_ClearConditionItemID			= conditionCount;
			DBC_Attribute_ClearItem dbcPiece = DBC_Attribute_ClearItem.GetById(conditionCount);
			if (null == dbcPiece)
			{
				return;
			}
			conditionCount = dbcPiece.Piece_Count;
		}
		else if(condition == Type_ClearCondition.Recovery)
		{
			// For Recovery the count argument is the item id that SpawnItem drops, and the goal
			// comes from the wave manager's maximum gem count. Recovery starts out complete.
			RoomManager kRoomManager = GameStageManager.Instance.GetRoomManager;
			m_ClearConditionItemID			= conditionCount;
			conditionCount		= GameStageManager.Instance.Get_WaveManager.CheckingMaximumGemCount();
			kRoomManager.SetSmokeOn();
			IsComplete		= true;

			Vector3 pos				= Global.GetPlayerActor().transform.position;
			pos.y					+= 0.5f;
			m_kPoisonParticle		= GameParticleManager.Instance.Spawn("Character_Poison", pos);
			// Parenting makes the poison effect follow the player until OnDestroyEffect detaches
			// it.
			m_kPoisonParticle.transform.parent		= Global.GetPlayerActor().transform;
		}
		else if(condition == Type_ClearCondition.RuneCollect01 || condition == Type_ClearCondition.RuneCollect02)
		{
			m_ClearConditionItemID		= conditionitemid;
		}
		else if (condition == Type_ClearCondition.TimeLimit_Complete)
		{
			IsComplete			= true;
		}
		else if (condition == Type_ClearCondition.ClearTarget)
		{
			m_nExceptionKillID = null_kill;
		}

		m_ClearConditionCount = conditionCount;		
		
		// Timed types reuse the goal as seconds; for example, a count of 60 gives a 60-second
		// countdown.
		m_ItemCollectTime = m_ClearConditionCount;

		m_IsFailed = false;
		m_CollectValue = 0;

		m_TimeTicSoundOffset	= 0;
	}

	public void InitUI()
	{
		GameObject	obj			= GameObject.Find("UIGameRoot");
		
		if(null == obj)
		{
			return;
		}
		
		UGameClear	ugc_ui		= obj.GetComponentInChildren<UGameClear>();		

		if(null == ugc_ui)
		{
			return;
		}

		ugc_ui.Init(m_eClearConditionType);
		ugc_ui.UpdateClearValue(m_eClearConditionType, m_CollectValue);
	}

	public void UpdateUI(int v)
	{
		GameObject	obj			= GameObject.Find("UIGameRoot");

		if(null == obj)
		{
			return;
		}

		UGameClear	ugc_ui		= obj.GetComponentInChildren<UGameClear>();

		if(null == ugc_ui)
		{
			return;
		}

		ugc_ui.UpdateClearValue(m_eClearConditionType, v);
	}

	private void CompleteMission()
	{
		GameObject	obj			= GameObject.Find("UIGameRoot");

		if(null == obj)
		{
			return;
		}

		UGameClear	ugc_ui		= obj.GetComponentInChildren<UGameClear>();

		if(null == ugc_ui)
		{
			return;
		}

		ugc_ui.CompleteMission();
	}

	/// <summary>
	/// Completes once the count reaches the goal, then tells the UI and GameClearManager. For
	/// example, with a goal of 10, collecting the 7th leaves 3, so the remaining-count message is
	/// shown for rune and kidnap goals.
	/// </summary>
	public void IncreaseValue()
	{
		m_CollectValue++;

		UpdateUI(m_CollectValue);

		if (m_eClearConditionType == Type_ClearCondition.RuneCollect01 || m_eClearConditionType == Type_ClearCondition.RuneCollect02)
		{
			int leftCount = m_ClearConditionCount - m_CollectValue;
			if (leftCount <= 3 && leftCount > 0)
			{
				GameObject	objIngame = GameObject.Find("SceneGame");
				if(null != objIngame)
				{
					SceneGame sceneGame	= objIngame.GetComponent<SceneGame>();
					if(null != sceneGame)
					{
						//	제한 시간 닿을때 강조해서 보여주기
						string str = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_216), 
							Global.GetUIText(Type_UIText.UI_TEXT_293), m_ClearConditionCount - m_CollectValue);
						sceneGame.SetInfoLabel(str);
					}
				}
			}

		}
        else if (m_eClearConditionType == Type_ClearCondition.Kidnap)
        {
            int leftCount = m_ClearConditionCount - m_CollectValue;
            if (leftCount <= 3 && leftCount > 0)
            {
                GameObject objIngame = GameObject.Find("SceneGame");
                if (null != objIngame)
                {
                    SceneGame sceneGame = objIngame.GetComponent<SceneGame>();
                    if (null != sceneGame)
                    {
                        // The kidnap message is shown only when the item row for
                        // m_ClearConditionItemID exists.
                        DBC_Attribute_IngameItem itemDBC = DBC_Attribute_IngameItem.GetById(m_ClearConditionItemID);
                        if (null != itemDBC)
                        {
                            //	제한 시간 닿을때 강조해서 보여주기
                            string str = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_217), leftCount);
                            sceneGame.SetInfoLabel(str);
                        }
                    }
                }
            }
        }
		
		if(m_CollectValue >= m_ClearConditionCount)
		{
			IsComplete		= true;
			CompleteMission();

			GameClearManager.Instance.CheckMission();
		}
	}

    public void IncreasePiece(Vector3 pos)
	{
		// Capped at the goal, so extra pieces never push the count past it.
		m_CollectValue			= Mathf.Min((m_CollectValue + 1), m_ClearConditionCount);		

		UpdateUI(m_CollectValue);

		GameObject	go			= GameObject.Find("SceneGame");
		if(null != go)
		{
			SceneGame ig_scene	= go.GetComponent<SceneGame>();

			if(null != ig_scene)
			{
				string str	= string.Format(Global.GetUIText(Type_UIText.UI_TEXT_218), m_ClearConditionCount - m_CollectValue);
				ig_scene.SetInfoLabel(str);
			}
		}

		GameObject	obj			= GameObject.Find("UIGameRoot");
		
		if(null == obj)
		{
			return;
		}
		
		UGameClear	ugc_ui		= obj.GetComponentInChildren<UGameClear>();
		
		if(null == ugc_ui)
		{
			return;
		}
		
		ugc_ui.OnCollectItem(pos);

		// Completion is recorded only when the UI root and UGameClear were found, because the
		// returns above come first. This path does not call CompleteMission or CheckMission.
		if(m_CollectValue >= m_ClearConditionCount)
		{
			m_kIsComplete		= true;
		}
	}


    public void SetClearValue(int v)
    {
        // BossKill and Recovery keep their stored count, yet the UI below still shows the passed
        // value.
        if (m_eClearConditionType != Type_ClearCondition.BossKill &&
            m_eClearConditionType != Type_ClearCondition.Recovery)
        {
            m_CollectValue = v;
        }

        // ScoreLimit skips the UI update and only checks whether the goal is reached.
        if (m_eClearConditionType == Type_ClearCondition.ScoreLimit )
        {
            if (m_CollectValue >= m_ClearConditionCount)
            {
                IsComplete = true;
                GameClearManager.Instance.CheckMission();
            }
        }
        else
        {
            UpdateUI(v);
        }
    }

	public void OnDestroyEffect()
	{
		if(null != m_kPoisonParticle)
		{
			// Reparents the effect under the particle manager before despawning it, so it stops
			// following the player.
			m_kPoisonParticle.transform.parent	= GameParticleManager.Instance.gameObject.transform;

			GameParticleManager.Instance.Despawn(m_kPoisonParticle);
			m_kPoisonParticle	= null;
		}
	}

	// The clear screen's names for the goal, the item it collects, the progress and the target NPC.
	public int clear_count { get { return m_ClearConditionCount; } }
	public int clear_item { get { return m_ClearConditionItemID; } }
	public int collect { get { return m_CollectValue; } }
	public int ground_no { get { return m_nExceptionKillID; } }
}
