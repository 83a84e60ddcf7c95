/*
 * Event-invite notice popup that binds its child labels by name on Awake, then fills them in
 * SetInfo with a localized invite-count line and a comma-separated reward list. It overrides
 * IsEventInvite to return true, so code holding a UNoticePopup can tell this popup apart. SetInfo
 * writes into labels that Init found, so Init must have run first. OnClose only hides the
 * GameObject.
 */
using UnityEngine;

public class UNoticeEventInvite : UNoticePopup
{
	//----------------------------------

	/// <summary>
	/// 초대 보상 설명
	/// </summary>
	private UILabel m_lblInviteReward;

	/// <summary>
	/// 초대 설명
	/// </summary>
	private UILabel m_lblInviteDescription;

	//----------------------------------

	private void Awake()
	{
		// Awake binds the label fields here so they exist before any SetInfo call.
		Init();
	}

	private void Start()
	{
	}

	private void Update()
	{

	}

	public override bool IsEventInvite()
	{
		return true;
	}

	//---------------------------------------------------------------------------

	void Init()
	{
		// Passing true includes inactive children, so labels under hidden objects are still found.
		UILabel[] uiLabels = GetComponentsInChildren<UILabel>(true);
		foreach (UILabel label in uiLabels)
		{
			switch (label.name)
			{
				case "CloseButtonLabel":
					// The close button's caption is set once here and never changed afterwards.
					label.text = Global.GetUIText(Type_UIText.EVNET_INVITE_BUTTON_01);
					break;
				case "TitleLabel":
					// The label named TitleLabel is the one that later receives the invite-count
					// text.
					m_lblInviteDescription = label;
					break;
				case "InviteCountDescLabel":
					m_lblInviteReward = label;
					break;
			}
		}
	}

	public void SetInfo(DBC_Invitation_Reward invite, int inviteCount)
	{
		Global.SetLabelText(m_lblInviteDescription, string.Format(Global.GetUIText(Type_UIText.EVNET_INVITE_TEXT_02), inviteCount));

		// The reward list is built from three item slots. A slot is skipped when its count is 0 or
		// below or when its item ID has no DBC_Item. For example, slot 1 with item A x2, slot 2
		// with count 0 and slot 3 with item B x5 give "A 2, B 5".
		string rewardText = string.Empty;

		if (invite.Item_Count01 > 0)
		{
			DBC_Item item = DBC_Item.GetById(invite.ItemID01);
			if (item != null)
			{
				// A comma goes in front of an entry only once an earlier slot has added text, so
				// the list never starts with a separator.
				if (!string.IsNullOrEmpty(rewardText))
				{
					rewardText += string.Format(", {0} {1}", item.Item_Name_Eng, invite.Item_Count01);
				}
				else
				{
					rewardText += string.Format("{0} {1}", item.Item_Name_Eng, invite.Item_Count01);
				}
			}
		}

		if (invite.Item_Count02 > 0)
		{
			DBC_Item item = DBC_Item.GetById(invite.ItemID02);
			if (item != null)
			{
				if (!string.IsNullOrEmpty(rewardText))
				{
					rewardText += string.Format(", {0} {1}", item.Item_Name_Eng, invite.Item_Count02);
				}
				else
				{
					rewardText += string.Format("{0} {1}", item.Item_Name_Eng, invite.Item_Count02);
				}
			}
		}

		if (invite.Item_Count03 > 0)
		{
			DBC_Item item = DBC_Item.GetById(invite.ItemID03);
			if (item != null)
			{
				if (!string.IsNullOrEmpty(rewardText))
				{
					rewardText += string.Format(", {0} {1}", item.Item_Name_Eng, invite.Item_Count03);
				}
				else
				{
					rewardText += string.Format("{0} {1}", item.Item_Name_Eng, invite.Item_Count03);
				}
			}
		}

		// If no slot qualifies, rewardText stays empty and the format string gets an empty
		// argument.
		Global.SetLabelText(m_lblInviteReward, string.Format(Global.GetUIText(Type_UIText.EVNET_INVITE_TEXT_01), rewardText));
	}

	//---------------------------------------------------------------------------

	public void OnClose()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
