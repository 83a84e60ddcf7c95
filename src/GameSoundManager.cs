/*
 * Plays pooled sound effects and music through one scene-wide component. On Awake it loads a pool
 * object from Pool/<EditorPoolName>. The Init methods collect sound names from the character, NPC,
 * boss and stage tables, and register a prefab pool from Sounds/<name> for each name the pool does
 * not hold yet. The Play methods spawn an instance by name through m_Spawner, which applies the
 * saved BGM and effect-sound settings, and then set loop, pitch or delay on its AudioSource.
 * Sounds that must stop early go back to the pool through Despawn.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class GameSoundManager : MonoBehaviour
{
	/// <summary>
	/// Cached instance behind Instance, filled lazily on first access.
	/// </summary>
	private static GameSoundManager m_instance = null;
	public string AssetBuldleName = null;
	public string GameObjectName = null;
	/// <summary>
	/// Name of the pool prefab, loaded as Pool/&lt;EditorPoolName&gt; by InstantiatePool.
	/// </summary>
	public string EditorPoolName = null;
	
    /// <summary>
    /// Object returned by Global.LoadPrefab for the pool. Its SpawnPool component holds every
    /// registered sound and the spawned instances. It stays null until loaded.
    /// </summary>
    private GameObject SpawnPool = null;

	/// <summary>
	/// Returns the GameSoundManager already in the scene, or creates a new GameObject carrying one
	/// when none exists.
	/// </summary>
	public static GameSoundManager Instance
	{
		get
		{
			if( m_instance == null )
			{
				m_instance = FindObjectOfType(typeof(GameSoundManager)) as GameSoundManager;
							
				if( m_instance == null )
				{
                    GameObject obj = new GameObject("GameSoundManager");
                    m_instance = obj.AddComponent(typeof(GameSoundManager)) as GameSoundManager;
				}
			}

			return m_instance;
		}
	}

	void Awake()
	{
        InstantiatePool();
	}

    void InstantiatePool()
    {
        // Loading is skipped once done, so Awake and both Init methods can call this in any order.
        if (SpawnPool != null)
        {
            return;
        }

        if (SpawnPool == null)
        {
            string strtPoolObjectName = string.Format("Pool/{0}", EditorPoolName);

            SpawnPool = Global.LoadPrefab(strtPoolObjectName);
        }
    }

	/// <summary>
	/// Registers the player's hit, fire and reload sounds and the shot sound of the character's
	/// special skill, so they can be spawned by name later.
	/// </summary>
	public void InitPlayerSound( DBC_Attribute_Char info)
	{
        #region 캐릭 관련
        if (null == SpawnPool)
		{
			InstantiatePool();
		}
        
		List<string> Target = new List<string>();

		Target.Clear();

		SpawnPool CSpwan = SpawnPool.GetComponent<SpawnPool>();

        Target.Add(info.Gethit_Sound);
        Target.Add(info.Fire_Sound);
        Target.Add(info.Reload_Sound);
        
		//스킬 별 사운드를 넣어줘야됨
		DBC_Attribute_Skill skillInfo = DBC_Attribute_Skill.GetById(info.Special_Skill);
		// The shot sound is added only when the special skill ID resolves in the skill table.
		if( null != skillInfo)
		{
			Target.Add(skillInfo.Shot_Sound);
		}

		// Each missing name becomes a pool for the prefab at Sounds/<name>. A name whose prefab
		// fails to load is skipped without a log here, and later logs 'Sound File Not Exist' when
		// played.
		foreach(string var in Target)
		{
			if( false == CSpwan.prefabPools.ContainsKey(var) )
			{
                GameObject CPool = null;
                string url = "Sounds/" + var;
                CPool = Global.LoadPrefab(url);

				if(null != CPool)
				{
					PrefabPool Prefeb = new PrefabPool(CPool.transform);
					CSpwan.CreatePrefabPool(Prefeb);
				}
			}
			else 
			{
				Debug.Log("Already Exist Sound in Pool ["+ var +"]");
			}
		}
        #endregion
    }

    /// <summary>
    /// Collects every sound a stage may need and registers the missing ones in the pool. Sources
    /// are the NPC spawn entries, the NPC summoned by each one's first skill, their sub NPC and
    /// bosses, the stage's four boss slots, and the summons of every boss skill.
    /// </summary>
    public void InitSoundPool(List<NPCSpawnData> CheckPreSound, DBC_Attribute_Stage PlayTable)
    {
        if (null == SpawnPool)
        {
            InstantiatePool();
        }

        List<string> Target = new List<string>();

        Target.Clear();

        List<DBC_Attribute_Boss> arrBossDatas = new List<DBC_Attribute_Boss>();
        arrBossDatas.Clear();

        SpawnPool CSpwan = SpawnPool.GetComponent<SpawnPool>();

        #region npc 사운드
        //몹들의 정보를 넣어놈..
        foreach (NPCSpawnData var in CheckPreSound)
        {
            DBC_Attribute_NPCAbility NPCinfo = DBC_Attribute_NPCAbility.GetById(var.NPCAbilityID);

            if (null != NPCinfo)
            {
                // The Contains checks keep each name once, so a sound shared by several NPCs is
                // loaded once.
                if (Target.Contains(NPCinfo.Death_Sound) == false)
                {
                    Target.Add(NPCinfo.Death_Sound);
                }
                
                if (Target.Contains(NPCinfo.Hit_Sound) == false)
                {
                    Target.Add(NPCinfo.Hit_Sound);
                }
                
                DBC_Attribute_Skill SkillInfo = DBC_Attribute_Skill.GetById(NPCinfo.Skill01);

                //스킬 별로 가져올 사운드가 있음...
                if (null != SkillInfo)
                {
                    // SubInfo below is used without a null check, so its ID
                    // must exist in the NPC table.
                    DBC_Attribute_NPCAbility CallerInfo = DBC_Attribute_NPCAbility.GetById(SkillInfo.SummonAbility_ID);
                    
                    if (null != CallerInfo && Target.Contains(CallerInfo.Death_Sound) == false)
                    {
                        Target.Add(CallerInfo.Death_Sound); 
                    }
                    if (null != CallerInfo && Target.Contains(CallerInfo.Hit_Sound) == false)
                    {
                        Target.Add(CallerInfo.Hit_Sound);
                    }
                }
            }

			// A zero Sub01_Id or BossID means the spawn entry has none.
			if( 0 != var.Sub01_Id )
			{
				DBC_Attribute_NPCAbility SubInfo = DBC_Attribute_NPCAbility.GetById(var.Sub01_Id);
              
				if (Target.Contains(SubInfo.Death_Sound) == false)
				{
					Target.Add(SubInfo.Death_Sound); 
				}
              
				if (Target.Contains(SubInfo.Hit_Sound) == false)
				{
					Target.Add(SubInfo.Hit_Sound);
				}
			}

			if( 0 != var.BossID )
			{
				DBC_Attribute_Boss Boss = DBC_Attribute_Boss.GetById(var.BossID);
				if(Boss != null )
				{
					arrBossDatas.Add(Boss);
				}
			}
        }
        #endregion

        #region 보스
        // The four boss slots of the stage row are looked up in turn, and IDs missing from the
        // boss table add nothing. Example: a row with BossID and WithBossID resolving and the
        // other two not adds two bosses.
        DBC_Attribute_Boss Bossinfo = DBC_Attribute_Boss.GetById(PlayTable.BossID);

        if (null != Bossinfo)
        {
			arrBossDatas.Add(Bossinfo);
        }

        DBC_Attribute_Boss Bossinfo02 = null;
        
		Bossinfo02 = DBC_Attribute_Boss.GetById(PlayTable.BossID02);

        if (null != Bossinfo02)
        {
			arrBossDatas.Add(Bossinfo02);
        }
        
		DBC_Attribute_Boss Bossinfo03 = null;
		
		Bossinfo03 = DBC_Attribute_Boss.GetById(PlayTable.WithBossID);

		if (null != Bossinfo03)
		{
			arrBossDatas.Add(Bossinfo03);
			
		}
		
		DBC_Attribute_Boss Bossinfo04 = null;
		
		Bossinfo04 = DBC_Attribute_Boss.GetById(PlayTable.WithBossID02);
		
		if (null != Bossinfo04)
		{
			arrBossDatas.Add(Bossinfo04);
		}

		// Each boss contributes up to eight names: death, hit and six attack sounds.
		foreach(DBC_Attribute_Boss db in arrBossDatas)
		{
			if( null != db)
			{
				if(false == Target.Contains(db.Death_Sound) )
				{
					Target.Add(db.Death_Sound);
				}
				
				if(false == Target.Contains(db.Hit_Sound) )
				{
					Target.Add(db.Hit_Sound);
				}
				
				if(false == Target.Contains(db.AttackSound01) )
				{
					Target.Add(db.AttackSound01);
				}
				
				if(false == Target.Contains(db.AttackSound02) )
				{
					Target.Add(db.AttackSound02);
				}
				
				if(false == Target.Contains(db.AttackSound03) )
				{
					Target.Add(db.AttackSound03);
				}
				
				if(false == Target.Contains(db.AttackSound04) )
				{
					Target.Add(db.AttackSound04);
				}
				
				if(false == Target.Contains(db.AttackSound05) )
				{
					Target.Add(db.AttackSound05);
				}
				
				if(false == Target.Contains(db.AttackSound06) )
				{
					Target.Add(db.AttackSound06);
				}
			}
		}
		#endregion

		#region 유일하게 보스의 스킬을 불러오는 부분...
		//보스가 스킬 사용과 클로숑을 불러들임...
		List<DBC_Attribute_BossSkill> bossSkillInfo = DBC_Attribute_BossSkill.Select();

        // Boss skills are read from the whole table, not only those of this stage's bosses, so the
        // sounds of every boss-skill summon are pooled.
        foreach (DBC_Attribute_BossSkill var in bossSkillInfo)
        {
            DBC_Attribute_NPCAbility SkillCaller = DBC_Attribute_NPCAbility.GetById(var.SummonAbility_ID);

            if (null != SkillCaller)
            {
                if (Target.Contains(SkillCaller.Death_Sound) == false)
                {
                    Target.Add(SkillCaller.Death_Sound);
                }

                if (Target.Contains(SkillCaller.Hit_Sound) == false)
                {
                    Target.Add(SkillCaller.Hit_Sound);
                }
            }
		}
        #endregion


        // Same registration loop as in InitPlayerSound.
        foreach (string var in Target)
        {
            if (false == CSpwan.prefabPools.ContainsKey(var))
            {
                GameObject CPool = null;
                string url = "Sounds/" + var;
                CPool = Global.LoadPrefab(url);

                if (null != CPool)
                {
                    PrefabPool Prefeb = new PrefabPool(CPool.transform);
                    CSpwan.CreatePrefabPool(Prefeb);
                }
            }
            else
            {
                Debug.Log("Already Exist Sound in Pool [" + var + "]");
            }
        }
    }



    //source오브젝트를 play함.  loop: loop여부.
    public GameObject Play(GameObject soundObj, bool isLoop = false)
    {
        // Plays the given object as it is. It does not spawn from the pool and skips the BGM and
        // effect-sound settings.
        return m_Play(soundObj, isLoop);
    }

	public GameObject PlaySFX( string strSoundObjName , bool isLoop = false)
	{
		// Spawns the named sound from the pool and plays it at once. Returns null when the
		// settings mute it, when the name is unknown, or when it has no clip.
		return m_Play(strSoundObjName, isLoop);
	}

	// Plays into a held slot: the sound the slot still plays is stopped and returned to the pool first.
	public GameObject PlaySFX(ref GameObject soundObj, string strSoundObjName, bool isLoop = false)
	{
		// A held sound that has already stopped is not despawned here; it is only replaced in the
		// slot.
		if (null != soundObj && null != soundObj.audio && soundObj.audio.isPlaying)
		{
			soundObj.audio.Stop();
			Despawn(soundObj.transform);
		}

		soundObj = m_Play(strSoundObjName, isLoop);
		return soundObj;
	}

	// Multi Delay Play
	public GameObject PlayDelay( string source, float time, bool loop = false)
	{
		// Starts the spawned sound after time seconds.
		return m_DelayPlay(source, time, loop);
	}

	// Play with time.
	public GameObject PlayTime( string source, float time, bool loop = false)
	{
		// Stretches or squeezes the clip to last about time seconds by changing pitch.
		return m_TimePlay(source, time, loop);
	}


	//Second Param is playTime
	public GameObject PlayTime(string source, float totaltime, float endtime, bool loop = false)
	{
		return m_TimePlay(source, totaltime, endtime, loop);
	}

	// Name  	: Spawn
	// Desc  	: 사운드 플레이
	private GameObject Spawner(string name)
	{
		return m_Spawner(name);
	}

	// Name  : Despawn
	// Desc  : 사운드 효과 제거
	public void Despawn( Transform trans )
	{
		// Use this for sounds that must end before their clip does. It does nothing until the pool
		// is loaded.
		m_DeSpawn(trans);
	}


    GameObject m_Play(GameObject soundObj, bool isLoop)
    {
		// Unlike the name-based overload, nothing is spawned, so soundObj must already carry an
		// AudioSource with a clip.
		if (null == soundObj)
		{
			return null;
		}
		
		if (null == soundObj.audio)
		{
			Debug.Log("AudioSource not find. " + soundObj.name);
			return null;
		}
		else if (null == soundObj.audio.clip)
		{
			Debug.Log("AudioSource clip is null. " + soundObj.name);
			return null;
		}

		soundObj.audio.loop = isLoop;
        float delay = -0.5f;
        soundObj.audio.PlayDelayed(delay);
		
		return soundObj;
    }

	GameObject m_Play(string strSoundObjName, bool isLoop)
	{
		// Spawner returns null when the name is empty, muted by the saved settings, or not
		// registered.
		GameObject soundObj = Spawner(strSoundObjName);
		if (soundObj == null)
		{
			return null;
		}
		
		// An object without an AudioSource or clip is logged and reported to the caller as null.
		if (soundObj.audio == null)
		{
			Debug.Log("AudioSource not find. " + soundObj.name);
			return null;
		}
		else if (soundObj.audio.clip == null)
		{
			Debug.Log("AudioSource clip is null. " + soundObj.name);
			return null;
		}
		
		soundObj.audio.loop = isLoop;
		soundObj.audio.Play ();
		
		return soundObj;
	}

	GameObject m_DelayPlay(string source, float time, bool loop )
	{
		GameObject SoundFile = Spawner(source);

		if (null == SoundFile)
		{
			return null;
		}

		// Here an object without usable audio is still returned, unplayed, unlike in m_Play.
		if( null != SoundFile.audio && null != SoundFile.audio.clip)
		{
			SoundFile.audio.loop = loop;
			SoundFile.audio.PlayDelayed(time);
		}

		return SoundFile;
	}

	GameObject m_TimePlay( string source, float time, bool loop )
	{
		GameObject SoundFile = Spawner(source);
		
		if (null == SoundFile)
		{
			return null;
		}
		
		if( null != SoundFile.audio && null != SoundFile.audio.clip)
		{
			// Pitch is clip length divided by the wanted duration. Example: a 3 s clip with time
			// 1.5 gives pitch 2 and ends after about 1.5 s.
			float persent = SoundFile.audio.clip.length / time;
			
			SoundFile.audio.pitch	= persent;
			SoundFile.audio.loop	= loop;
			SoundFile.audio.Play();
		}
		
		return SoundFile;
	}

	// 사운드 전체 시간에서 (End - Total) 시간을 Play
	GameObject m_TimePlay( string source, float total, float end, bool loop )
	{
		GameObject SoundFile = Spawner(source);
		
		if (null == SoundFile)
		{
			return null;
		}
		
		if( null != SoundFile.audio && null != SoundFile.audio.clip)
		{
			// Pitch comes from total as in the other overload. end is used only as the start delay
			// in seconds. Example: a 4 s clip with total 2 and end 1 starts after 1 s at pitch 2.
			float persent = SoundFile.audio.clip.length / total;
			
			SoundFile.audio.pitch	= persent;
			SoundFile.audio.loop	= loop;
			SoundFile.audio.PlayDelayed(end);
		}
		
		return SoundFile;
	}

	GameObject m_Spawner(string name)
	{
		//Muted일 경우, 처리
		if( 0 >= name.Length)
		{
			return null;
		}

        // The settings are reread on every spawn, so a change takes effect with the next sound.
        // Both default to on.
        Global.IsPlayBGM = GameDataSerializeManager.GetBool("BGM", true);
        Global.IsPlayEffectSound = GameDataSerializeManager.GetBool("EFFECT_SOUND", true);

        // Names containing 'BGM' count as music and all others as effects. With music off, music
        // names are refused.
        if (false == Global.IsPlayBGM && true == name.Contains("BGM"))
        {
            return null;
        }

        // With effects off, only music may pass, and only if music is on. Example: with effects
        // off and music on, 'Ending_Victory' returns null and a name containing 'BGM' plays.
        if (false == Global.IsPlayEffectSound)
        {
            if(Global.IsPlayBGM)
            {
                if (false == name.Contains("BGM"))
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        
        if (null == SpawnPool)
        {
            return null;
        }
		
        SpawnPool pool = SpawnPool.GetComponent<SpawnPool>();
        // Only names registered by the Init methods can spawn; any other name logs an error.
        if (pool.prefabs.ContainsKey(name) == true)
        {
            Transform prefab = pool.prefabs[ name ];
            Transform effect = pool.Spawn(prefab);

            // Pooled instances are reused, so SoundAutoDestruct is added only once per instance.
            if (null == effect.gameObject.GetComponent<SoundAutoDestruct>())
            {
                effect.gameObject.AddComponent<SoundAutoDestruct>();
            }

            return effect.gameObject;
        }

        Debug.LogError("Sound File Not Exist: " + name);
        return null;
	}

	// 사운드를 제거. 사운드를 특정 오브젝트에 넣어 뒀을 떄 혼자서 죽지 않으니 이거 연동 해줘야됨
	void m_DeSpawn(Transform trans)
	{
        if (SpawnPool == null)
        {
            return;
        }

        SpawnPool pool = SpawnPool.GetComponent<SpawnPool>();

        pool.Despawn(trans);
	}



}
