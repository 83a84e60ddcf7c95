/*
 * Runs a store popup with four tabbed lists: ruby, gold, heart and ruby gift. Each tab pairs a
 * list panel with a toggle whose "bg" and "check" children mark whether it is selected. Awake sets
 * the tab label texts, takes the list scripts from their panels and selects the ruby tab. Start
 * hides the panels and then applies that tab through OnChangeTab, which sets panel, toggle and
 * highlight visibility. Apart from OnClose, the other public methods pass position, refresh and
 * friend data to the list scripts and skip any script that was not found.
 */
using UnityEngine;

public class UStoreList : MonoBehaviour {

    // UI
    public GameObject RubyListPanel = null;
    public GameObject GoldListPanel = null;
    public GameObject HeartListPanel = null;
	public GameObject RubyGiftListPanel = null;

	public GameObject RubyToggle = null;
	public GameObject GoldToggle = null;
	public GameObject HeartToggle = null;
	public GameObject RubyGiftToggle = null;

	public URubyStore RubyListScript = null;
	public UGoldStore GoldListScript = null;
	public UHeartStore HeartListScript = null;
	public URubyGiftStoreList RubyGiftListScript = null;
	
    // 현재 선택되어 있는 리스트 
	private eStoreSelectTab currentStoreTab;
    
    // 초기화
    void Awake()
    {
        Init();
    }

    // 최초 한번 호출
    void Start()
    {
        // Panels are hidden first, so a tab value that matches none of OnChangeTab's switch cases
        // leaves nothing shown.
        NGUITools.SetActive(RubyListPanel, false);
        NGUITools.SetActive(GoldListPanel, false);
        NGUITools.SetActive(HeartListPanel, false);
		NGUITools.SetActive(RubyGiftListPanel, false);

		OnChangeTab(currentStoreTab);
    }

    // 매프레임 호출
    void Update()
    {
    }

    // 보석 버튼 클릭시
    public void OnRubyToggle()
    {
        // The guard skips re-applying a tab that is already shown. This class has no gift-tab
        // handler, so the gift tab is reached only by calling OnChangeTab directly.
        if (currentStoreTab != eStoreSelectTab.SELECT_RUBY)
        {
            OnChangeTab(eStoreSelectTab.SELECT_RUBY);
        }
    }

    // 골드 버튼 클릭시
    public void OnGoldToggle()
    {
        if (currentStoreTab != eStoreSelectTab.SELECT_GOLD)
        {
            OnChangeTab(eStoreSelectTab.SELECT_GOLD);
        }
    }

    // 하트 버튼 클릭시
    public void OnHeartToggle()
    {
        if (currentStoreTab != eStoreSelectTab.SELECT_HEART)
        {
            OnChangeTab(eStoreSelectTab.SELECT_HEART);
        }
    }


    // Tab 변경시
    public void OnChangeTab(eStoreSelectTab tab  )
    {
        currentStoreTab = tab;
	// Walks the integers 0 through 4 and casts each one to the tab enum. A value that matches no
	// case leaves both child objects null and is skipped, and so is a toggle whose "bg" or "check"
	// lookup returns null.
	for ( int i = 0 ; i < 5 ; ++ i )
	{
		GameObject bgLabel = null;
		GameObject cheackLabel = null;
		switch( (eStoreSelectTab)i)
		{
		case eStoreSelectTab.SELECT_RUBY:
			bgLabel = Global.GetChild(RubyToggle, "bg" );
			cheackLabel = Global.GetChild(RubyToggle, "check");
			break;
		case eStoreSelectTab.SELECT_GOLD:
			bgLabel = Global.GetChild(GoldToggle, "bg" );
			cheackLabel = Global.GetChild(GoldToggle, "check");
			break;
		case eStoreSelectTab.SELECT_HEART:
			bgLabel = Global.GetChild(HeartToggle, "bg" );
			cheackLabel = Global.GetChild(HeartToggle, "check");
			break;
		case eStoreSelectTab.SELECT_RUBY_GIFT:
			bgLabel = Global.GetChild(RubyGiftToggle, "bg");
			cheackLabel = Global.GetChild(RubyGiftToggle, "check");
			break;
		}
		
		if( bgLabel != null && cheackLabel != null )
		{
			// The selected tab's toggle shows "check" and hides "bg", and every other toggle does
			// the reverse. For example, choosing gold shows gold's check, while ruby, heart and
			// gift show their bg.
			if( (int)currentStoreTab == i )
			{
				NGUITools.SetActive(bgLabel,false);
				NGUITools.SetActive(cheackLabel,true);
			}
			else
			{
				NGUITools.SetActive(bgLabel,true);
				NGUITools.SetActive(cheackLabel,false);
			}
		}
	}


		// Only the chosen tab's panel is active. The three currency toggles and the gift toggle
		// never show together: the gift tab shows only its own toggle, and every other tab hides
		// it.
		switch (currentStoreTab)
		{
		case eStoreSelectTab.SELECT_RUBY:
			NGUITools.SetActive(RubyListPanel, true);
	        NGUITools.SetActive(GoldListPanel, false);
	        NGUITools.SetActive(HeartListPanel, false);
			NGUITools.SetActive(RubyGiftListPanel, false);


	        // 버튼 표시
		    NGUITools.SetActive(RubyToggle, true);
			NGUITools.SetActive(GoldToggle, true);
			NGUITools.SetActive(HeartToggle, true);
			NGUITools.SetActive(RubyGiftToggle, false);
			break;
		case eStoreSelectTab.SELECT_GOLD:
			NGUITools.SetActive(RubyListPanel, false);
	        NGUITools.SetActive(GoldListPanel, true);
	        NGUITools.SetActive(HeartListPanel, false);
			NGUITools.SetActive(RubyGiftListPanel, false);


	        // 버튼 표시
		    NGUITools.SetActive(RubyToggle, true);
			NGUITools.SetActive(GoldToggle, true);
			NGUITools.SetActive(HeartToggle, true);
			NGUITools.SetActive(RubyGiftToggle, false);
			break;
		case eStoreSelectTab.SELECT_HEART:
			NGUITools.SetActive(RubyListPanel, false);
	        NGUITools.SetActive(GoldListPanel, false);
	        NGUITools.SetActive(HeartListPanel, true);
			NGUITools.SetActive(RubyGiftListPanel, false);


	        // 버튼 표시
		    NGUITools.SetActive(RubyToggle, true);
			NGUITools.SetActive(GoldToggle, true);
			NGUITools.SetActive(HeartToggle, true);
			NGUITools.SetActive(RubyGiftToggle, false);
			break;
		case eStoreSelectTab.SELECT_RUBY_GIFT:
			NGUITools.SetActive(RubyListPanel, false);
	        NGUITools.SetActive(GoldListPanel, false);
	        NGUITools.SetActive(HeartListPanel, false);
			NGUITools.SetActive(RubyGiftListPanel, true);


	        // 버튼 표시
		    NGUITools.SetActive(RubyToggle, false);
			NGUITools.SetActive(GoldToggle, false);
			NGUITools.SetActive(HeartToggle, false);
			NGUITools.SetActive(RubyGiftToggle, true);
			break;
		}
    }


    // 초기화
    void Init()
    {
		// Passing true includes labels on inactive objects, which matters because the list panels
		// get hidden. Names are compared exactly, so the label objects must keep these literal
		// names, including the "Titel" spellings. The checked and unchecked labels of a tab get
		// the same text.
		UILabel[] allUILabels = GetComponentsInChildren<UILabel>( true );
		for (int i = 0; i < allUILabels.Length; i++)
		{
			string name = allUILabels[i].name;
			switch (name)
			{
			case "GoldUncheckTitleLabel":
				allUILabels[i].text = Global.GetUIText(Type_UIText.GOLD_TITLE_01);
				break;
			case "GoldCheckTitleLabel":
				allUILabels[i].text = Global.GetUIText(Type_UIText.GOLD_TITLE_01);
				break;
			case "HeartUncheckTitleLabel":
				allUILabels[i].text = Global.GetUIText(Type_UIText.HEART_TITLE_01);
				break;
			case "HeartCheckTitleLabel":
				allUILabels[i].text = Global.GetUIText(Type_UIText.HEART_TITLE_01);
				break;
			case "RubyUncheckTitleLabel":
				allUILabels[i].text = Global.GetUIText(Type_UIText.CRYSTAL_TITLE_01);
				break;
			case "RubyCheckTitelLabel":
				allUILabels[i].text = Global.GetUIText(Type_UIText.CRYSTAL_TITLE_01);
				break;
			case "RubyGiftUncheckTitleLabel":
				allUILabels[i].text = Global.GetUIText(Type_UIText.CRYSTAL_GIFT_TITLE_01);
				break;
			case "RubyGiftCheckTitelLabel":
				allUILabels[i].text = Global.GetUIText(Type_UIText.CRYSTAL_GIFT_TITLE_01);
				break;
			};
		}


		// 루비 선물
		if( RubyGiftListPanel != null )
		{
			// Whenever a panel is assigned, these lookups replace any script set in the Inspector.
			// If the panel lacks the component, the field becomes null and later methods skip that
			// list.
			RubyGiftListScript = RubyGiftListPanel.GetComponent<URubyGiftStoreList>();
		}

		// 루비 상점
		if( RubyListPanel != null )
		{
	        RubyListScript = RubyListPanel.GetComponent<URubyStore>();
		}

		// 골드 상점
		if( GoldListPanel != null )
		{
	        GoldListScript = GoldListPanel.GetComponent<UGoldStore>();
		}

		// 하트 상점
		if( HeartListPanel != null )
		{
	        HeartListScript = HeartListPanel.GetComponent<UHeartStore>();
		}

		// Start applies this default on first show. Awake and Start each run once, so closing and
		// reopening the popup keeps the last chosen tab.
		currentStoreTab = eStoreSelectTab.SELECT_RUBY;
    }

    // 위치 지정
    //상점 tween회수
    public void DefaultChangePostion()
    {
		if( RubyListScript != null )
		{
			// Each list receives 0 plus that store's item count from the current player info.
			// Lists whose script was not found are left as they are.
			RubyListScript.RubyStoreListBoxBoxInfo.ChangeItemPosition( 0, Global.CurrentPlayerInfo.GetRubyStoreCount() );
		}
		if(GoldListScript != null)
		{
			GoldListScript.GoldStoreListBoxBoxInfo.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetGoldStoreCount());
		}
		if( HeartListScript != null )
		{
			HeartListScript.HeartStoreListBoxBoxInfo.ChangeItemPosition( 0, Global.CurrentPlayerInfo.GetHeartStoreCount() );
		}
		if( RubyGiftListScript != null )
		{
			RubyGiftListScript.RubyGiftStoreListBoxBoxInfo.ChangeItemPosition( 0, Global.CurrentPlayerInfo.GetRubyGiftStoreCount());
		}
    }


    // Redraws the open store lists after a purchase or a received gift changed what they show.
    public void RefreshPopup()
    {
		// Unlike DefaultChangePostion, this refreshes only the ruby, gold and heart grids; the
		// gift list is not touched.
		if( RubyListScript != null )
		{
			RubyListScript.RubyStoreListBoxBoxInfo.GetGridHelper().RefreshAll();
		}
		if( GoldListScript != null )
		{
			GoldListScript.GoldStoreListBoxBoxInfo.GetGridHelper().RefreshAll();
		}
		if( HeartListScript != null )
		{
			HeartListScript.HeartStoreListBoxBoxInfo.GetGridHelper().RefreshAll();
		}
    }

    // 리스트 닫기 
    public void OnClose()
    {
		// Deactivating the object keeps every field, so the list scripts and the selected tab stay
		// in place until the popup is shown again.
		NGUITools.SetActive(gameObject,false);
    }

    // 친구 정보 전달 ( 루비 선물하기를 위해서)
    public void SetFriendInfo( ClientFriendData friendData )
    {
		// Friend data reaches the gift list only if its script was found in Init; otherwise the
		// call does nothing.
		if( RubyGiftListScript != null )
		{
			RubyGiftListScript.SetFriendInfo(friendData);
		}
    }
}
