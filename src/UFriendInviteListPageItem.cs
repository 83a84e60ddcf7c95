/*
 * Shows one page of invite slots. Awake pairs each slot object with its UFriendInviteItem
 * component by index, so inviteItems[i] belongs to InviteFriendListObject[i]. UpdatePageInfo then
 * shows one slot per entry in the page's SendIDver list, fills it with the matching friend data
 * and hides the remaining slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UFriendInviteListPageItem : MonoBehaviour {

	public List<GameObject> InviteFriendListObject;

	private InviteFriendPageInfo pageInfo;

	private List<UFriendInviteItem> inviteItems = new List<UFriendInviteItem>();

	public InviteFriendPageInfo PageInfo
	{
		get
		{
			return this.pageInfo;
		}
		set
		{
			this.pageInfo = value;
		}
	}

	private void InitOnAwake()
	{
		this.CollectInviteItems();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void UpdatePageInfo(InviteFriendPageInfo data, bool forceUpdate)
	{
		if (data == null)
		{
			return;
		}
		// The same page object is skipped unless forceUpdate is set; null data is always ignored.
		if (!forceUpdate && data == this.PageInfo)
		{
			return;
		}
		this.PageInfo = data;
		for (int i = 0; i < this.InviteFriendListObject.Count; i++)
		{
			// With four slots and two IDs, slots 0 and 1 are shown and slots 2 and 3 hidden. A
			// shown slot whose friend lookup returns null keeps its previous content.
			if (i < this.PageInfo.SendIDver.Count)
			{
				NGUITools.SetActive(this.InviteFriendListObject[i], true);
				ClientFriendData clientFriendData = Global.CurrentPlayerInfo.GetInviteFriendData(this.PageInfo.SendIDver[i]);
				if (clientFriendData != null)
				{
					this.inviteItems[i].ChangeInfo(clientFriendData);
				}
			}
			else
			{
				NGUITools.SetActive(this.InviteFriendListObject[i], false);
			}
		}
	}

	private void CollectInviteItems()
	{
		for (int i = 0; i < this.InviteFriendListObject.Count; i++)
		{
			this.inviteItems.Add(this.InviteFriendListObject[i].GetComponent<UFriendInviteItem>());
		}
	}

	private void Awake()
	{
		this.InitOnAwake();
	}

	public void ChangeInfo(InviteFriendPageInfo data, bool forceUpdate)
	{
		this.UpdatePageInfo(data, forceUpdate);
	}

	private void Init()
	{
		this.CollectInviteItems();
	}
}
