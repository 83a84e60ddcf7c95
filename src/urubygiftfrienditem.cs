/*
 * Shows one friend inside a gift page: the name, the thumbnail and whether the send button
 * appears. ChangeInfo binds the friend data, Update polls until a thumbnail that arrives later can
 * be shown, and OnRubySend asks for confirmation before buying the pack in
 * Global.CurrentPlayerInfo.buyItemData for that friend.
 */
using UnityEngine;
using System.Collections.Generic;

public class URubyGiftFriendItem : MonoBehaviour
{
	public GameObject SendButtonObject;
	private ClientFriendData m_friendData;
	private UILabel m_UserNameLable;
	private EndTimeUtil m_endTime = new EndTimeUtil();
	private UITexture m_uiUserImage;
	private Texture m_baseTexture;
	/// <summary>
	/// False while the placeholder texture is shown; Update keeps checking the friend data until
	/// its image is ready.
	/// </summary>
	private bool m_bLoadedThumbnailImage;
	/// <summary>
	/// Built lazily and static, so every instance shares one name lookup.
	/// </summary>
	private static Dictionary<string, int> s_labelSwitchMap;
	private static Dictionary<string, int> s_textureSwitchMap;

	private void Awake()
	{
		InitComponent();
	}

	private void Start()
	{
	}

	private void OnDisable()
	{
		// Reset so a re-enabled item applies the friend's image again on its next Update.
		m_bLoadedThumbnailImage = false;
	}

	private void Update()
	{
		if (null != m_friendData && !m_bLoadedThumbnailImage && m_friendData.checkImageDataType())
		{
			m_uiUserImage.mainTexture = m_friendData.ImageData;
			m_bLoadedThumbnailImage = true;
		}
	}

	public void ChangeInfo(ClientFriendData data)
	{
		// Null data is ignored and the item keeps showing its previous friend.
		if (data == null)
		{
			return;
		}
		m_friendData = data;
		if (null != m_UserNameLable)
		{
			m_UserNameLable.text = m_friendData.NickName;
		}
		if (m_friendData.checkImageDataType())
		{
			m_bLoadedThumbnailImage = true;
			m_uiUserImage.mainTexture = m_friendData.ImageData;
		}
		else
		{
			m_bLoadedThumbnailImage = false;
			m_uiUserImage.mainTexture = m_baseTexture;
		}
		RefreshButton();
	}

	private void InitComponent()
	{
		// Child names pick roles: the send label gets localized text, the name label is kept, and
		// children with other names are ignored.
		UILabel[] componentsInChildren = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			string name = componentsInChildren[i].name;
			if (name != null)
			{
				if (s_labelSwitchMap == null)
				{
					s_labelSwitchMap = new Dictionary<string, int>(2)
					{
						{ "SendButtonLabel", 0 },
						{ "UserName", 1 }
					};
				}
				int value;
				if (s_labelSwitchMap.TryGetValue(name, out value))
				{
					switch (value)
					{
					case 0:
						componentsInChildren[i].text = Global.GetUIText(Type_UIText.UI_TEXT_32);
						break;
					case 1:
						m_UserNameLable = componentsInChildren[i];
						break;
					}
				}
			}
		}
		UITexture[] componentsInChildren2 = GetComponentsInChildren<UITexture>(true);
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			string name2 = componentsInChildren2[j].name;
			if (name2 == null)
			{
				continue;
			}
			Dictionary<string, int> dictionary = s_textureSwitchMap;
			if (dictionary == null)
			{
				dictionary = new Dictionary<string, int>(1)
				{
					{ "KakaoImage", 0 }
				};
				s_textureSwitchMap = dictionary;
			}
			int value2;
			if (dictionary.TryGetValue(name2, out value2))
			{
				if (value2 == 0)
				{
					m_uiUserImage = componentsInChildren2[j];
				}
			}
		}
		if (null != m_uiUserImage)
		{
			// The texture set on the child is kept as the placeholder shown until a friend's image
			// is ready.
			m_baseTexture = m_uiUserImage.mainTexture;
		}
	}

	public void OnUserInfoButton()
	{
		if (m_friendData != null)
		{
			GameNetSendWrapperManager.Instance.SendUserDetail(m_friendData.KakaoHello);
		}
	}

	public void OnRubySend()
	{
		if (m_friendData != null && Global.CurrentPlayerInfo.buyItemData != null)
		{
			string messageText = string.Empty;
			messageText = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_34), m_friendData.NickName, Global.CurrentPlayerInfo.buyItemData.StoreData.Name_ENG);
			UCommonMessageBoxTypeA.Instance.SendMsg(messageText, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultSendFriend);
		}
	}

	private void OnResultFriendRuby(bool result)
	{
		if (result)
		{
			SceneLobby lobbyScene = Global.GetLobbyScene();
			if (null != lobbyScene)
			{
				lobbyScene.OnRubyGiftShopOpen(m_friendData);
			}
		}
	}

	private void OnResultSendFriend(bool result)
	{
		if (result)
		{
			// Runs only when the player accepts the message box; the pack id is read from
			// buyItemData at that moment.
			GameBillingManager.Instance.PurchaseProduct(Global.CurrentPlayerInfo.buyItemData.StoreData.ID, m_friendData.KakaoHello);
		}
	}

	public void RefreshButton()
	{
		if (null == m_friendData)
		{
			return;
		}
		// The button hides when the send flag is set or the friend is not connected; otherwise it
		// shows only once the EndTimeUtil period, set from SentHeartDate with 60, has ended.
		if (m_friendData.mResSendHeart || !m_friendData.isConnected)
		{
			NGUITools.SetActive(SendButtonObject, false);
			return;
		}
		m_endTime.SetEndTime(m_friendData.SentHeartDate, 60);
		if (m_endTime.IsEnd())
		{
			NGUITools.SetActive(SendButtonObject, true);
		}
		else
		{
			NGUITools.SetActive(SendButtonObject, false);
		}
	}
}
