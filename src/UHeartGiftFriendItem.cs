/*
 * Shows one friend in the heart gift list. Awake binds the name label, message label and profile
 * texture by child name and hides the send button. ChangeInfo fills them from a ClientFriendData,
 * and Update keeps polling until the friend's profile image is ready. The send button depends on a
 * global switch, the friend's send and connection flags and an EndTimeUtil check, and pressing it
 * asks for OK/NO confirmation before the heart request goes out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UHeartGiftFriendItem : MonoBehaviour
{
	public UnityEngine.GameObject SendHeartButtonObject;

	private ClientFriendData friendData;

	private UILabel userNameLabel;

	private UILabel messageButtonLabel;

	private UITexture profileTexture;

	private Texture defaultTexture;

	private EndTimeUtil endTimeUtil = new EndTimeUtil();

	/// <summary>
	/// True once the friend's image has been assigned; while it is false, Update keeps checking
	/// whether the image data has arrived.
	/// </summary>
	private bool isProfileTextureSet;

	private static Dictionary<string, int> labelNameIndex;

	private static Dictionary<string, int> textureNameIndex;

	private void InitOnAwake()
	{
		this.BindWidgets();
	}

	private void Start()
	{
	}

	private void ResetProfileTextureFlag()
	{
		this.isProfileTextureSet = false;
	}

	private void UpdateProfileTexture()
	{
		if (this.friendData != null && !this.isProfileTextureSet && this.friendData.checkImageDataType())
		{
			this.profileTexture.mainTexture = this.friendData.ImageData;
			this.isProfileTextureSet = true;
		}
	}

	public void UpdateFriendInfo(ClientFriendData data)
	{
		// Null data is ignored, so the item keeps showing the friend it had before.
		if (data == null)
		{
			return;
		}
		this.friendData = data;
		if (this.userNameLabel != null)
		{
			this.userNameLabel.text = this.friendData.NickName;
		}
		if (this.friendData.checkImageDataType())
		{
			this.isProfileTextureSet = true;
			this.profileTexture.mainTexture = this.friendData.ImageData;
		}
		else
		{
			this.isProfileTextureSet = false;
			// The texture found at bind time stands in until the friend's image is ready. Clearing
			// the flag lets Update swap the image in later.
			this.profileTexture.mainTexture = this.defaultTexture;
		}
		this.RefreshSendButton();
	}

	private void BindWidgets()
	{
		UILabel[] componentsInChildren = base.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			string name = componentsInChildren[i].name;
			if (name != null)
			{
				if (UHeartGiftFriendItem.labelNameIndex == null)
				{
					UHeartGiftFriendItem.labelNameIndex = new Dictionary<string, int>(3)
					{

						{
							"SendButtonLabel",
							0
						},

						{
							"UserName",
							1
						},

						{
							"MassegeButtonLabel",
							2
						}
					};
				}
				int index;
				if (UHeartGiftFriendItem.labelNameIndex.TryGetValue(name, out index))
				{
					switch (index)
					{
					case 0:
						componentsInChildren[i].text = Global.GetUIText(Type_UIText.HEARTSEND_BUTTON_02);
						break;
					case 1:
						this.userNameLabel = componentsInChildren[i];
						break;
					case 2:
						this.messageButtonLabel = componentsInChildren[i];
						break;
					default:
						break;
					}
				}
			}
		}
		UITexture[] componentsInChildren2 = base.GetComponentsInChildren<UITexture>(true);
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			string name2 = componentsInChildren2[j].name;
			if (name2 != null)
			{
				if (UHeartGiftFriendItem.textureNameIndex == null)
				{
					UHeartGiftFriendItem.textureNameIndex = new Dictionary<string, int>(1)
					{

						{
							"KakaoImage",
							0
						}
					};
				}
				int index;
				if (UHeartGiftFriendItem.textureNameIndex.TryGetValue(name2, out index))
				{
					if (index == 0)
					{
						this.profileTexture = componentsInChildren2[j];
					}
				}
			}
		}
		if (this.profileTexture != null)
		{
			// Remembers the texture the object started with, so friends without an image fall back
			// to it.
			this.defaultTexture = this.profileTexture.mainTexture;
		}
		NGUITools.SetActive(this.SendHeartButtonObject, false);
	}

	public void RequestUserInfo()
	{
		if (this.friendData != null)
		{
            GameNetSendWrapperManager.Instance.SendUserDetail(this.friendData.KakaoHello);
		}
	}

	public void ConfirmHeartSend()
	{
		if (this.friendData != null)
		{
			string message = string.Format(Global.GetUIText(Type_UIText.HEARTSEND_TEXT_02), this.friendData.NickName);
			UCommonMessageBoxTypeA.Instance.SendMsg(message, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, new System.Action<bool>(this.HandleHeartSendConfirm));
		}
	}

	private void HandleHeartSendConfirm(bool result)
	{
		// friendData is checked again because the answer arrives later through the message box
		// callback.
		if (result && this.friendData != null)
		{
            GameNetSendWrapperManager.Instance.SendHeart(this.friendData.KakaoHello);
		}
	}

	public void RefreshSendButton()
	{
		if (Global.NetWorkHeartEnable)
		{
			// With no friend bound yet, the button is left as it is.
			if (this.friendData != null)
			{
				// A friend with mResSendHeart set or isConnected false never gets the button,
				// whatever the timer says.
				if (this.friendData.mResSendHeart || !this.friendData.isConnected)
				{
					NGUITools.SetActive(this.SendHeartButtonObject, false);
					return;
				}
				// Otherwise the button appears only once EndTimeUtil, given the friend's
				// SentHeartDate and nextHeartFlag, reports IsEnd.
				this.endTimeUtil.SetEndTime(this.friendData.SentHeartDate, this.friendData.nextHeartFlag);
				if (this.endTimeUtil.IsEnd())
				{
					NGUITools.SetActive(this.SendHeartButtonObject, true);
				}
				else
				{
					NGUITools.SetActive(this.SendHeartButtonObject, false);
				}
			}
		}
		else
		{
			NGUITools.SetActive(this.SendHeartButtonObject, false);
		}
	}

	private void Awake()
	{
		this.InitOnAwake();
	}

	private void OnDisable()
	{
		// Clearing the flag on disable makes Update reassign the profile image when the item is
		// enabled again.
		this.ResetProfileTextureFlag();
	}

	private void Update()
	{
		this.UpdateProfileTexture();
	}

	public void ChangeInfo(ClientFriendData data)
	{
		this.UpdateFriendInfo(data);
	}

	private void Init()
	{
		this.BindWidgets();
	}

	public void OnUserInfoButton()
	{
		this.RequestUserInfo();
	}

	public void OnHeartSend()
	{
		this.ConfirmHeartSend();
	}

	private void OnResultHeartSend(bool result)
	{
		this.HandleHeartSendConfirm(result);
	}

	public void RefreshButton()
	{
		this.RefreshSendButton();
	}
}
