using UnityEngine;

public partial class UWeaponInfoDlg : MonoBehaviour
{
	public GameObject PrevAbilityObject;
	
	[HideInInspector]
	private UILabel currentAbilityLabel;//지금 장비 능력
	[HideInInspector]
	private UILabel currentGradeLevelLabel;//지금 강화 등급
	[HideInInspector]
	private UILabel currentSkillAttackLabel;//지금 일반 공격
	[HideInInspector]
	private UILabel currentLoadRateLabel;//지금 장전 시간
	[HideInInspector]
	private UILabel currentCriticalLabel;//지금 크리티컬

	[HideInInspector]
	private UILabel currentSpecialLabel;//지금 스킬
	[HideInInspector] 
	private UILabel currentAbilityDescLabel;//지금 능력치 설명
	[HideInInspector]
	private UILabel prevAbilityLabel; //이전 능력 설명
	[HideInInspector]
	private UILabel prevGradeLevelLabel; //이전 강화 등급
	[HideInInspector]
	private UILabel prevSkillAttackLabel;//이전 일반 공격
	[HideInInspector]
	private UILabel prevLoadRateLabel;//이전 장전 시간
	[HideInInspector]
	private UILabel prevCriticalLabel;//이전 크리티컬
	[HideInInspector]
	private UILabel prevSpecialLabel;//이전 스킬
	[HideInInspector] 
	private UILabel prevAbilityDescLabel;//이전 능력치 설명
	[HideInInspector]
	private UILabel weaponEnchantTitleLabel;//무기 강화 제목
	[HideInInspector]
	private UISprite currentWeaponItemSprite; //현재
	[HideInInspector]
	private UISprite prevWeaponItemSprite; //이전
	[HideInInspector]
	private UISprite currentBGSprite; //현재 배경	
	[HideInInspector] 
	private UISprite prevBGSprite; //이전 배경
	
	private ClientWeaponData weaponData;
	private bool enableEnchantButton;
	
	#region LiftCycle
	void Awake()
	{
		this.Initialize();
	}
	
	void Init()
	{
		this.CacheComponents();
	}


	// Use this for initialization
	void Start () 
	{
	}
	#endregion
	
	#region UI_Action
	
	public void Reset()
    {
	}
	#endregion
	
	private void Initialize()
	{
		CacheComponents();
	}
	
	private void Update()
	{
	}
	
	/// <summary>
	/// Description labels get fixed localized text once here; value labels are cached by child
	/// name, including inactive children, for later filling.
	/// </summary>
	private void CacheComponents()
	{
		UILabel[] Components = GetComponentsInChildren<UILabel>(true);
		
		for(int i = 0; i < Components.Length; i++)
		{
            switch (Components[i].name)
            {
                case "CurrentGradeDescLabel": // 현재 강화 등급
                    Components[i].text = Global.GetUIText(Type_UIText.UI_TEXT_229);
                    break;
                case "CurrentSkillAttackDescLabel": // 현재 스킬 공격
                    Components[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_07);
                    break;
                case "CurrentLoadRateDescLabel":				// 현재 장전 시간
                    Components[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_08);
                    break;
                case "CurrentCriticalDescLabel":				// 현재 크리티컬 HS
                    Components[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_09);
                    break;
                case "CurrentSpecialDescLabel":// 현재 추가 설명
                    Components[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_10);
                    break;
                case "PrevGradeDescLabel":			// 이전 강화 등급
                    Components[i].text = Global.GetUIText(Type_UIText.UI_TEXT_229);
                    break;
                case "PrevSkillAttackDescLabel":// 이전 스킬 공격
                    Components[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_07);
                    break;
                case "PrevLoadRateDescLabel":			// 이전 장전 시간
                    Components[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_08);
                    break;
                case "PrevCriticalDescLabel":				// 이전 크리티컬 HS 
                    Components[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_09);
                    break;
                case "PrevSpecialDescLabel":				// 이전 추가 설명
                    Components[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_10);
                    break;
                case "PrevLevelNotDescLabel":// 등록되어 있지 않은 레벨
                    Components[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_43);
                    break;
                case "OKButtonLabel":// 버튼
                    Components[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_BUTTON_01);
                    break;
                case "EnchantWeaponDlgDescLabel":// 무기 강화
                    Components[i].text = Global.GetUIText(Type_UIText.UI_TEXT_79);
                    break;
                case "CurrentAbilityLabel":	// 현재 장비 능력
                    currentAbilityLabel = Components[i]; break;

                case "CurrentGradeLevelLabel":// 현재 강화 레벨 
                    currentGradeLevelLabel = Components[i]; break;
                case "CurrentSkillAttackLabel":// 현재 스킬 공격력
                    currentSkillAttackLabel = Components[i]; break;
                case "CurrentLoadRateLabel":// 현재 장전 시간
                    currentLoadRateLabel = Components[i]; break;
                case "CurrentCriticalLabel":	// 현재 크리티컬 
                    currentCriticalLabel = Components[i]; break;
                case "CurrentSpecialLabel":// 현재 첨가 설명
                    currentSpecialLabel = Components[i]; break;
                case "CurrentAbilityDescLabel":	// 현재 장비 추가 설명
                    currentAbilityDescLabel = Components[i]; break;
                case "PrevAbilityLabel":// 이전 장비 능력
                    prevAbilityLabel = Components[i]; break;
                case "PrevGradeLevelLabel":	// 이전 강화 레벨
                    prevGradeLevelLabel = Components[i]; break;
                case "PrevSkillAttackLabel":// 이전 스킬 공격력
                    prevSkillAttackLabel = Components[i]; break;
                case "PrevLoadRateLabel":// 이전 장전 시간
                    prevLoadRateLabel = Components[i]; break;
                case "PrevCriticalLabel":// 이전 크리티컬
                    prevCriticalLabel = Components[i]; break;
                case "PrevSpecialLabel":// 이저 첨가 설명
                    prevSpecialLabel = Components[i]; break;
                case "PrevAbilityDescLabel":// 이전 장비 추가 설명
                    prevAbilityDescLabel = Components[i]; break;
                case "WeaponEnchantTitleLabel"	:	// 무기 강화 타이틀	
                    weaponEnchantTitleLabel = Components[i];
                    break;
            }
		}
		
		UISprite[] Components1 = GetComponentsInChildren<UISprite>(true);
		
		for(int i = 0; i < Components1.Length; i++)
		{
			switch(Components1[i].name)
			{
			case "CurrentWeaponItemSprite":				// 현재 무기 아이템 
					currentWeaponItemSprite	= Components1[i]; break;
			case "PrevWeaponItemSprite":				// 이전 무기 아이템
					prevWeaponItemSprite = Components1[i]; break;
			case "CurrentBGSprite":				// 현재
					currentBGSprite = Components1[i]; break;
			case "PrevBGSprite":				// 이전
					prevBGSprite = Components1[i]; break;					
			}
		}
	}
		
	/// <summary>
	/// Hides the dialog first, then, if it was opened with the enchant button enabled, asks whether
	/// to equip this weapon on the character of its usage class.
	/// </summary>
	public void Close()
	{
		NGUITools.SetActive(gameObject, false);
		
		if(enableEnchantButton && weaponData != null)
		{ 
			ClientCharacterData data = Global.CurrentPlayerInfo.GetCharacterClass(weaponData.ClientSideData.UsageClass);
			
			if(data !=null && data.PacketCharacterData != null)
			{
				ClientWeaponData data2 = Global.CurrentPlayerInfo.GetClientWeaponData(data.PacketCharacterData.EquipWeaponDetail);
				
				// The prompt appears only when the shown weapon differs from the one that
				// character already has equipped; the equipped data is not null-checked here.
				if(weaponData.ServerSideData.ID != data2.ServerSideData.ID)
				{
					UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_44), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO,RequestEquipWeapon);	
				}
			}
		}
	}
	
	/// <summary>
	/// Sends the equip request only on confirmation, for the currently selected character and this
	/// weapon's UID.
	/// </summary>
	private void RequestEquipWeapon(bool result)
	{
		if(result)
		{
			GameNetSendWrapperManager.Instance.SendNewWeaponEquip(Global.CurrentPlayerInfo.equipCharSelectIndex, weaponData.ServerSideData.UID);
		}
	}
	

	/// <summary>
	/// Stores nothing itself; the weapon and button flag are handed to SetWeaponInfo, which must set
	/// weaponData and enableEnchantButton for Close to act.
	/// </summary>
	public void Setinfo(ClientWeaponData weaponData, bool EnabelEnchantButton)
	{
		SetWeaponInfo(weaponData, EnabelEnchantButton);
	}

	public void OnClose()
	{
		Close();
	}
	
	/// <summary>
	/// Message callback name used by the equip confirmation; forwards to the same request path.
	/// </summary>
	void OnResultEquipMessage(bool result)
	{
		RequestEquipWeapon(result);
	}
	
	public void OnEnchantButton()
	{
		OpenWeaponEnchant();
	}

	/// <summary>
	/// Keeps the weapon and the flag for Close, and shows the weapon's grade next to the grade before
	/// it (the row that enchants into this one); with no such row the previous side stays hidden.
	/// </summary>
	private void SetWeaponInfo(ClientWeaponData weapon, bool enchantButton)
	{
		weaponData = weapon;
		enableEnchantButton = enchantButton;
		if (weapon == null || weapon.ClientSideData == null)
		{
			return;
		}

		DBC_Attribute_Weapon current = weapon.ClientSideData;
		DBC_Type_Weapon weaponType = DBC_Type_Weapon.GetById(current.WeaponSort);
		if (weaponType != null)
		{
			Global.SetLabelText(weaponEnchantTitleLabel, weaponType.NameENG);
		}
		ShowGrade(current, currentAbilityLabel, currentGradeLevelLabel, currentSkillAttackLabel, currentLoadRateLabel,
			currentCriticalLabel, currentSpecialLabel, currentAbilityDescLabel, currentWeaponItemSprite, currentBGSprite);

		DBC_Attribute_Weapon prev = DBC_Attribute_Weapon.First(d => d.Powerup_Result_ID == current.ID);
		NGUITools.SetActive(PrevAbilityObject, prev != null);
		if (prev != null)
		{
			ShowGrade(prev, prevAbilityLabel, prevGradeLevelLabel, prevSkillAttackLabel, prevLoadRateLabel,
				prevCriticalLabel, prevSpecialLabel, prevAbilityDescLabel, prevWeaponItemSprite, prevBGSprite);
		}
	}

	private void ShowGrade(DBC_Attribute_Weapon data, UILabel ability, UILabel grade, UILabel skillAttack, UILabel loadRate,
		UILabel critical, UILabel special, UILabel abilityDesc, UISprite item, UISprite bg)
	{
		DBC_Type_WeaponGrade gradeRow = DBC_Type_WeaponGrade.GetById(data.Grade);
		Global.SetLabelText(ability, data.Basic_Damage.ToString());
		Global.SetLabelText(grade, gradeRow != null ? gradeRow.Name_Eng : data.Grade.ToString());
		Global.SetLabelText(skillAttack, data.Skill_Damage.ToString());
		Global.SetLabelText(loadRate, data.Reload_Time.ToString());
		Global.SetLabelText(critical, data.HeadShot_Bonus.ToString());
		Global.SetLabelText(special, data.Specialty_Script_Eng);
		DBC_Type_Entity bonus = DBC_Type_Entity.GetById(data.BonusAttackType);
		Global.SetLabelText(abilityDesc, bonus != null && bonus.ID != 0
			? string.Format(Global.GetUIText(Type_UIText.UI_TEXT_56), bonus.Name_Eng, data.BonusAttackValue) : string.Empty);
		Global.SetSpriteName(item, data.Icon_Name);
		Global.SetSpriteName(bg, data.IconBG_Name);
	}

	/// <summary>
	/// Closes this table and opens the enchant table with the same weapon.
	/// </summary>
	private void OpenWeaponEnchant()
	{
		NGUITools.SetActive(gameObject, false);
		SceneLobby lobby = Global.FindLobbyScene();
		if (lobby != null && weaponData != null)
		{
			NGUITools.SetActive(lobby.ObjUIWeaponEnchantDlg, true);
			if (lobby.UIWeaponEnchantDlg != null)
			{
				lobby.UIWeaponEnchantDlg.SetEnchantWeapon(weaponData);
			}
		}
	}
}
