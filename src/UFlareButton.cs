/*
 * Runs the in-game flare button. SetInitFlareButton, called through Init, counts the flares from
 * an equipped item with UseType 3 plus an artifact bonus. FlareClick fires the skill of store item
 * 6 and updates the count, and Update drives the cooldown fill. The shown count is always the
 * total minus Global.CurrentGameResult's use counter. Artifact flares are spent first by lowering
 * m_iArtifactItemFlareCount, so each click changes only one of these two values.
 */
using UnityEngine;

public class UFlareButton : MonoBehaviour 
{
    EquipItemAttribute m_pkEquipItem = null;                        // !<  장착았된 플레어 장비
    int m_iArtifactItemFlareCount = 0;                              // !<  아티팩트 추가 포탄 수
    float m_fCooltime = 0.0f;                                       // !<  쿨타임
        
    public UISprite CoolTime_Sprite;
    public UISprite Back_Sprite;
    public UILabel Count_Label;    

	// Use this for initialization
	void Start () 
    {
	
	}

    void Cooltime()
    {        
        if(m_fCooltime > 0.0f)
        {
            m_fCooltime = Mathf.Max(0.0f, m_fCooltime - Time.deltaTime);

            if( !CoolTime_Sprite.enabled )
            {
                CoolTime_Sprite.enabled = true;
            }

            // The fill is remaining time divided by store item 6's base Cooltime in seconds,
            // clamped to 1. With a base of 3000 ms and 4.5 s remaining, min(1, 1.5) keeps the fill
            // full until the time drops below 3 s.
            float fCooltime = DBC_Attribute_StoreItem.GetById(6).Cooltime / 1000f;
            CoolTime_Sprite.fillAmount = Mathf.Min(1.0f, m_fCooltime / fCooltime);
        }
        else
        {
            if (null != CoolTime_Sprite && CoolTime_Sprite.enabled)
            {
                CoolTime_Sprite.enabled = false;
            }
        }
    }

    public void SetInitFlareButton()
    {            
        bool bView = true;
        PlayerActor pkPlayer = Global.GetPlayerActor();
        // In lobby preview the artifact bonus is not read, so only the equipped item counts.
        if (null != pkPlayer && pkPlayer.bLobbyPreview)
        {
            bView = false;
        }   
        m_pkEquipItem = Global.CurrentPlayerAttribute.m_EquipItemList.Find(d => d.Attribute.UseType == 3);        

        if(bView)
        {
            m_iArtifactItemFlareCount = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.FlareItem, 0);            
        }

        if ( null == m_pkEquipItem && m_iArtifactItemFlareCount == 0)
        {
            OpenFlareButton(false);
            return;
        }

        int CurUseCnt = Global.CurrentGameResult.GetUseFlareCount();
        if (null != m_pkEquipItem)
        {
            // An equipped item whose count is fully used hides the button here, before artifact
            // flares are considered.
            int TotalCnt = m_pkEquipItem.ItemCount - CurUseCnt;
            if (TotalCnt == 0)
            {
                OpenFlareButton(false);
                return;
            }
        }

        // Worked count: ItemCount 3, an artifact bonus of 2 and 1 flare already used gives 3 + 2 -
        // 1 = 4 on the label.
        int iTotalCount = 0;

        if ( null != m_pkEquipItem )
        {
            iTotalCount = m_pkEquipItem.ItemCount;
        }
        iTotalCount += (int)m_iArtifactItemFlareCount;
        
        iTotalCount -= CurUseCnt;

        OpenFlareButton(true);
        Count_Label.text = iTotalCount.ToString();

        m_fCooltime = 0.0f;
    }

    void FlareClick()
    {
        if (GameStageManager.Instance.GetStageInfo().StageTableName == 15)
            return;

        if ( GameStageManager.Instance.m_bArenaLogic == true)
        {
            return;
        }

        if ( null == GameStageManager.Instance.Get_WaveManager)
            return;

        if ( null == GameStageManager.Instance.Get_WaveManager.actorMng)
            return;

        if(Global.GetPlayerActor().m_bZoomInZoomOut)
        {
            return;
        }

        if ( m_fCooltime > 0.0f)
            return;

        DBC_Attribute_StoreItem StoreItemTable = DBC_Attribute_StoreItem.GetById(6);
        if ( null != StoreItemTable )
        {
            Global.GetPlayerActor().GetSkill().OnSkill(StoreItemTable.SkillID, Vector3.zero, null);
            GameSoundManager.Instance.PlaySFX(StoreItemTable.UseSound);
        }
        int TotalCnt = 0;
        if(null != m_pkEquipItem)
        {
            TotalCnt = m_pkEquipItem.ItemCount;
        }
        // The shared use count grows only once m_iArtifactItemFlareCount reaches 0. Starting from
        // 3 items and 2 artifact flares, the first click drops the artifact count to 1, so the
        // total becomes 4 with 0 used, matching SetInitFlareButton's formula.
        if (m_iArtifactItemFlareCount <= 0)
        {
            Global.CurrentGameResult.OnFlare();        
        }
        else
        {
            m_iArtifactItemFlareCount--;
        }
        TotalCnt += (int)m_iArtifactItemFlareCount;
        int CurUseCnt = Global.CurrentGameResult.GetUseFlareCount();

        // With ItemCount 3, no artifact bonus and 3 uses, 3 >= 3 hides the button. Otherwise the
        // cooldown starts and the label shows TotalCnt minus uses.
        if (CurUseCnt >= TotalCnt)
        {
            OpenFlareButton(false);          
        }
        else
        {
            float cooltempadd = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.FlareItem_Cooltime, StoreItemTable.Cooltime);
            // The value PlayerArtifact returns for FlareItem_Cooltime is added to the base
            // Cooltime in milliseconds, then converted to seconds. For example, 3000 + 500 gives
            // 3.5 s.
            m_fCooltime = (StoreItemTable.Cooltime + cooltempadd) / 1000f;
            Count_Label.text = (TotalCnt - CurUseCnt).ToString();
        }
    }

    void OpenFlareButton(bool bValue)
    {
        // Input is toggled through the collider, and the label, cooldown and background objects
        // are shown or hidden together.
        if( null != collider )
        {
            collider.enabled = bValue;
        }

        NGUITools.SetActive(Count_Label.gameObject, bValue);
        NGUITools.SetActive(CoolTime_Sprite.gameObject, bValue);
        NGUITools.SetActive(Back_Sprite.gameObject, bValue);
    }
    // Update is called once per frame
    void Update()
    {
        Cooltime();
    }

    // 최초 초기화.
    public void Init()
    {
        SetInitFlareButton();
    }

    void OnClick()
    { 
        FlareClick();
    }

    void SetEnable(bool bValue)
    {
        OpenFlareButton(bValue);                
    }
}
