/*
 * One stage slot on the day-of-week panel. At Awake it caches its level label, star slider, open,
 * closed, focus and character objects, plus the lobby, and starts in the closed state. SetInfo
 * takes a stage row and the player's cleared level. The slot shows as open, with star progress,
 * when its Map_Level is at or below that level, and gets the focus sprite when it is the level
 * just after. OnLevelSelect refuses levels past that next one with a message; otherwise it stores
 * the stage ID and asks the lobby for the ready screen.
 */
using UnityEngine;
using Protocol;



public class UDayofWeekStageItem : MonoBehaviour 
{		
	private SceneLobby _scriptSceneLobby;
	
	private DBC_Attribute_Stage _attributeStageData;
	
	int _nRunningStageLevel;
	int _nOpenNextStageLevel;
	
	private UILabel _stageLabel;
	
	private GameObject _focusObject;
	private GameObject _openObject;
	private GameObject _closeObject;
	private GameObject _charSpriteObject;
	
	private UISlider _scoreSprite;
	
	// Use this for initialization
	void Awake ()  { this.AwakeInit(); }
	
	private void Init()	{ this.InitObject(); }
	
	void Start () { }
	
	// Update is called once per frame
	void Update () { }
	
	//...................................
	// Event Fuction
	//...................................
	void OnEnable() { }
	
	private void AwakeInit()
	{
		this.Init();
	}
		
	private void InitObject()
	{
		UILabel[] labelList = this.GetComponentsInChildren<UILabel>(true);

		for(int i = 0; i < labelList.Length; ++i)
		{
			string szName = labelList[i].name;
			switch(szName)
			{
			case "LevelLabel":
				_stageLabel = labelList[i];
				break;
			}
		}
		
		UISlider[] sliderList = this.GetComponentsInChildren<UISlider>(true);

		for(int i = 0; i < sliderList.Length; ++i)
		{
			string szName = sliderList[i].name;
			switch(szName)
			{
			case "StartCount":
				_scoreSprite = sliderList[i];
				break;
			}
		}
		
		_focusObject	= Global.FindChildObject(this.gameObject, "FocusSprite");
		_openObject		= Global.FindChildObject(this.gameObject, "OpenLevelSprite");
		_closeObject	= Global.FindChildObject(this.gameObject, "CloseLevelSprite");
		
		_charSpriteObject = Global.FindChildObject(this.gameObject, "CharSpriteObject");
		
		GameObject sceneLobby = GameObject.Find("SceneLobby");
	
		if (null != sceneLobby)
		{
			_scriptSceneLobby = sceneLobby.GetComponent<SceneLobby>() as SceneLobby;
		}
		
		NGUITools.SetActive(_openObject, false);
		NGUITools.SetActive(_closeObject, true);
		
		NGUITools.SetActive(_focusObject, false);
	}
	
	public void SetInfo(DBC_Attribute_Stage stage, int currentLevel)
	{
		if(null == stage)
		{
			return;
		}
		
		_attributeStageData = stage;
		
		_nRunningStageLevel = currentLevel;
		// Example: currentLevel 2 gives next level 3. Map_Level 1 and 2 show open, 3 shows closed
		// with focus, and 4 and up show closed.
		_nOpenNextStageLevel = currentLevel + 1;
		
		// SetInfo always hides the character sprite object.
		NGUITools.SetActive(_charSpriteObject, false);
		
		if (null != _attributeStageData)
		{
			// The open branch also refreshes the star slider; closed slots keep whatever slider
			// value they had.
			if(_attributeStageData.Map_Level <= _nRunningStageLevel)
			{
				NGUITools.SetActive(_openObject, true);
				NGUITools.SetActive(_closeObject, false);
				
				RefreshScore();
			}
			else
			{
				NGUITools.SetActive(_openObject, false);
				NGUITools.SetActive(_closeObject, true);
				
				NGUITools.SetActive(_focusObject, false);
			}
			
			// This runs after the open or closed branch, so the focus it sets here wins over the
			// hide in the closed branch.
			if(_attributeStageData.Map_Level == _nOpenNextStageLevel)
			{
				NGUITools.SetActive(_focusObject, true);
			}
			else
			{
				NGUITools.SetActive(_focusObject, false);
			}			
									
			if(null != _attributeStageData)
			{
				Global.SetLabelText(_stageLabel, _attributeStageData.Map_Level.ToString());

			}
		}
		else
		{
			NGUITools.SetActive(_openObject, false);
			NGUITools.SetActive(_closeObject, true);
							
			NGUITools.SetActive(_focusObject, false);
		}
	}
	
	public void OnCharacterChange()
	{
	}
	
	public void RefreshScore()
	{		
		if (_attributeStageData != null)
		{
			// The player's saved result is matched by stage ID. When there is no record, the
			// slider is set to 0.
			StageData stageData = PlayerInfo.Instance.playerSTageList.Find((StageData d) => { return (d.StageID == _attributeStageData.ID); });
			
			if (null != stageData)
			{
				// Stars map to slider fill: 1 gives 0.33, 2 gives 0.66 and 3 gives 1.0. Any other
				// value, such as 0, leaves 0.
				int star = PlayerInfo.Instance.CalculateStarScore(stageData.Score, _attributeStageData.PerfectScore);
				
				float starRate = 0.0f;
				
				if(1 == star)
				{
					starRate = 0.33f;
				}
				else if(2 == star)
				{
					starRate = 0.66f;
				}
				else if(3 == star)
				{
					starRate = 1.0f;
				}
				
				Global.SetSliderProgress(_scoreSprite, starRate, 1);
			}
			else
			{
				Global.SetSliderProgress(_scoreSprite, 0.0f, 1);
			}
		}
		else
		{
			Global.SetSliderProgress(_scoreSprite, 0.0f, 1);
		}
	}
	
	public void OnLevelSelect()
	{
		if(null != _attributeStageData)
		{
			// The next uncleared level is still selectable. For example, with cleared level 2,
			// Map_Level 3 proceeds and 4 shows the locked message.
			if(_attributeStageData.Map_Level > _nOpenNextStageLevel)
			{
				UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.WOLRD_TEXT_02), 
													UCommonMessageBoxTypeA.eMessageType.Message_OK);
			}
			else
			{				
				PlayerInfo.Instance.selectStageID = _attributeStageData.ID;
				
				if(null != _scriptSceneLobby)
				{
					_scriptSceneLobby.OnReadyOpen();
				}
			}
		}
		else
		{
			// A slot that never received a stage row shows a generic message instead.
			UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_01), 
													UCommonMessageBoxTypeA.eMessageType.Message_OK);
		}
	}
}
