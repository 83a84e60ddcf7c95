/*
 * Shows the weapon equipped by the currently selected character in a lobby panel and lets the
 * player step through characters. Awake finds child sprites, labels, the slider and the buttons by
 * GameObject name, fills the fixed caption labels with localized text, and sets the tutorial
 * button state. UpdateInfo runs on OnEnable and Start. It looks up the character whose ID is
 * Global.CurrentPlayerInfo.equipCharSelectIndex, fills stats, star grade and enchant progress from
 * its weapon, then calls UpdateCharacterInfo. The prev/next handlers write a new ID and class into
 * that shared player info before refreshing, and SelectSlot passes the equipped weapon to the
 * UWeapon found on WeaponPanel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UWeaponEquip : MonoBehaviour {
	
	/// <summary>
	/// Optional; when assigned, CacheComponents takes its UWeapon into weaponUI, and SelectSlot
	/// does nothing while weaponUI is null.
	/// </summary>
	public GameObject WeaponPanel; //ClientWeaponData 보유한 WeaponPanel
	
	/// <summary>
	/// Activated when the selected character has a weapon and deactivated when it has none,
	/// alongside the star count written by ApplyGradeOption.
	/// </summary>
	public GameObject GradeObject;
	
	private UWeapon weaponUI;
	
	[HideInInspector]
	private UISprite equipSlotSprite;
	private UISprite equipItemSprite;
	private UILabel enchantStepLabel;
	private UILabel equipGradeLabel;
	private UILabel equipNameLabel;
	private UILabel criticalLabel;
	private UILabel loadRateLabel;
	private UILabel normalAttackLabel;                                    //현재
	private UILabel skillAttackLabel;
	private UILabel gradeLabel;	
	private UILabel weaponOptionLabel;
	private UILabel gradePointLabel;
	private UISlider gradeProgressBar; 		
	private UILabel charNameLabel;			
	private UISprite charSprite;
	
	//Left, Right Button
	private UIButton leftButton;
	private UIButton rightButton;

	/// <summary>
	/// Shown only while the weapon tutorial is in its WEAPON_ITEM_SELECT state; hidden in every
	/// other case by UpdateTutorialButtons.
	/// </summary>
	public GameObject Tutorial;
	
	/// <summary>
	/// Rewritten by each UpdateInfo; null when the selected character or its packet data is
	/// missing, or when GetClientWeaponData finds nothing.
	/// </summary>
	ClientWeaponData equipWeaponData;
	public ClientWeaponData EquipWeaponData { get{ return equipWeaponData; } set{ equipWeaponData=value; } }
	
	private List<GameObject> objectList = new List<GameObject>();
	
	#region LifeCycle
	/// <summary>
	/// Unity runs Awake before OnEnable and Start, so the cached labels exist before either
	/// refresh. On first activation UpdateInfo runs twice: once from OnEnable, once from Start.
	/// </summary>
	void Awake()
	{
		this.Initialize();
	}
	
	void Init()
	{
		this.CacheComponents();
	}
	
	void GradeOption(int Grade)
	{
		this.ApplyGradeOption(Grade);
	}
	
	// Use this for initialization
	void Start () 
	{
		this.RefreshOnStart();
	}

	void OnEnable()
	{
		this.RefreshOnEnable();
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
	/// Passing true includes inactive children, so hidden parts of the panel are found too.
	/// Matching is by exact GameObject name; if two children share a name, the one visited last
	/// wins, and an unmatched field stays null.
	/// </summary>
	private void CacheComponents()
	{
		//Caching this
		UISprite[] Components = GetComponentsInChildren<UISprite>(true);
		
		for(int i = 0; i < Components.Length; i++)
		{
			switch(Components[i].name)
			{
			case "EquipSlot":				//무기 슬롯
				equipSlotSprite=Components[i];
				break;
			case "EquipItemSprite":			//무기 아이템
				equipItemSprite=Components[i];
				break;
			case "CharSprite":				//현재 배열조에 올라가있는 캐릭터 아이콘
				charSprite=Components[i];
				break;
			}
		}
		
		
		UILabel[] TextComponents = GetComponentsInChildren<UILabel>(true);
		
		for(int i = 0; i < TextComponents.Length; i++)
		{
			switch(TextComponents[i].name)
			{
			case "EquipInfoDescLabel"	:	//무기 장착
				// Caption labels are localized once here and are not touched by later refreshes;
				// only the value labels below are cached for UpdateInfo.
				TextComponents[i].text = Global.GetUIText(Type_UIText.WEAPON_TEXT_04);
				break;
			case "CriticalDescLabel"	:	//크리티컬 HS
				TextComponents[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_09);
				break;
			case "LoadRateDescLabel"	:	//장전 (초)
				TextComponents[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_08);
				break;
			case "NormalAttackDescLabel":	//일반 공격
				TextComponents[i].text = Global.GetUIText(Type_UIText.WEAPON_TEXT_07);
				break;
			case "SkillAttackDescLabel"	:	//스킬 공격
				TextComponents[i].text = Global.GetUIText(Type_UIText.WEAPON_TEXT_06);
				break;
			case "EnchantStepLabel"		:	//강화 단계
				enchantStepLabel=TextComponents[i];
				break;
			case "EquipGradeLabel"		:	//장비 랭크
				equipGradeLabel=TextComponents[i];
				break;
			case "EquipNameLabel"		:	//장비 이름
				equipNameLabel=TextComponents[i];
				break;
			case "CriticalLabel"		:	//크리티컬
				criticalLabel=TextComponents[i];
				break;
			case "LoadRateLabel"		:	//장전 시간
				loadRateLabel=TextComponents[i];
				break;
			case "NormalAttackLabel"	:	//일반 공격 
				normalAttackLabel=TextComponents[i];
				break;
			case "SkillAttackLabel"		:	//스킬 공격
				skillAttackLabel=TextComponents[i];
				break;
			case "CharNameLabel"		:	//캐릭터 이름
				charNameLabel=TextComponents[i];
				break;
			case "GradeLabel"		:	//등급
				gradeLabel=TextComponents[i];
				break;
			case "WeaponOptionLabel"		:	//무기 추가 설명
				weaponOptionLabel=TextComponents[i];
				break;
			// The child named OopsScoreProgressBarDescLabel is the label that shows the
			// "point/required" text beside gradeProgressBar.
			case "OopsScoreProgressBarDescLabel" :	//강화 포인트 텍스트
				gradePointLabel=TextComponents[i];
				break;
			}			
		}
		
		UISlider[] TextureProgressBarComponents =GetComponentsInChildren<UISlider>(true);

		for(int i = 0; i < TextureProgressBarComponents.Length; i++)
		{
			switch(TextureProgressBarComponents[i].name)
			{
			case "GradeProgressBar":				//강화 프로그레스바
				gradeProgressBar=TextureProgressBarComponents[i];
				break;
			}
		}

		UIButton[] UiButtons = base.GetComponentsInChildren<UIButton>(true);
		for(int i = 0; i < UiButtons.Length; i++)
		{
			switch(UiButtons[i].name)
			{
			case "LeftButton":	
				leftButton=UiButtons[i];
				break;
			case "RightButton":	
				rightButton=UiButtons[i];
				break;
			}
		}
		
		
		if(WeaponPanel)
		{
			weaponUI=WeaponPanel.GetComponent<UWeapon>();
		}

		// Runs at the end of caching, so the buttons and the Tutorial object match the tutorial
		// state from the start.
		UpdateTutorialButtons();
	}
	
	/// <summary>
	/// Grade is cast to Type_WeaponGrade; Star_1 to Star_10 write "1" to "10" into gradeLabel, and
	/// any value matching none of those cases blanks it.
	/// </summary>
	private void ApplyGradeOption(int Grade)
	{
		//단계별 별개수 
		switch((Type_WeaponGrade)Grade)
		{		
		case Type_WeaponGrade.Star_1:
			Global.SetLabelText(gradeLabel, "1");
			break;			
		case Type_WeaponGrade.Star_2:
			Global.SetLabelText(gradeLabel, "2");
			break;			
		case Type_WeaponGrade.Star_3:
			Global.SetLabelText(gradeLabel, "3");
			break;			
		case Type_WeaponGrade.Star_4:
			Global.SetLabelText(gradeLabel, "4");
			break;			
		case Type_WeaponGrade.Star_5:
			Global.SetLabelText(gradeLabel, "5");
			break;			
		case Type_WeaponGrade.Star_6:
			Global.SetLabelText(gradeLabel, "6");
			break;			
		case Type_WeaponGrade.Star_7:
			Global.SetLabelText(gradeLabel, "7");
			break;			
		case Type_WeaponGrade.Star_8:
			Global.SetLabelText(gradeLabel, "8");
			break;			
		case Type_WeaponGrade.Star_9:
			Global.SetLabelText(gradeLabel, "9");
			break;			
		case Type_WeaponGrade.Star_10:
			Global.SetLabelText(gradeLabel, "10");
			break;			
		default:
			Global.SetLabelText(gradeLabel, string.Empty);
			break;
		}	
	}

	void RefreshOnStart()
	{
		UpdateInfo();
	}
	
	void RefreshOnEnable()
	{
		//Set Info
		UpdateInfo();
	}
	
	public void UpdateInfo()
	{
		// equipCharSelectIndex holds a character ID, not a list position; the prev/next methods
		// compare it with CharacterData.ID.
		ClientCharacterData ClientData = Global.CurrentPlayerInfo.GetClientCharacterDataID(Global.CurrentPlayerInfo.equipCharSelectIndex);
		
		if(ClientData != null && ClientData.PacketCharacterData != null)
		{
			EquipWeaponData = Global.CurrentPlayerInfo.GetClientWeaponData(ClientData.PacketCharacterData.EquipWeaponDetail);
		}
		else
		{
			EquipWeaponData = null;
		}
		
		// The icon is drawn at full colour when the character has packet data and tinted opaque
		// black otherwise, using the same test that decided EquipWeaponData.
		if(ClientData != null && ClientData.PacketCharacterData != null)
		{
			if(charSprite != null)
			{
				charSprite.color = new Color(1,1,1,1);
			}
		}
		else
		{
			if(charSprite != null)
			{
				charSprite.color = new Color(0,0,0,1);
			}				
		}	
		
		if(EquipWeaponData != null)
		{
			Global.SetSpriteName(equipSlotSprite, EquipWeaponData.ClientSideData.IconBG_Name);
			
			// 장비 아이콘
			Global.SetSpriteName(equipItemSprite, EquipWeaponData.ClientSideData.Icon_Name);
			
			// The WEAPON_TEXT_05 format text receives the weapon's Grade as its argument, so this
			// label shows the enchant step.
			Global.SetLabelText(enchantStepLabel, string.Format(Global.GetUIText(Type_UIText.WEAPON_TEXT_05), EquipWeaponData.ClientSideData.Grade));	
			//장비 등급 
			DBC_Type_WeaponRank TypeWeaponRank = DBC_Type_WeaponRank.GetById(EquipWeaponData.ClientSideData.RankType);
			if(TypeWeaponRank != null)
			{
				Global.SetLabelText(equipGradeLabel, string.Format(Global.GetUIText(Type_UIText.WEAPON_TEXT_03), TypeWeaponRank.Name));				
			}
			//장비
			DBC_Type_Weapon Type_Weapon = DBC_Type_Weapon.GetById(EquipWeaponData.ClientSideData.WeaponSort);
			if(Type_Weapon != null)
			{
				Global.SetLabelText(equipNameLabel, Type_Weapon.NameENG);
			}	

			// Reload_Time is divided by 1000 before display, so a stored 1500 shows as "1.5" under
			// the seconds caption.
			float Reload_Time = EquipWeaponData.ClientSideData.Reload_Time / 1000f;
			// NormalAttackLabel
			Global.SetLabelText(normalAttackLabel, EquipWeaponData.ClientSideData.Basic_Damage.ToString());
			// CriticalLabel
			Global.SetLabelText(criticalLabel, EquipWeaponData.ClientSideData.HeadShot_Bonus.ToString());			
			// LoadRateLabel
			Global.SetLabelText(loadRateLabel, Reload_Time.ToString());			
			// SkillAttackLabel
			Global.SetLabelText(skillAttackLabel, EquipWeaponData.ClientSideData.Skill_Damage.ToString());
			// WeaponOptionLabel
			Global.SetLabelText(weaponOptionLabel, EquipWeaponData.ClientSideData.Specialty_Script_Eng);
			
			NGUITools.SetActive(GradeObject, true);
			ApplyGradeOption(EquipWeaponData.ClientSideData.Grade);
			
			if(EquipWeaponData != null && EquipWeaponData.ServerSideData != null && EquipWeaponData.ClientSideData != null)
			{
				string textLabel = "";
				// Grade 10 is treated as the cap: the bar is drawn full and the text reads "MAX"
				// instead of a point ratio.
				if(EquipWeaponData.ClientSideData.Grade == 10)
				{
					textLabel = "MAX";
					Global.SetSliderProgress(gradeProgressBar, 1, 0);
				}
				else
				{
					// Fill is Point / EnchantSuccessPoint, clamped at 1. For example, 30 and 120
					// give 0.25 with text "30/120", while 150 and 120 give a full bar but text
					// "150/120". With EnchantSuccessPoint 0, a positive Point gives infinity,
					// which is clamped to 1, while 0/0 gives NaN, which the > 1 test does not
					// catch.
					float ProgValue = ((float)EquipWeaponData.ServerSideData.Point / (float)EquipWeaponData.ClientSideData.EnchantSuccessPoint);
					
					if(ProgValue > 1)
						ProgValue = 1.0f;
					Global.SetSliderProgress(gradeProgressBar, ProgValue, 0);
					textLabel = string.Format("{0}/{1}", EquipWeaponData.ServerSideData.Point, EquipWeaponData.ClientSideData.EnchantSuccessPoint);
				}
				Global.SetLabelText(gradePointLabel, textLabel);
			}
		}
		else
		{
			// Empty state: the value labels fall back to "0". weaponOptionLabel, gradePointLabel
			// and gradeProgressBar are not written here, so they keep whatever the previous
			// refresh put in them.
			Global.SetSpriteName(equipSlotSprite, "Artifact_Empty");
			Global.SetSpriteName(equipItemSprite, string.Empty);
			
			Global.SetLabelText(enchantStepLabel, string.Format(Global.GetUIText(Type_UIText.WEAPON_TEXT_05), 0));	
			Global.SetLabelText(equipGradeLabel, string.Format(Global.GetUIText(Type_UIText.WEAPON_TEXT_03), 0));				
			Global.SetLabelText(equipNameLabel, "0");
			Global.SetLabelText(normalAttackLabel, "0");
			Global.SetLabelText(criticalLabel, "0");			
			Global.SetLabelText(loadRateLabel, "0");			
			Global.SetLabelText(skillAttackLabel, "0");
			
			NGUITools.SetActive(GradeObject, false);
			ApplyGradeOption(0);						
		}
		
		// Always last, so the name label, icon and lobby inventory list follow every refresh.
		UpdateCharacterInfo(Global.CurrentPlayerInfo.equipCharSelectIndex, Global.CurrentPlayerInfo.equipClass);
	}
	
	/// <summary>
	/// 슬롯선택시 발생하는 이벤트 
	/// </summary>
	public void SelectSlot()
	{
		if(weaponUI == null)
            return;

		if(weaponUI.WeaponInven != null)
			weaponUI.WeaponInven.Reset();
			
			// These lines sit outside the preceding if, so they run whenever weaponUI exists,
			// whether or not WeaponInven is set. SelectData may be null when passed on.
			ClientCharacterData i_CharacterData = Global.CurrentPlayerInfo.GetClientCharacterDataID(Global.CurrentPlayerInfo.equipCharSelectIndex);
			if(i_CharacterData != null && i_CharacterData.PacketCharacterData != null)
			{
				ClientWeaponData SelectData = Global.CurrentPlayerInfo.GetClientWeaponData(i_CharacterData.PacketCharacterData.EquipWeaponDetail);
				
				// The effect is placed 0.85 world units to the right of the slot sprite's
				// position.
				Vector3 effectPosition = equipSlotSprite.gameObject.transform.position + new Vector3(0.85f, 0f, 0f);
				weaponUI.SelectWeaponInfo(SelectData, effectPosition);
				
			}

		// Clicking the slot during the item-select step moves the weapon tutorial forward to the
		// enchant-button step.
		if(GameWeaponTutorial.Instance.CurrentState == eWeaponTutorialState.WEAPON_ITEM_SELECT)
		{
			GameWeaponTutorial.Instance.WeaponEnchantButtonSelect();
		}
	}

	private void HandleResultChangeWeapon(bool result)
	{	
		if(result)
		{
		}
	}

	/// <summary>
	/// With an equipped weapon and a matching class row, the label reads "Name:WeaponType". Without
	/// packet data it reads "Name(text)". With packet data but no weapon or no class row, the label
	/// keeps its old text. The icon and the lobby list refresh whenever the character is found.
	/// </summary>
	public void UpdateCharacterInfo(int id, int classChar)
	{
		ClientCharacterData ClientData =Global.CurrentPlayerInfo.GetClientCharacterDataID(id);
		
		if(ClientData != null)
		{
			if(ClientData.PacketCharacterData != null)
			{
				ClientWeaponData WeaponData = Global.CurrentPlayerInfo.GetClientWeaponData(ClientData.PacketCharacterData.EquipWeaponDetail);
				if(WeaponData != null)
				{
					DBC_Type_Class ClassTypeData = DBC_Type_Class.GetById(WeaponData.ClientSideData.UsageClass);
					
					if(ClassTypeData != null)
					{
						string textLabel = string.Empty;
						
						textLabel = string.Format("{0}:{1}", ClientData.CharacterData.Name_Eng, ClassTypeData.WeaponType_ENG);
						
						Global.SetLabelText(charNameLabel, textLabel);
					}
				}
			}
			else
			{
				string textLabel = string.Empty;
				
				textLabel = string.Format("{0}({1})", ClientData.CharacterData.Name_Eng, Global.GetUIText(Type_UIText.WEAPON_TEXT_20) );
				Global.SetLabelText(charNameLabel, textLabel);
			}
			//	┌ 캐릭터 보유 정보
			
			Global.SetSpriteName(charSprite, ClientData.CharacterData.Icon_Name);
			
			SceneLobby lobby = Global.FindLobbyScene();
			if(lobby!=null)
			{
				if(lobby.UICharacterList!=null )
				{
					if(lobby.UICharacterList.weaponSelect.WeaponInven!=null )
					{
						//인벤토리 리스트 갱신
                        lobby.UICharacterList.weaponSelect.WeaponInven.WeaponInvenListBox.Init(0, Global.CurrentPlayerInfo.GetWeaponInvenPageCount());						
						lobby.UICharacterList.weaponSelect.WeaponInven.WeaponInvenListBox.GetGridHelper().RefreshAll();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Scans from the end for the entry whose ID equals the current selection and moves one step
	/// back, wrapping at the front. With three characters, a selection at index 0 moves to index 2.
	/// If the ID is in no entry, nothing changes.
	/// </summary>
	public void SelectPrevCharacter()
	{						
		for(int i=Global.CurrentPlayerInfo.clientCharactorList.Count-1; i>=0; --i)
		{
			if(Global.CurrentPlayerInfo.equipCharSelectIndex == Global.CurrentPlayerInfo.clientCharactorList[i].CharacterData.ID)
			{
				if(0<=(i-1))
				{
					ClientCharacterData data = Global.CurrentPlayerInfo.clientCharactorList[(i-1)];
					if(data != null)
					{
						Global.CurrentPlayerInfo.equipCharSelectIndex = data.CharacterData.ID;
						Global.CurrentPlayerInfo.SetEquipSelectClass(data.CharacterData.Class);
						// UpdateInfo also ends with UpdateCharacterInfo, so the name label and
						// inventory list are refreshed twice per step.
						UpdateCharacterInfo(Global.CurrentPlayerInfo.equipCharSelectIndex, Global.CurrentPlayerInfo.equipClass);
						UpdateInfo();
					}
					break;
				}
				//마지막 부터~
				else
				{
					ClientCharacterData data = Global.CurrentPlayerInfo.clientCharactorList[(Global.CurrentPlayerInfo.clientCharactorList.Count-1)];
					if(data != null)
					{
						Global.CurrentPlayerInfo.equipCharSelectIndex = data.CharacterData.ID;
						Global.CurrentPlayerInfo.SetEquipSelectClass(data.CharacterData.Class);
						UpdateCharacterInfo(Global.CurrentPlayerInfo.equipCharSelectIndex, Global.CurrentPlayerInfo.equipClass);
						UpdateInfo();
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Mirror of SelectPrevCharacter: moves to index i+1, or wraps to index 0 from the last entry.
	/// With three characters, index 2 goes to index 0. An ID found in no entry leaves the selection
	/// as it is.
	/// </summary>
	public void SelectNextCharacter()
	{		
		for(int i=0; i<Global.CurrentPlayerInfo.clientCharactorList.Count; ++i)
		{
			if(Global.CurrentPlayerInfo.equipCharSelectIndex == Global.CurrentPlayerInfo.clientCharactorList[i].CharacterData.ID)
			{
				if(Global.CurrentPlayerInfo.clientCharactorList.Count > (i+1))
				{
					ClientCharacterData data = Global.CurrentPlayerInfo.clientCharactorList[(i+1)];
					Global.CurrentPlayerInfo.equipCharSelectIndex = data.CharacterData.ID;
					Global.CurrentPlayerInfo.SetEquipSelectClass(data.CharacterData.Class);
					UpdateCharacterInfo(Global.CurrentPlayerInfo.equipCharSelectIndex, Global.CurrentPlayerInfo.equipClass);
					UpdateInfo();
					break;
				}
				else
				{
					ClientCharacterData data = Global.CurrentPlayerInfo.clientCharactorList[0];
					Global.CurrentPlayerInfo.equipCharSelectIndex = data.CharacterData.ID;
					Global.CurrentPlayerInfo.SetEquipSelectClass(data.CharacterData.Class);
					UpdateCharacterInfo(Global.CurrentPlayerInfo.equipCharSelectIndex, Global.CurrentPlayerInfo.equipClass);
					UpdateInfo();
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Only the tutorial's WEAPON_ITEM_SELECT state disables both arrow buttons and shows the
	/// Tutorial object; outside the tutorial, and in any other tutorial state, the buttons are
	/// enabled and the object is hidden.
	/// </summary>
	public void UpdateTutorialButtons()
	{		
		if(GameWeaponTutorial.Instance.IsTutorial()==false)
		{
			if(leftButton)
			{
				leftButton.enabled = true;
			}
			
			if(rightButton)
			{
				rightButton.enabled = true;
			}
			NGUITools.SetActive(Tutorial, false);
		}
		else if(GameWeaponTutorial.Instance.CurrentState ==eWeaponTutorialState.WEAPON_ITEM_SELECT)
		{
			if(leftButton)
			{
				leftButton.enabled = false;
			}
			
			if(rightButton)
			{
				rightButton.enabled = false;
			}
			
			NGUITools.SetActive(Tutorial, true);
		}
		else
		{
			if(leftButton)
			{
				leftButton.enabled = true;
			}
			
			if(rightButton)
			{
				rightButton.enabled = true;
			}
			NGUITools.SetActive(Tutorial, false);
		}
	}

	/// <summary>
	/// These entry points, used by UI events and messages, pass straight through to the private
	/// implementations above with their arguments unchanged.
	/// </summary>
	public void SetInfo()
	{
		this.UpdateInfo();
	}

	public void OnSelectSlot()
	{
		this.SelectSlot();
	}

	void MsgResultChangeWeapon(bool result)
	{
		this.HandleResultChangeWeapon(result);
	}

	public void SetCharacterInfo(int id, int classChar)
	{
		this.UpdateCharacterInfo(id, classChar);
	}

	public void OnLeftButton()
	{
		this.SelectPrevCharacter();
	}

	public void OnRightButton()
	{
		this.SelectNextCharacter();
	}

	public void SetTutorialButtonCheck()
	{
		this.UpdateTutorialButtons();
	}
}
