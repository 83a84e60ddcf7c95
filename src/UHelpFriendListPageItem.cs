/*
 * Shows one page of up to FriendListObject.Count friend slots. Awake collects a UHelpFriendItem
 * from each slot in the same order, so index i means the same slot in both lists. ChangeInfo fills
 * slot i from the i-th ID in the page's SendIDver and hides slots beyond that count.
 */
using UnityEngine;
using System.Collections.Generic;

public class UHelpFriendListPageItem : MonoBehaviour {

	// -------------------------------------
	// Public Field
	// -------------------------------------
	public List<GameObject> FriendListObject = null;

	// -------------------------------------
	// Private Field
	// -------------------------------------
	// 하나의 페이지의 정보
	private FriendPageInfo _highPageData;
	/// <summary>
	/// UHelpFriendList reads this to get the centered page's PageIndex; it is null until the first
	/// ChangeInfo.
	/// </summary>
	public FriendPageInfo _pageInfo
	{
		get {
			return _highPageData;
		}
		set {
			_highPageData = value;
		}
	}

	// Item
	private List<UHelpFriendItem> m_listItem = new List<UHelpFriendItem>();
	
	// -------------------------------------
	// Function : Awake
	// Desc     : 
	// -------------------------------------
	void Awake()
	{
		Init ();
	}
	
	// -------------------------------------
	// Function : Start
	// Desc     : 
	// -------------------------------------
	void Start () {
	
	}
	
	// -------------------------------------
	// Function : Update
	// Desc     : 
	// -------------------------------------
	void Update () {
	
	}
	
	// ------------------------------------------------------
	// Function : ChangeInfo
	// Desc     : 
	// ------------------------------------------------------
	public void ChangeInfo(FriendPageInfo data, bool forceUpdate)
	{
		if( data == null ) {
			return;
		}
		
		// The same page object with no force means the slots already show it; the comparison is by
		// reference.
		if( forceUpdate == false && data == _pageInfo ) {
			return;
		}
		
		_pageInfo = data;
		
		for( int i = 0; i < FriendListObject.Count; i++ ) {
			if( i < _pageInfo.SendIDver.Count ) {
				
				NGUITools.SetActive(FriendListObject[i], true);
				
				// If the ID has no friend data, the slot stays visible with whatever it last
				// showed.
				ClientFriendData friendData = Global.CurrentPlayerInfo.GetClientFriendData(_pageInfo.SendIDver[i]);
				if( friendData != null ) {
					m_listItem[i].ChangeInfo(friendData);
				}
			}
			else
			{
				NGUITools.SetActive(FriendListObject[i], false);
			}
		}
	}
	
	// ------------------------------------------------------
	// Function : Init
	// Desc     : 
	// ------------------------------------------------------
	void Init()
	{
		for( int i = 0; i < FriendListObject.Count; i++ ) {
			m_listItem.Add(FriendListObject[i].GetComponent<UHelpFriendItem>());
		}
	}
}
