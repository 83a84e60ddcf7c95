/*
 * Fills one page of friend slots: each slot in FriendListObject is shown and bound when the page
 * lists a friend for it, and hidden otherwise.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class URubyGiftFriendListPageItem : MonoBehaviour
{
	public List<GameObject> FriendListObject;
	private FriendPageInfo m_friendPageInfo = null;
	/// <summary>
	/// Matches FriendListObject by index and is built in Awake, so each slot object needs a
	/// URubyGiftFriendItem.
	/// </summary>
	private List<URubyGiftFriendItem> m_friendItem = new List<URubyGiftFriendItem>();

	public FriendPageInfo FriendPageInfo
	{
		get
		{
			return m_friendPageInfo;
		}
		set
		{
			m_friendPageInfo = value;
		}
	}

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

	public void ChangeInfo(FriendPageInfo data)
	{
		if (data == null)
		{
			return;
		}
		FriendPageInfo = data;
		for (int i = 0; i < FriendListObject.Count; i++)
		{
			// With 4 slots and 2 ids, slots 0 and 1 show and slots 2 and 3 hide.
			if (i < FriendPageInfo.SendIDver.Count)
			{
				NGUITools.SetActive(FriendListObject[i], true);
				ClientFriendData accountInfo = Global.CurrentPlayerInfo.GetClientFriendData(FriendPageInfo.SendIDver[i]);
				// An id without friend data leaves the slot active, showing whatever it showed
				// before.
				if (accountInfo != null)
				{
					m_friendItem[i].ChangeInfo(accountInfo);
				}
			}
			else
			{
				NGUITools.SetActive(FriendListObject[i], false);
			}
		}
	}

	private void Init()
	{
		for (int i = 0; i < FriendListObject.Count; i++)
		{
			m_friendItem.Add(FriendListObject[i].GetComponent<URubyGiftFriendItem>());
		}
	}
}
