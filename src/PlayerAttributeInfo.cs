/*
 * Holds the player's character, pet and weapon records and HP, and builds the in-game player
 * object from them. InstanceCharacter destroys any earlier actor, applies artifact upgrades to the
 * character and weapon, spawns the prefab, adds the flare item, fires passive item skills and
 * bonus gauge points, then calls InitAttribute to compute HP and set up the scene UI. Char must be
 * set before InstanceCharacter runs. CalculateHP, InitUI and OnShot read playerActor without a
 * null check, so they expect a spawned actor. SetHPPlus and UpdateHP change HP afterwards and pass
 * it to the SceneGame UI when one exists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a store item record with the count the player holds; InstanceCharacter builds these and
/// reads the record's UseType and SkillID.
/// </summary>
public class EquipItemAttribute
{
    DBC_Attribute_StoreItem _Attribute;
    int _ItemCount;

    public DBC_Attribute_StoreItem Attribute
    {
        get { return _Attribute; }
        set { _Attribute = value; }
    }

    public int ItemCount
    {
        get { return _ItemCount; }
        set { _ItemCount = value; }
    }
}


public class PlayerAttributeInfo
{
    DBC_Attribute_Char m_Char;
    DBC_Attribute_Pet m_Pet;    
    DBC_Attribute_Weapon m_Weapon;
    int m_MaxCharHP;
    int m_CurrentCharHP;
    PlayerActor m_PlayerActor;
    /// <summary>
    /// Nothing in this class clears the list, so entries build up: each InstanceCharacter call
    /// where the user has flares appends one more.
    /// </summary>
    public List<EquipItemAttribute> m_EquipItemList = new List<EquipItemAttribute>();

    public DBC_Attribute_Char Char
    {
        get { return m_Char; }
        set { m_Char = value; }
    }

    public DBC_Attribute_Pet Pet
    {
        get { return m_Pet; }
        set { m_Pet = value; }
    }

    public DBC_Attribute_Weapon weapon
    {
        get { return m_Weapon; }
        set { m_Weapon = value; }
    }

    public int MaxCharHP
    {
        get { return m_MaxCharHP; }
        set { m_MaxCharHP = value; }
    }

    public int CurrentCharHP
    {
        get { return m_CurrentCharHP; }
        set { m_CurrentCharHP = value; }
    }

    /// <summary>
    /// Adds _point (negative for damage) and clamps the result to 0..MaxCharHP. For example, with
    /// current 80 and max 100, +50 gives 100 and -120 gives 0. HP is left unchanged while the
    /// game-clear screen is showing.
    /// </summary>
    public void SetHPPlus(int _point)
    {
        if (GameClearManager.Instance.bShowGameClear == true)
            return;

        m_CurrentCharHP = Mathf.Min(m_CurrentCharHP + _point, m_MaxCharHP);

        m_CurrentCharHP = Mathf.Max(0, m_CurrentCharHP);

        UpdateHP();
    }


    public PlayerActor playerActor
    {
        get { return m_PlayerActor; }
        set { m_PlayerActor = value; }
    }
    

	/// <summary>
	/// relay is used only by being passed to PlayerActor.Init.
	/// </summary>
	public void InstanceCharacter( bool relay = false )
	{
		if( null != playerActor )
		{
            playerActor.PlayerDestroy();
			playerActor = null;
		}

		PlayerArtifact.Init ();

		// The artifact value is an offset added to the character ID. It applies only below level
		// 30, and only if a record with the resulting ID exists.
		int artifact_char_id = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Char_Level,0);
		if( artifact_char_id > 0 && m_Char.Level < 30)
		{
			DBC_Attribute_Char char_art = DBC_Attribute_Char.GetById(m_Char.ID + artifact_char_id);
			if(char_art != null)
				m_Char = DBC_Attribute_Char.GetById(m_Char.ID + artifact_char_id);
		}

		// Outside test mode the weapon comes from the camera's TestWeapon. If that record is
		// missing or belongs to another class, TestWeapon is reset to a per-class default and that
		// record is used. In test mode m_Weapon keeps its earlier value.
		if( !Global.TestMode )
		{
			MoveCamera mc = Camera.main.GetComponent<MoveCamera>();
			if( null != mc )
			{
				DBC_Attribute_Weapon weapon = DBC_Attribute_Weapon.GetById(mc.TestWeapon);
				if(weapon != null && m_Char.Class == weapon.UsageClass)
				{
					m_Weapon = weapon;
				}
				else 
				{
					Debug.Log("Wrong Test Weapon Equip - Change Basic Weapon");
					switch((Type_Class) m_Char.Class)
					{
					case Type_Class.Eri : mc.TestWeapon = 6171; break;
					case Type_Class.Kael : mc.TestWeapon = 1171; break;
					case Type_Class.VanHelsing : mc.TestWeapon = 4171; break;
					case Type_Class.Victoria : mc.TestWeapon = 9171; break;
					case Type_Class.Zaha : mc.TestWeapon = 2171; break;
					case Type_Class.Zyden : mc.TestWeapon = 5171; break;
					default : mc.TestWeapon  = 1001; break;
					}
					m_Weapon = DBC_Attribute_Weapon.GetById(mc.TestWeapon);
				}
			}
		}

		// If instantiation returns null, the whole actor setup block below is skipped.
		string prefab_name = "Prefabs/Player/" + m_Char.Prefab_Name;

		GameObject obj_Player = Global.InstantiatePrefab(prefab_name);

        GameClassParticleManager.Instance.Init();
        
        //Character Setting
		if( null != obj_Player)
		{
			playerActor = obj_Player.GetComponent<PlayerActor>();
            playerActor.Charactor = m_Char;
            
			// The weapon grade offset works like the character one. A weapon with ID 500 and
			// offset 2 tries ID 502, which is kept only if it exists and has the same WeaponSort;
			// otherwise the base weapon is used.
			float weaponUp = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Weapon_Grade,0);
			if(weaponUp > 0)
			{
				int id = m_Weapon.ID + (int)weaponUp;
				DBC_Attribute_Weapon attack = DBC_Attribute_Weapon.GetById(id);
				if( attack != null && m_Weapon.WeaponSort == attack.WeaponSort){
					playerActor._weapon = attack;
				}else{
					playerActor._weapon = m_Weapon;
				}
			} else
				playerActor._weapon = m_Weapon;
			
			playerActor.Init (relay);	//플레어어 장비	

			// The user's flare count becomes an equip entry backed by store item 6.
			if( Global.CurrentPlayerInfo.user != null && Global.CurrentPlayerInfo.user.ItemCount_Flare > 0)
			{
				DBC_Attribute_StoreItem item_Attr = DBC_Attribute_StoreItem.GetById( 6 );
				if(item_Attr != null)
				{
					EquipItemAttribute tempEquipItem = new EquipItemAttribute();
					tempEquipItem.Attribute = item_Attr;
					tempEquipItem.ItemCount = Global.CurrentPlayerInfo.user.ItemCount_Flare;
					
					m_EquipItemList.Add(tempEquipItem);
				}
			}
			
			// Only Passive items fire here, at the origin and with no target.
			PlayerSkill skill = playerActor.GetSkill();
			if( null != skill)
			{
				foreach( EquipItemAttribute tempEquipItem in m_EquipItemList )
				{
					if(tempEquipItem.Attribute.UseType == (int) Type_StoreItemUseType.Passive)
					{
						skill.OnSkill( tempEquipItem.Attribute.SkillID , Vector3.zero , null);
					}
				}
			}


			// Calls IncreaseGauge once per bonus point. A missing UI root or gauge skips only the
			// gauge; the HP setup below still runs.
			int bonus_special_item_point = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.SpecialPoint,0);
			if(bonus_special_item_point != 0)
			{
                GameObject ui_Root = GameObject.Find("UIGameRoot");
				GameObject objSpecialSkillGauge = Global.GetChildObject(ui_Root, "SpecialGauge");

				USpecialGauge sc_special = null != objSpecialSkillGauge ? objSpecialSkillGauge.GetComponent<USpecialGauge>() : null;
				if(null != sc_special)
				{
					for(int i = 0; i < bonus_special_item_point ; i++ ) 
						sc_special.IncreaseGauge();
				}
			}
		}

        // Runs even when the prefab could not be created.
        InitAttribute();
	}
	
	public void InitAttribute()
	{
		CalculateHP();
	}
	
	/// <summary>
	/// Max HP is the base plus the artifact bonus, which receives the base as input. It is then
	/// multiplied by the HP buff factor when that factor is non-zero: base 100, +20 artifact and
	/// factor 1.5 give 180. Current HP is reset to full.
	/// </summary>
	void CalculateHP()
	{
		//Get Per Artifact
		int maxhp = m_Char.MaxHP;
		maxhp +=  (int)PlayerArtifact.GetValue(Type_Entity.None,Type_Artifact_SkillFactor.HP, maxhp);
		
		//버프/디버프에 의한 hp변경
		PlayerSkill skill = playerActor.GetSkill();
		if( null != skill)
		{
			float effectFactor = skill.buff_info.CategoryBuffResult(Type_SkillFactor.Hp);
			if(effectFactor != 0)
			{
				maxhp = (int)(maxhp * effectFactor);	
			}
		}

		m_CurrentCharHP = maxhp;
		m_MaxCharHP = m_CurrentCharHP;
        
        // A laboratory exit overrides the computed value and pins both HP values to 1.
        if (GameStageManager.Instance.laboratoryExit != null)
        {
            m_CurrentCharHP = 1;
            m_MaxCharHP = 1;
        }

        InitUI();
	}
	
	/// <summary>
	/// Returns false when the click is consumed: during a camera zoom, or when a bubble or recovery
	/// item was hit, in which case the item is destroyed with a burst effect. A null object or any
	/// other object returns true, so OnShot goes on to attack.
	/// </summary>
	public bool CheckPickItem(GameObject pickObject)
	{
		if(GameStageManager.Instance != null)
			if(GameStageManager.Instance.AffectCameraZoom)
				return false;

		if (pickObject)
		{
			BubbleItem bubbleItem = pickObject.GetComponent<BubbleItem>();
			
			if (null != bubbleItem)
			{
                Quaternion Qrot = Quaternion.identity;
                Qrot.eulerAngles = new Vector3(-90f, 0, 0);

                GameParticleManager.Instance.Spawn("Item_bubble_Crash", bubbleItem.transform.position, Qrot); 
                bubbleItem.DestroyMe();
				return false;
			}
			
			RecoveryItem recoveryItem = pickObject.GetComponent<RecoveryItem>();
			
			if (null != recoveryItem)
			{
                Quaternion Qrot = Quaternion.identity;
                Qrot.eulerAngles = new Vector3(-90f, 0, 0);

                GameParticleManager.Instance.Spawn("Item_bubble_Crash", recoveryItem.transform.position, Qrot); 
				recoveryItem.DestroyItem();
				return false;
			}
		}
		
		return true;
	}
	
	public void OnShot(GameObject pickObj, Vector3 pickPos)
	{		
		if(!CheckPickItem(pickObj))
		{
			return;
		}
		
		playerActor.Attack(pickPos, pickObj);
	}
	
    /// <summary>
    /// Returns silently when there is no SceneGame object. InitHP receives true when an HP buff
    /// factor is active, the same check CalculateHP uses.
    /// </summary>
    public void InitUI()
    {
        GameObject UIRoot = GameObject.Find("SceneGame");

        if (null == UIRoot)
        {
            return;
        }

        SceneGame sc_sceneGame = UIRoot.GetComponent<SceneGame>();

        if (null == sc_sceneGame)
        {
            return;
        }

        sc_sceneGame.InitPortrait();
        sc_sceneGame.InitSymbolUI();

        PlayerSkill skill = playerActor.GetSkill();
        float effectFactor = 0;
        if (null != skill)
        {
            effectFactor = skill.buff_info.CategoryBuffResult(Type_SkillFactor.Hp);
        }

        if (effectFactor != 0)
        {
            sc_sceneGame.InitHP(true);
        }
        else
        {
            sc_sceneGame.InitHP(false);
        }
    }

    /// <summary>
    /// Uses the same lookup as InitUI and does nothing when there is no SceneGame object in the
    /// scene.
    /// </summary>
    public void UpdateHP()
    {
        GameObject UIRoot = GameObject.Find("SceneGame");

        if (null == UIRoot)
        {
            return;
        }

        SceneGame sc_sceneGame = UIRoot.GetComponent<SceneGame>();

        if (null == sc_sceneGame)
        {
            return;
        }

        sc_sceneGame.UpdateHP();
    }
}
