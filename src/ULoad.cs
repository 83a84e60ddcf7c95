/*
 * Controls the loading screen. Each time it is enabled, it shows a random tip and picks which
 * loading panels are visible from the frame reported by GameFrameManager. Awake caches the two tip
 * labels and fills the fixed load-type, failure and option texts by child name. Because Awake runs
 * before the first OnEnable, the tip labels are cached before any tip is written.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ULoad : MonoBehaviour {

	// ------------------------------------------------------
	// Public Field
	// ------------------------------------------------------
	public List<GameObject>		LoadTypeList = new List<GameObject>();
	public GameObject			MissionSuccessLoadType	= null;
	public GameObject			TipObject				= null;

	// ------------------------------------------------------
	// Private field
	// ------------------------------------------------------
	private UILabel				m_LabelTipScript;
	private UILabel				m_LabelTipTitle;

	// ------------------------------------------------------
	// Function : Awake
	// Desc     : 여기에서 내부 객체들을 초기화한다.
	// ------------------------------------------------------
	void Awake()
	{
		Init ();
	}

	// ------------------------------------------------------
	// Function : Start
	// Desc     : 
	// ------------------------------------------------------
	void Start () {
	
	}
	
	// ------------------------------------------------------
	// Function : Update
	// Desc     : 
	// ------------------------------------------------------
	void Update () {
	
	}

	// ------------------------------------------------------
	// Function : OnEnable
	// Desc     : 
	// ------------------------------------------------------
	void OnEnable()
	{
		// The int overload of Random.Range excludes its upper bound, so the tip ID is 1 to 20
		// inclusive. An ID with no record leaves the previous tip text in place.
		int index = UnityEngine.Random.Range(1, 21);
		DBC_Type_MessageTipText dbTipText = DBC_Type_MessageTipText.GetById(index);
		if( dbTipText != null ) {
			Global.SetLabelText(m_LabelTipScript, dbTipText.Text_Eng);
			Global.SetLabelText(m_LabelTipTitle, dbTipText.Title_Eng);
		}

		// In the game frame, the success panel and tip appear only after a completed mission; with
		// bMissionCompleted false, both are hidden.
		if( GameFrameManager.Instance.GetFrameIndex() == eFrame.FRAME_GAME ) {
			if( Global.CurrentPlayerInfo.bMissionCompleted ) {
				NGUITools.SetActive(MissionSuccessLoadType, true);
				NGUITools.SetActive(TipObject, true);
			}
			else
			{
				NGUITools.SetActive(MissionSuccessLoadType, false);
				NGUITools.SetActive(TipObject, false);
			}
		}
		else
		if( GameFrameManager.Instance.GetFrameIndex() == eFrame.FRAME_LOBBY ) {
			// Turns on the first entry of LoadTypeList, which must hold at least one object; the
			// other entries are not touched here.
			NGUITools.SetActive(MissionSuccessLoadType, false);
			NGUITools.SetActive(LoadTypeList[0], true);
			NGUITools.SetActive(TipObject, true);
		}
		else
		{
			// Any frame other than game or lobby shows both the success panel and the tip.
			NGUITools.SetActive(MissionSuccessLoadType, true);
			NGUITools.SetActive(TipObject, true);
		}
	}

	// ------------------------------------------------------
	// Function : Init
	// Desc     : 
	// ------------------------------------------------------
	void Init()
	{
		UILabel[] labelList = GetComponentsInChildren<UILabel> (true) as UILabel[];
		for( int i = 0; i < labelList.Length; i++ ) {
			// Labels are matched by name, inactive children included; names without a case are
			// left unchanged.
			switch( labelList[i].name ) {
				// Tip
				case "Label_TipScript"			:	m_LabelTipScript = labelList[i];break;
				case "Label_TipTitle"			:	m_LabelTipTitle = labelList[i];break;
				
				// Type
				case "LoadTypeLabel02_01"		:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_120);break;
				case "LoadTypeLabel02_02"		:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_121);break;
				
				case "LoadTypeLabel03_01"		:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_122);break;
				case "LoadTypeLabel03_02"		:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_123);break;
				case "LoadTypeLabel03_03"		:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_124);break;
				case "LoadTypeLabel03_04"		:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_125);break;

				// Failed
				case "MissionFailLabel"			:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_126);break;

				// Option 툴팁
				case "OptionTypeDescLabel01"	:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_127);break;
				case "OptionTypeLabel01"		:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_128);break;
				case "OptionTypeDescLabel02"	:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_129);break;
				case "OptionTypeLabel02"		:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_130);break;
				case "OptionTypeDescLabel03"	:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_131);break;
				case "OptionTypeLabel03"		:	labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_132);break;
			}
		}
	}
}
