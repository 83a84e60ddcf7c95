/*
 * Day-of-week stage panel. At Awake it sets the character-change label and caches the title label,
 * character sprite, lobby and its own TweenPosition, which starts disabled. SetInfo reads the
 * world chosen in PlayerInfo.selectWorldIndex, then fills the title and hands every StageList slot
 * its stage row plus the player's cleared level for that world. OnTween hides the panel unless the
 * tween runs forward. OnBackButton restores the last selected world before calling the lobby's
 * OpenRuneHold.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Protocol;



public class UDayofWeekStage : MonoBehaviour 
{
	private SceneLobby _scriptSceneLobby;
	
	public List<UDayofWeekStageItem> StageList = new List<UDayofWeekStageItem>(); 
	
	private UILabel _titleLabel;
	private UISprite _charSprite;
	private TweenPosition _tween;
	
	// Use this for initialization
	void Awake ()
	{
		this.AwakeInit();
	}
	
	private void Init()
	{
		this.InitText();
	}
	
	private void AwakeInit()
	{
		this.Init();
	}
	
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	private void OnEnable()
	{
	}
	
	private void InitText()
	{
		UILabel[] labelList = this.GetComponentsInChildren<UILabel>(true);

		for(int i = 0; i < labelList.Length; ++i)
		{
			string szName = labelList[i].name;
			switch(szName)
			{
			case "CharChangeLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.WOLRD_BUTTON_02);
				break;
			case "DayofWeekStageTitelLabel":
				_titleLabel = labelList[i];
				break;
			}
		}
		
		UISprite[] spriteList = this.GetComponentsInChildren<UISprite>(true);

		for(int i = 0; i < spriteList.Length; ++i)
		{
			string szName = spriteList[i].name;
			switch(szName)
			{
			case "CharSprite":
				_charSprite = spriteList[i];
				break;
			}
		}
		
		GameObject sceneLobby = GameObject.Find("SceneLobby");
	
		if (null != sceneLobby)
		{
			_scriptSceneLobby = sceneLobby.GetComponent<SceneLobby>() as SceneLobby;
		}
				
		_tween = this.gameObject.GetComponent<TweenPosition>() as TweenPosition;
		// Disabled here, so IsPlayTween reports false until the tween is enabled again.
		_tween.enabled = false;
	}
	
	public void SetInfo()
	{
		DBC_Attribute_World worldDesignData = DBC_Attribute_World.GetById(PlayerInfo.Instance.selectWorldIndex);
		
		if (null != worldDesignData)
		{						
			// Title
			Global.SetLabelText(_titleLabel, worldDesignData.NameENG);
			
			// Stage
			int nLevel = PlayerInfo.Instance.GetIsStoryStageCleard(worldDesignData.SpawnTableType);
			
			// Slot i gets the row with Map_Level i+1. For example, with three slots, slot 0 shows
			// level 1 and slot 2 shows level 3. A slot with no matching row keeps its previous
			// state.
			for(int i = 0; i < StageList.Count; ++i)
			{
				int level = i + 1;
				DBC_Attribute_Stage worldStage = DBC_Attribute_Stage.First(d => d.StageTableName == worldDesignData.SpawnTableType && d.Map_Level == level);
						
				if (null != worldStage)
				{
					StageList[i].SetInfo(worldStage, nLevel);
				}
			}			
		}
	}
	
	public void SelectCharacterClass(int selectClass)
	{
		ClientCharacterData scriptClientCharacter = PlayerInfo.Instance.GetCharacterClass(selectClass);
			
		if(null != scriptClientCharacter)
		{
			// The sprite changes only when PlayerInfo has a character for the given class.
			Global.SetSpriteName(_charSprite, scriptClientCharacter.CharacterData.Icon_Name);			
		}	
	}
		
	public void OnTween()
	{
		if(null == _tween)
		{
			return;
		}
		
		// A forward direction leaves the panel up; any other direction deactivates it.
		if(AnimationOrTween.Direction.Forward == _tween.direction)
		{
			return;
		}
		
		if(null != this.gameObject)
		{
			NGUITools.SetActive(this.gameObject, false);
		}
	}
	
	public bool IsPlayTween()
	{
		if(null == _tween)
		{
			return false;
		}
		
		// "Playing" means only that the tween component is enabled.
		if(true == _tween.enabled)
		{
			return true;
		}
		
		return false;
	}
	
	public void OnBackButton()
	{
		SceneLobby scriptSceneLobby = Global.FindLobbyScene();

		if(null != scriptSceneLobby)
		{
			// The world index is rolled back before the screen change, so the day-of-week
			// selection does not persist.
			PlayerInfo.Instance.selectWorldIndex = PlayerInfo.Instance.LastSelectedWorldID;
			scriptSceneLobby.OpenRuneHold();
		}
	}
}
