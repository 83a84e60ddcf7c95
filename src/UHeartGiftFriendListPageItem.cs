/*
 * Fills one page of the heart-gift friend list. Each slot object shows one friend ID from the page
 * data, and slots beyond the page's friend count are hidden. Awake caches each slot's
 * UHeartGiftFriendItem in the same order, so index i refers to the same slot in both lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class UHeartGiftFriendListPageItem : MonoBehaviour
{
	// 해당 페이지 친구 아이템들
	public List<GameObject>		FriendListObject;

	// 해당 페이지 데이터
	FriendPageInfo		m_PageInfo;
	public FriendPageInfo Data
	{
		get { return m_PageInfo; }
		set { m_PageInfo = value; }
	}

	// 친구 아이템 컴포넌트 리스트
	private List<UHeartGiftFriendItem>	m_ComponentList = new List<UHeartGiftFriendItem>();

	void Awake()
	{
		Init();
	}

	void Start()
	{

	}

	void Update()
	{
	}

	// 정보 변경
	public void ChangeInfo(FriendPageInfo data, bool forceUpdate)
	{
		if (data == null)
		{
			return;
		}

		// The skip test compares references, so a new FriendPageInfo with equal contents still
		// redraws.
		if (forceUpdate == false &&
			(object)data == (object)Data)
		{
			return;
		}

		Data = data;

		// 모두 잠근다.
		for (int i = 0; i < FriendListObject.Count; ++i)
		{
			if (i < Data.SendIDver.Count)
			{
				NGUITools.SetActive (FriendListObject [i], true);

				ClientFriendData fd = Global.CurrentPlayerInfo.GetClientFriendData(Data.SendIDver[i]);
				// A friend ID without client data leaves its slot active with whatever it showed
				// before.
				if (fd != null)
				{
					m_ComponentList [i].ChangeInfo (fd);
				}
			}
			else
			{
				NGUITools.SetActive (FriendListObject [i], false);
			}
		}
	}

	/////////////////
	/// 초기화

	void Init()
	{
		for (int i = 0; i < FriendListObject.Count; ++i)
		{
			m_ComponentList.Add(FriendListObject[i].GetComponent<UHeartGiftFriendItem>());
		}
	}
}
