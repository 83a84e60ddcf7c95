/*
 * Plain notice popup that binds its title and body labels by child name on Awake. ShowPopup then
 * fills those labels and shows the popup. On close, the popup hides itself and calls the current
 * lobby scene's ShowNoticePopup. When saveInfo is true, ShowPopup also stores the display date
 * under a key built from the notice ID.
 */
using UnityEngine;
using System;

public class UNoticeText : UNoticePopup
{
	//----------------------------------

	/// <summary>
	/// 공지 설명
	/// </summary>
	private UILabel m_lblNotiveText;

	private UILabel m_lblTitle;

	//----------------------------------

	private void Awake()
	{
		Init();
	}

	private void Start()
	{
	}

	private void Update()
	{

	}


	//---------------------------------------------------------------------------

	public void ShowPopup(Protocol.NoticeInfo info, bool saveInfo)
	{
		// Event notices get the event title text, and every other notice type gets the general
		// title.
		if (info.Type == Type_Notice.Event)
		{
			Global.SetLabelText(m_lblTitle, Global.GetUIText(Type_UIText.NOTICE_EVNET_TEXT_01));
		}
		else
		{
			Global.SetLabelText(m_lblTitle, Global.GetUIText(Type_UIText.NOTICE_TEXT_01));
		}

		Global.SetLabelText(m_lblNotiveText, info.Message);
		
		NGUITools.SetActive(gameObject, true);

		if (saveInfo)
		{
			// "{0:d}" is the current culture's short date pattern, so only the day is stored, not
			// the time. The key for notice ID 42 would be "NoticeTextPopup42".
			string tempSave = string.Format("{0:d}", DateTime.Now);
			GameDataSerializeManager.SetString("NoticeTextPopup" + info.ID, tempSave);
		}
	}

	void Init()
	{
		UILabel[] uiLabels = GetComponentsInChildren<UILabel>(true);
		foreach (UILabel label in uiLabels)
		{
			switch (label.name)
			{
				case "NoticeLabel":
					m_lblNotiveText = label;
					break;
				case "CloseButtonLabel":
					label.text = Global.GetUIText(Type_UIText.NOTICE_BUTTON_01);
					break;
				case "TitleLabel":
					m_lblTitle = label;
					break;
			}
		}
	}

	//---------------------------------------------------------------------------

	public void OnCloseNotice()
	{
		NGUITools.SetActive(gameObject, false);

		// Control goes back to the lobby scene only after the popup is hidden. The call is skipped
		// when FindLobbyCommonScene returns null.
		SceneLobbyCommon currentScene = Global.FindLobbyCommonScene();
		if (currentScene != null)
		{
			currentScene.ShowNoticePopup();
		}
	}

}
