using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Drives the current player's own row in the ranking panel. Init fills the labels, medal and
/// portrait from one score record and slides the row to EndPos. EndPositionTween later rewrites the
/// rank from the live ranking and plays the pop animations.
/// </summary>
[AddComponentMenu("Util/USpecialMyOrderItem")]
public class USpecialMyOrderItem : MonoBehaviour
{
    ClientUserScoreInfo _info = null;
    Vector3 _Position;
    
    /// <summary>
    /// Target local position for the slide tween. USpecialOrders.RefreshOrder sets it before
    /// calling Init, because Init copies it into the tween's to value at that moment.
    /// </summary>
    public Vector3 EndPos
    {
        get { return _Position; }
        set { _Position = value; }
	}

    void Start () 
    {
	
	}
	
	void Update () 
    { 
	
	}

    /// <summary>
    /// Fills the row for the given record with the rank `order`, then starts the slide. Order 0
    /// leaves the Order label blank and hides the medal. Orders 1 to 3 pick gold, silver or bronze
    /// medals. Any other positive order is printed but gets no medal.
    /// </summary>
    public void Init(ClientUserScoreInfo info, int order)
    {
        _info = info;

        //Nickname, Score, Order
        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>();
        // Labels are matched by their GameObject name, and labels with any other name are left as
        // they are. GetComponentsInChildren without the includeInactive flag only finds labels on
        // active objects.
        foreach (UILabel ui_label in labels)
        {
            string name = ui_label.name;
            switch (name)
            {
                case "NickName":
                    ui_label.text = info.mClientFriendData.NickName;
                    break;
                case "Score":
                    ui_label.text = Global.FormatWithComma(info.mClientScoreData.Score);
                    break;
                case "Order":
                    // A zero rank means there is no previous rank to show, so the label is cleared
                    // instead of reading "0".
                    if (order == 0)
                    {
                        ui_label.text = string.Empty;
                    }
                    else
                        ui_label.text = order.ToString();
                    break;
                default:
                    break;
            }
        }

        GameObject medal_object = Global.FindChildObject(this.gameObject, "Medal");
        if (null != medal_object)
        {
            UISprite medal_sprite = medal_object.GetComponent<UISprite>();
            if (null != medal_sprite)
            {
                // The sprite is enabled first so that the three medal branches end visible and
                // only the else branch hides it. For example, order 2 gives Medal_Silver, and
                // order 4 or 0 disables the sprite.
                medal_sprite.enabled = true;
                if (1 == order)
                {
                    medal_sprite.spriteName = "Medal_Gold";
                }
                else if (2 == order)
                {
                    medal_sprite.spriteName = "Medal_Silver";
                }
                else if (3 == order)
                {
                    medal_sprite.spriteName = "Medal_Bron";
                }
                else
                {
                    medal_sprite.enabled = false;
                }
            }
        }

		GameObject char_object = Global.FindChildObject( this.gameObject, "Picture" );
		if ( null != char_object )
		{
			UISprite char_sprite = char_object.GetComponent< UISprite >();
			if ( null != char_sprite )
			{
                // The portrait comes from the character table by the friend data's Character_ID.
                // If no record exists, the sprite name is cleared, which leaves the portrait blank
                // rather than showing the previous one.
                DBC_Attribute_Char info_char = DBC_Attribute_Char.GetById(info.mClientFriendData.Character_ID);
                if (info_char != null)
                {
                    char_sprite.spriteName = info_char.Icon_Name2;
				}
				else
				{
					char_sprite.spriteName = string.Empty;
				}
			}
		}

        // Without a TweenPosition the row stays where it is, but its labels, medal and portrait
        // are already set.
        TweenPosition _tween_pos = this.GetComponent<TweenPosition>();
        if (null == _tween_pos)
            return;

        // The target must be assigned before the rewind so that the restarted tween heads to the
        // current EndPos. ResetToBeginning followed by Toggle plays the tween again from its start
        // point.
        _tween_pos.to = EndPos;
        _tween_pos.ResetToBeginning();
        _tween_pos.Toggle();
    }

    /// <summary>
    /// Called once the slide has finished. It looks up the player's current rank by nickname and
    /// prints it. Unlike Init, there is no blank case, so whatever FindRank returns is shown. It
    /// then toggles the row's scale tween and reapplies the medal rule with the new rank.
    /// </summary>
    public void EndPositionTween()
    {
        int _my_order = GameRankDungeonPlayerListManager.Instance.FindRank(Global.CurrentPlayerInfo.user.NickName);

        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>();
        foreach (UILabel ui_label in labels)
        {
            string name = ui_label.name;
            switch (name)
            {
                case "Order":
                    {
                        ui_label.text = _my_order.ToString();
                    }
                    break;
                default:
                    break;
			}
		}
		
		TweenScale _tween_scale = this.GetComponent<TweenScale>();
		if ( null != _tween_scale )
		{
			_tween_scale.Toggle();	
		}

        GameObject medal_object = Global.FindChildObject(this.gameObject, "Medal");
        if (null != medal_object)
        {
            UISprite medal_sprite = medal_object.GetComponent<UISprite>();
            if (null != medal_sprite)
            {
                medal_sprite.enabled = true;
                if (1 == _my_order)
                {
                    medal_sprite.spriteName = "Medal_Gold";
                }
                else if (2 == _my_order)
                {
                    medal_sprite.spriteName = "Medal_Silver";
                }
                else if (3 == _my_order)
                {
                    medal_sprite.spriteName = "Medal_Bron";
                }
                else
                {
                    medal_sprite.enabled = false;
                }

                // Only ranks 1 to 3 leave the medal enabled, so only those rows get the medal's
                // own rewind-and-play scale pop.
                if (medal_sprite.enabled)
                {
					TweenScale TweenScale_Ment = medal_sprite.gameObject.GetComponent<TweenScale>();
					if ( null != TweenScale_Ment )
					{
						TweenScale_Ment.ResetToBeginning();
						TweenScale_Ment.Toggle();
					}
                }
            }
        }
    }
}




/// <summary>
/// Shows one other player's row around the current player. Init fills the row and may slide it down
/// one slot. OnOrderPlus later refreshes the row's rank and medal from the live ranking.
/// </summary>
[AddComponentMenu("Util/USpecialOrderItem")]
public class USpecialOrderItem : MonoBehaviour
{
    int _cur_order;
    /// <summary>
    /// Cached score of this row's player. USpecialOrders.EndPositionTween compares it with the
    /// current player's score to decide which rows get their rank refreshed.
    /// </summary>
    public int Score;
    ClientUserScoreInfo _info = null;
    void Start () 
    {
	
	}
	
	void Update () 
    { 
	
	}

    /// <summary>
    /// Fills labels, medal and portrait like the player's own row. Here the order is printed as-is,
    /// including 0. After that, if this row's score does not exceed the current player's, the row
    /// slides 70 units down to make room for the player's row moving up.
    /// </summary>
    public void Init(ClientUserScoreInfo info, int order)
    {
        _cur_order = order;
        _info = info;
        // Cached before the labels are filled, so the Score label and the later comparisons read
        // the same number.
        Score = info.mClientScoreData.Score;
        //Nickname, Score, Order
        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>();
        foreach (UILabel ui_label in labels)
        {
            string name = ui_label.name;
            switch (name)
            {
                case "NickName":
                    ui_label.text = info.mClientFriendData.NickName;
                    break;
                case "Score":
                    ui_label.text = Global.FormatWithComma(Score);
                    break;
                case "Order":
                    ui_label.text = order.ToString();
                    break;
                default:
                    break;
            }
        }

        GameObject medal_object = Global.FindChildObject(this.gameObject, "Medal");
        if (null != medal_object)
        {
            UISprite medal_sprite = medal_object.GetComponent<UISprite>();
            if (null != medal_sprite)
            {
                medal_sprite.enabled = true;
                if (1 == order)
                {
                    medal_sprite.spriteName = "Medal_Gold";
                }
                else if (2 == order)
                {
                    medal_sprite.spriteName = "Medal_Silver";
                }
                else if (3 == order)
                {
                    medal_sprite.spriteName = "Medal_Bron";
                }
                else
				{
					medal_sprite.enabled = false;
                }
            }
        }

		GameObject char_object = Global.FindChildObject( this.gameObject, "Picture" );
		if ( null != char_object )
		{
			UISprite char_sprite = char_object.GetComponent< UISprite >();
			if ( null != char_sprite )
			{
				DBC_Attribute_Char info_char = DBC_Attribute_Char.GetById( info.mClientFriendData.Character_ID );
				if ( info_char != null )
				{
					char_sprite.spriteName = info_char.Icon_Name2;
				}
				else
				{
					char_sprite.spriteName = string.Empty;
				}
			}
		}

        // Rows at or below the player's score move. For example, with the player at 1200, a row
        // with 1000 or 1200 slides and a row with 1500 stays. If the player's record is missing,
        // no row moves.
        ClientUserScoreInfo _myinfo = GameRankDungeonPlayerListManager.Instance.FindData( Global.CurrentPlayerInfo.user.NickName);
        // 현재 플레이어 보다 높으면 아래와 같이 연출을 한다.
        if( _myinfo != null && info.mClientScoreData.Score <= _myinfo.mClientScoreData.Score)
        {
            TweenPosition _tween_pos = this.GetComponent<TweenPosition>();
            if (null == _tween_pos)
                return;

            // The target is taken from wherever the row sits at the moment of the call, so each
            // call moves it 70 units below its current local position.
            Vector3 endpos = this.gameObject.transform.localPosition;
            endpos.y -= 70;
            _tween_pos.to = endpos;
            _tween_pos.ResetToBeginning();
            _tween_pos.Toggle();
            
        }
    }
    
    /// <summary>
    /// Re-reads this row player's rank by nickname and updates the Order label and medal to match,
    /// using the same 1/2/3 medal rule. Before Init has run, _info is null and nothing happens.
    /// </summary>
    public void OnOrderPlus()
    {
        if (null == _info)
            return;

        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>();
        int _my_order = GameRankDungeonPlayerListManager.Instance.FindRank(_info.mClientFriendData.NickName);

        foreach (UILabel ui_label in labels)
        {
            string name = ui_label.name;
            switch (name)
            {
                case "Order":
                    {
                        ui_label.text = _my_order.ToString();
                    }
                    break;
                default:
                    break;
            }
        }

        GameObject medal_object = Global.FindChildObject(this.gameObject, "Medal");
        if (null != medal_object)
        {
            UISprite medal_sprite = medal_object.GetComponent<UISprite>();
            if (null != medal_sprite)
            {
                medal_sprite.enabled = true;
                if (1 == _my_order)
                {
                    medal_sprite.spriteName = "Medal_Gold";
                }
                else if (2 == _my_order)
                {
                    medal_sprite.spriteName = "Medal_Silver";
                }
                else if (3 == _my_order)
                {
                    medal_sprite.spriteName = "Medal_Bron";
                }
                else
                {
                    medal_sprite.enabled = false;
                }
            }
        }
    }
}




/// <summary>
/// Builds the ranking panel around the current player. SavePreOder records the rank before a score
/// change. RefreshOrder then lays out up to six neighbouring players plus the player's own row
/// starting at the old rank. EndPositionTween finally refreshes ranks and shows whether the player
/// moved up, down or stayed.
/// </summary>
[AddComponentMenu("Util/USpecialOrders")]
public class USpecialOrders : MonoBehaviour
{

    /// <summary>
    /// The player's own row, animated separately from the neighbour rows.
    /// </summary>
    public USpecialMyOrderItem MyOrder;
    /// <summary>
    /// Row slots in top-to-bottom order. RefreshOrder uses up to six of them and also reads the
    /// slot at the index equal to the number of players above.
    /// </summary>
    public List<USpecialOrderItem> Orders_Items = new List<USpecialOrderItem>();

    /// <summary>
    /// Result panel holding the rank-change text and the UP, Down and Keep icons. It is hidden by
    /// RefreshOrder and shown by EndPositionTween.
    /// </summary>
    public GameObject ResultOrder;
    /// <summary>
    /// Rank saved by SavePreOder. It is the starting rank shown on the player's row and the
    /// baseline for the up/down result.
    /// </summary>
    public int Pre_My_Order;
    

	// Use this for initialization
	void Start () 
    {
	    	
	}
	
	// Update is called once per frame
	void Update () 
    { 
	
	}

    /// <summary>
    /// Must run before the ranking data changes. Otherwise it stores the new rank, and
    /// EndPositionTween reports no change.
    /// </summary>
    public void SavePreOder()
    {
        Pre_My_Order = GameRankDungeonPlayerListManager.Instance.FindRank(Global.CurrentPlayerInfo.user.NickName);
	}

    public void RefreshOrder()
    {
        int _my_order = GameRankDungeonPlayerListManager.Instance.FindRank(Global.CurrentPlayerInfo.user.NickName);

        // 전체 유저의 정보 분석.
        Dictionary<int, ClientUserScoreInfo> _info = new Dictionary<int, ClientUserScoreInfo>();
        _info.Clear();
        // Walks upward from the rank just above the player and collects at most three players. For
        // example, rank 5 collects 4, 3 and 2, rank 2 collects only 1, and rank 1 collects none.
        // Missing records are skipped without stopping the walk.
        for (int i = _my_order - 1; i > 0; i--)
        {
            ClientUserScoreInfo input_info = GameRankDungeonPlayerListManager.Instance.GetUserData(i);
			if ( input_info != null )
			{
				_info.Add( i, input_info );
			}
            if (_info.Count >= 3)
                break;
        }

        int plus = 1;
        int end_order = 0;
        // Ranks below the player fill the remaining slots up to six entries, and the player's own
        // rank is skipped. For example, rank 5 with 3 above gives end_order 6+3=9, so ranks 6 to 8
        // are added. Rank 1 gives 2+6=8, so ranks 2 to 7 are added.
        end_order = (_my_order + plus) + ( 6 - _info.Count );

        // The slot whose index equals the number of players above is where the player's row should
        // land. This needs Orders_Items to hold more entries than _info.Count, and the position is
        // read before any row's Init moves it.
        Vector3 _my_info_start_pos = this.Orders_Items[_info.Count].transform.localPosition;

        // 이전 플레이어 보다 높지 않을 시 상위 플레이어들의 채워줌.
        for (int i = (_my_order + plus); i < end_order; i++)
        {
            ClientUserScoreInfo input_info = GameRankDungeonPlayerListManager.Instance.GetUserData(i);
			if ( input_info != null )
			{
				_info.Add( i, input_info );
			}
        }

        // Dictionary key order is not guaranteed, so the ranks are sorted to assign slots from the
        // best rank downwards.
        List<int> list = new List<int>(_info.Keys);
        list.Sort();

        // All slots are hidden first, so slots beyond the number of collected players stay hidden.
        foreach (USpecialOrderItem item in Orders_Items)
        {
            NGUITools.SetActive(item.gameObject, false);
        }

        for (int i = 0; i < _info.Count; ++i)
        {
            NGUITools.SetActive(Orders_Items[i].gameObject, true);
            // The displayed rank is list[0]+i, counting up from the best rank rather than the
            // dictionary key. For example, keys 2, 3, 4, 6, 7, 8 are shown as 2, 3, 4, 5, 6, 7.
            Orders_Items[i].Init(_info[list[i]], list[0] + i);
        }

        ClientUserScoreInfo _myinfo = GameRankDungeonPlayerListManager.Instance.FindData(Global.CurrentPlayerInfo.user.NickName);
        if( _myinfo != null )
        {
            // EndPos has to be set before Init, because Init hands it straight to the slide tween.
            MyOrder.EndPos = _my_info_start_pos;
            MyOrder.Init( _myinfo, Pre_My_Order );
        }
        else
        {
            // Without the player's own record, the panel is closed through OnCloseBtn and the
            // method returns before the result panel is touched.
            Debug.Log("Not Exist ClientUserScoreInfo MyInfo");
         
            OnCloseBtn();  
            return;
        }

        //순위 결과
        NGUITools.SetActive(ResultOrder, false);
    }

    /// <summary>
    /// Restores normal time flow by setting timeScale to 1, then asks the ad manager to show a
    /// video ad.
    /// </summary>
    public void OnCloseBtn()
    {
        // 게임 정지 해지.
        Time.timeScale = 1.0f;;

		// 광고 팝업 처리.
		Debug.Log("OnCloseBtn  OnCloseBtn");
		GameAdsManager.Instance.ShowVideoAd();
	}

    /// <summary>
    /// Rows whose score is strictly below the player's refresh their rank through OnOrderPlus,
    /// while rows with an equal score keep their displayed rank. The result panel is then shown
    /// with the icon and text for the rank change since SavePreOder.
    /// </summary>
    public void EndPositionTween()
    {
        ClientUserScoreInfo _myinfo = GameRankDungeonPlayerListManager.Instance.FindData(Global.CurrentPlayerInfo.user.NickName);
        int _my_score = _myinfo.mClientScoreData.Score;
        foreach (USpecialOrderItem item in Orders_Items)
        {
            if( item.Score < _my_score)
            {
                item.OnOrderPlus();
            }
        }
       
        NGUITools.SetActive( ResultOrder, true );

        // 순위 변동사항.
        UILabel ResultText = ResultOrder.GetComponentInChildren<UILabel>();

        // Passing true includes inactive children, so icons that are currently hidden are still
        // found and can be switched.
        UISprite[] retCollider = ResultOrder.GetComponentsInChildren<UISprite>(true);

        int _my_order = GameRankDungeonPlayerListManager.Instance.FindRank(Global.CurrentPlayerInfo.user.NickName);
        
        bool up = false;
        bool down = false;
        bool keep = false;
        // A smaller rank number is better. For example, going from Pre_My_Order 5 to 3 sets up,
        // and the text is formatted with 5-3=2.
        if( _my_order < Pre_My_Order)
        {
			// 올랐을 경우..
			up = true;
        }
        else if (_my_order > Pre_My_Order)
        {
			// 내려갓을 경우..
			down = true;
        }
		else
		{
			// 유지..
			keep = true;
		}

		// Exactly one of the three flags is true, so only the matching icon stays enabled. Sprites
		// with other names are left untouched.
		foreach( UISprite icon in retCollider)
		{
			switch( icon.name )
			{
				case "UP":
					icon.enabled = up;
					break;
				case "Down":
					icon.enabled = down;
					break;
				case "Keep":
					icon.enabled = keep;
					break;
			}
		}
		
		if ( null != ResultText)
		{
			if ( up )
			{
				// Each format argument is the size of the move as a positive number, because the
				// subtraction order depends on the direction.
				ResultText.text = string.Format( Global.GetUIText( Type_UIText.UI_TEXT_225 ), Pre_My_Order - _my_order );
			}
			else if ( down )
			{
				ResultText.text =  string.Format(Global.GetUIText( Type_UIText.UI_TEXT_226 ), _my_order - Pre_My_Order );
			}
			else
			{
				ResultText.text = Global.GetUIText( Type_UIText.UI_TEXT_227 );
			}
		}
    }

}

/// <summary>
/// Plays the star effect on a given object: it spawns the Popup_Star particle there and plays the
/// Ending_Star sound.
/// </summary>
[AddComponentMenu("Util/UStarDirectEnd")]
public class UStarDirectEnd : MonoBehaviour
{
    public void OnEndDirect(GameObject obj)
    {
        GameObject gameObj;

        gameObj = GameParticleManager.Instance.Spawn("Popup_Star", obj.transform.position);

        if (null != gameObj)
        {
            // Parenting the spawned particle to the target makes it follow that object. If the
            // spawn returns null, the sound still plays.
            gameObj.transform.parent = obj.transform;
        }

        GameSoundManager.Instance.PlaySFX("Ending_Star", false);
    }
}



/// <summary>
/// One card in the summon draw. It rotates between back and front with a TweenRotation. While it is
/// not yet flipped, Update shows the item details only when the card faces forward. A click hands
/// the card to UCardSummonMng, and OnShowItem reveals the result once ToFront has set flip.
/// </summary>
[AddComponentMenu("Util/USummonCard")]
public class USummonCard : MonoBehaviour
{
    public GameObject BackObj;
    public GameObject HighlightObj;
    public GameObject ItemSpriteObj;
    public GameObject ItemLabelObj;
    public GameObject ItemBackObj;
    public GameObject ItemNameObj;
    public GameObject TitleObj;

    TweenRotation _tween_rotation;
    bool _tweenning = false;
    public bool tweenning
    {
        get { return _tweenning; }
        set { _tweenning = value; }
    }

    UCardSummonMng _ucard_mng;
    public UCardSummonMng ucard_mng
    {
        get { return _ucard_mng; }
        set { _ucard_mng = value; }
    }

    /// <summary>
    /// Set by ToFront. Once true, Update stops switching the item details and OnShowItem is allowed
    /// to reveal the card.
    /// </summary>
    bool _flip = false;
    public bool flip
    {
        get { return _flip; }
        set { _flip = value; }
    }

    /// <summary>
    /// Last visibility applied by OnItemInfo, so that SetActive is only called when the state
    /// actually changes. Init sets it to true to match the objects it activates.
    /// </summary>
    bool _show_item = true;

    void Start() { }

    /// <summary>
    /// Returns the card to its starting state: item objects visible, highlight and title hidden,
    /// rotation zeroed, and the flip and tween flags cleared.
    /// </summary>
    public void Init()
    {
        NGUITools.SetActive(BackObj, true);
        NGUITools.SetActive(ItemSpriteObj, true);
        NGUITools.SetActive(ItemLabelObj, true);
        NGUITools.SetActive(ItemBackObj, true);
        NGUITools.SetActive(ItemNameObj, true);
        NGUITools.SetActive(HighlightObj, false);
        NGUITools.SetActive(TitleObj, false);

        this.transform.rotation = Quaternion.identity;

        _show_item = true;
        flip = false;
        tweenning = false;
    }

    void Update()
    {
        if (flip)
            return;

        // eulerAngles reports y in the range 0 to 360. The card counts as facing forward within 90
        // degrees of 0 either way. For example, during ToBack a rotation of -100 reads as 260 and
        // hides the details, while -60 reads as 300 and shows them.
        float _y = this.transform.rotation.eulerAngles.y;
        if (_y < 0f)
        {
            _y = 360f - _y;
        }
        if ((_y >= 0f && _y <= 90f) ||
            (_y >= 270f && _y <= 360f))
        {
            OnItemInfo(true);
        }
        else
        {
            OnItemInfo(false);
        }
    }

    void OnItemInfo(bool onoff)
    {
        if (onoff == _show_item)
            return;
        
        NGUITools.SetActive(ItemSpriteObj, onoff);
        NGUITools.SetActive(ItemLabelObj, onoff);
        if( flip)
            NGUITools.SetActive(ItemBackObj, false);
        else
            NGUITools.SetActive(ItemBackObj, onoff);
        NGUITools.SetActive(ItemNameObj, onoff);   
        
        _show_item = onoff;
    }

    /// <summary>
    /// Final reveal after ToFront. It hides the back and the item's backing, shows the title, icon,
    /// name and highlight, and then lets the manager enable its enchant button. This needs
    /// ucard_mng to be set.
    /// </summary>
    public void OnShowItem()
    {
        if (false == flip)
            return;

        NGUITools.SetActive(BackObj, false);
        NGUITools.SetActive(TitleObj, true);
        NGUITools.SetActive(ItemSpriteObj, true);
        NGUITools.SetActive(ItemNameObj, true);
        NGUITools.SetActive(ItemBackObj, false);
        NGUITools.SetActive(HighlightObj, true);

        ucard_mng.EchantingBtnEnable();
    }

    /// <summary>
    /// Rotates from 0 to -180 around y. The visibility switch in Update hides the details once the
    /// card passes 90 degrees.
    /// </summary>
    public void ToBack()
    {
        TweenRotation _tween_rotation = this.GetComponent<TweenRotation>();
        if (null == _tween_rotation)
            return;

        _tween_rotation.ResetToBeginning();
        _tween_rotation.from = Vector3.zero;
        _tween_rotation.to = new Vector3(0, -180, 0);
        _tween_rotation.Toggle();
    }

    /// <summary>
    /// Rotates from 180 back to 0 and sets flip. This freezes the face switching in Update, so the
    /// reveal is left to OnShowItem.
    /// </summary>
    public void ToFront()
    {
        TweenRotation _tween_rotation = this.GetComponent<TweenRotation>();
        if (null == _tween_rotation)
            return;

        _tween_rotation.ResetToBeginning();
        _tween_rotation.from = new Vector3(0, 180, 0);
        _tween_rotation.to = Vector3.zero;
        _tween_rotation.Toggle();

        flip = true;
    }

    /// <summary>
    /// Loads a weapon's icon, name and description into the card. It returns early, leaving the
    /// previous content, if the sprite or the weapon record is missing. The description is
    /// "[type/class]" plus a line break when both lookups succeed, followed by the rank name when
    /// that lookup succeeds. Either part may be absent.
    /// </summary>
    public void SetItem(int item_id)
    {
        UISprite sprite = ItemSpriteObj.GetComponent<UISprite>();
        if (null == sprite)
            return;

        DBC_Attribute_Weapon _weapon_db = DBC_Attribute_Weapon.GetById(item_id);
        if (null == _weapon_db)
            return;

        sprite.spriteName = _weapon_db.Icon_Name;

        UILabel item_name = ItemNameObj.GetComponent<UILabel>();
        if (null != item_name)
        {
            item_name.text = _weapon_db.NameENG;
        }

        UILabel item_label = ItemLabelObj.GetComponent<UILabel>();
        if (null != item_label)
        {
            string label_desc = string.Empty;
            DBC_Type_Class class_type = DBC_Type_Class.GetById(_weapon_db.UsageClass);
            DBC_Type_WeaponType weapontype_type = DBC_Type_WeaponType.GetById(_weapon_db.WeaponType);
            if (class_type != null && weapontype_type != null)
            {
                label_desc += string.Format("[{0}/{1}]\n", weapontype_type.Name_Eng, class_type.Name_Eng);
            }

            DBC_Type_WeaponRank weaponrank_type = DBC_Type_WeaponRank.GetById(_weapon_db.RankType);
            if (weaponrank_type != null)
            {
                label_desc += weaponrank_type.Name;
            }
            item_label.text = label_desc;
        }

        UILabel _title = TitleObj.GetComponent<UILabel>();
        if (null != _title)
        {
            _title.text = Global.GetUIText(Type_UIText.INGAME_TITLE_03);
        }
    }

    /// <summary>
    /// Shows a gold reward instead of a weapon: a coin icon, the gold title and the amount with
    /// thousands separators.
    /// </summary>
    public void SetGold(int gold)
    {
        UISprite sprite = ItemSpriteObj.GetComponent<UISprite>();
        if (null == sprite)
            return;

        sprite.spriteName = "Game_Coin";

        UILabel item_name = ItemNameObj.GetComponent<UILabel>();
        if (null != item_name)
        {
            item_name.text = Global.GetUIText(Type_UIText.GOLD_TITLE_01);
        }

        UILabel item_label = ItemLabelObj.GetComponent<UILabel>();
        if (null != item_label)
        {
            item_label.text = Global.FormatWithComma(gold);
        }

        UILabel _title = TitleObj.GetComponent<UILabel>();
        if (null != _title)
        {
            _title.text = Global.GetUIText(Type_UIText.UI_TEXT_224);
        }
    }

    public void OnShake()
    {
        TweenPosition _tween_pos = this.GetComponent<TweenPosition>();
        if (null == _tween_pos)
            return;

        _tween_pos.ResetToBeginning();
        _tween_pos.Toggle();
    }

    /// <summary>
    /// Marks the card as tweening and passes this card's GameObject to the manager, which decides
    /// what the summon does.
    /// </summary>
    void OnClick()
    {
        tweenning = true;
        ucard_mng.OnSummon(this.gameObject);
    }

    // The card draw panel's names for the card steps.
    public UCardSummonMng card_mng
    {
        get { return _ucard_mng; }
        set { _ucard_mng = value; }
    }

    /// <summary>True once the card has been turned to its front.</summary>
    public bool returning
    {
        get { return _flip; }
    }

    /// <summary>
    /// Underscore-prefixed wrappers forward one-to-one to the public methods above.
    /// </summary>
    public void _Init() { Init(); }
    public void _Init_Weapon(int item_id) { SetItem(item_id); }
    public void _Init_Gold(int gold) { SetGold(gold); }
    public void _Summon() { ToFront(); }
    public void _TurnBack() { ToBack(); }
    public void _Shake() { OnShake(); }
}

/// <summary>
/// Shows a timed speech bubble. SetTalk or SetRescueTalk shows one of the two bubble objects plus
/// the background, and Update hides everything once talk_time seconds have passed since the latest
/// call.
/// </summary>
[AddComponentMenu("Util/UTalk")]
public class UTalk : MonoBehaviour
{
    public UISprite back_sprite;

    public GameObject Rescue_talk;
    public GameObject Normal_talk;

    //대화 타이머
    public float talk_time = 2.0f;
    //타이머용
    float _time = 0;
    /// <summary>
    /// True while a bubble is showing. Update only counts time while it is set.
    /// </summary>
    bool _talkcheck = false;

    void Start() 
    {
        Init(); 
    }

    /// <summary>
    /// Hides the background and both bubbles and stops the timer. It is used both at start and when
    /// the time runs out.
    /// </summary>
    void Init()
    {
        _talkcheck = false;
        _time = 0;

        back_sprite.enabled = false;

        NGUITools.SetActive(Rescue_talk, false);
        NGUITools.SetActive(Normal_talk, false);
    }

    void Update()
    {
        if (false == _talkcheck)
            return;

        _time += Time.deltaTime;

        // With talk_time 2, the bubble disappears on the first frame after more than 2 seconds.
        // Each new Set call resets _time, so a new line gets the full duration.
        if (_time > talk_time)
            Init();
    }

    /// <summary>
    /// The rescue and normal bubbles are exclusive: showing one hides the other.
    /// </summary>
    public void SetRescueTalk(string talk)
    {
        _talkcheck = true;

        back_sprite.enabled = true;

        _time = 0;

        NGUITools.SetActive(Rescue_talk, true);
        NGUITools.SetActive(Normal_talk, false);

        UILabel label = Rescue_talk.GetComponentInChildren<UILabel>();

        Global.SetLabelText(label, talk);
    }

    public void SetTalk(string talk)
    {
        _talkcheck = true;
        
        back_sprite.enabled = true;

        _time = 0;

        NGUITools.SetActive(Rescue_talk, false);
        NGUITools.SetActive(Normal_talk, true);

        UILabel label = Normal_talk.GetComponentInChildren<UILabel>();

        Global.SetLabelText(label, talk);
    }
}

/// <summary>
/// Counts a label's number from its current value up to a target. Update reads the label text back
/// as the current value and steps it each frame until direct_time has passed, after which the label
/// is forced to the target.
/// </summary>
[AddComponentMenu("Util/UTextDirect")]
public class UTextDirect : MonoBehaviour
{
    //증가 수
    float add_value;

    //대상 숫자
    int _cur_value;

    //타이머용
    float _time = 0;

    /// <summary>
    /// Length in seconds of the count. add_value is chosen so the gap is covered in about this
    /// time.
    /// </summary>
    public float direct_time = 1.0f;

    bool _direct = false;

    UILabel _label;

    void Start()
    {
        Init();
    }

    /// <summary>
    /// Counting starts from "0", since the label text is the only record of the current value.
    /// </summary>
    void Init()
    {
        _label = this.GetComponent<UILabel>();
        _label.text = "0";
    }

    /// <summary>
    /// Parses the label text with thousands separators allowed, matching the "#,##0" format written
    /// below. It adds deltaTime times add_value, at least 1, and clamps at the target. For example,
    /// 0 to 1000 with direct_time 1 steps about 16 per frame at 60 frames per second.
    /// </summary>
    void Update()
    {
        if (!_direct)
            return;

        if (null == _label)
            return;

        int current_value = 0; ;
        if (!string.IsNullOrEmpty(_label.text))
        {
            current_value = int.Parse(_label.text, System.Globalization.NumberStyles.AllowThousands);
        }

        if (_cur_value == current_value)
            return;

        // RealTime.deltaTime is NGUI's unscaled frame time, so the count keeps running while
        // Time.timeScale is 0.
        _time += RealTime.deltaTime;

        float check_num = RealTime.deltaTime * add_value;

        // The minimum step of 1 means a target below the current value is reached at once:
        // current+1 is already at or above the target, so it clamps straight to the target.
        if (check_num < 1)
            check_num = 1;

        int value = current_value + (int)check_num;

        if ( value >= _cur_value )
        {
            value = _cur_value;
        }

        _label.text = string.Format("{0:#,##0}", value);

        // Once direct_time has elapsed, the target is written regardless of how far the stepping
        // got, so the count never runs long.
        if (_time >= direct_time)
            _label.text = string.Format("{0:#,##0}", _cur_value);

    }

    /// <summary>
    /// Starts a count toward v from the label's current value. For example, from "250" to 1000 with
    /// direct_time 1, the gap of 750 gives add_value 750 per second. It also toggles the optional
    /// scale tween.
    /// </summary>
    public void SetTextDirect(int v)
    {
        if ( null == _label )
			_label = this.GetComponent<UILabel>();

        if (null == _label)
			return;

        _cur_value = v;

        int current_value = 0;
        if (!string.IsNullOrEmpty(_label.text))
        {
            current_value = int.Parse(_label.text, System.Globalization.NumberStyles.AllowThousands);
        }

        int gap = v - current_value;
        add_value = gap / direct_time;
        _time = 0;
        _direct = true;
        
        TweenScale _tween_scale = this.gameObject.GetComponent<TweenScale>();
        if ( null != _tween_scale )
        {
            _tween_scale.Toggle();	
        }
    }
}

/// <summary>
/// Positions a UI element and replays its TweenPosition. When the stage has a boss, the element
/// uses a lowered y of -62 instead of its cached starting position.
/// </summary>
[AddComponentMenu("Util/UTweenStartUI")]
public class UTweenStartUI : MonoBehaviour
{
    Vector3 start_pos;
    Vector3 temp_pos;

    void Awake()
    {
        // Cached in Awake, before any tween moves the element, so InitPosition can always return
        // to it.
        start_pos = this.transform.localPosition;
    }

    /// <summary>
    /// With a boss, only y changes to -62 while x and z keep the starting values. temp_pos is kept
    /// for OnEnableTween.
    /// </summary>
    public void InitPosition()
    {
        if (null != GameStageManager.Instance.cur_Boss )
        {
			temp_pos = start_pos;
            temp_pos.y = -62f;
            this.transform.localPosition = temp_pos;
        }
        else
        {
             this.transform.localPosition = start_pos;
        }
    }

    /// <summary>
    /// In the boss case, it reads temp_pos written by InitPosition, so InitPosition has to run
    /// first, as InitScript does. Only the y of the tween's to value is changed, and x and z keep
    /// their configured values.
    /// </summary>
    public void OnEnableTween()
    {
        TweenPosition _tween_pos = this.GetComponent<TweenPosition>();
        if (null != _tween_pos)
        {
            if ( null != GameStageManager.Instance.cur_Boss )
            {
                _tween_pos.from = temp_pos;

                // An object named Stage_Label keeps its configured end height even with a boss, so
                // only its start point is lowered.
                if (this.gameObject.name != "Stage_Label")
                    _tween_pos.to.y = temp_pos.y;
                
                _tween_pos.ResetToBeginning();
                _tween_pos.Toggle();
            }
            else
            {
                _tween_pos.from = start_pos;
                _tween_pos.to.y = start_pos.y;
                _tween_pos.ResetToBeginning();
                _tween_pos.Toggle();
            }
        }
    }

    public void InitScript()
    {
        InitPosition();
        OnEnableTween();
    }

    /// <summary>A special stage's wave banner plays the same tween.</summary>
    public void InitSpecialScript()
    {
        InitPosition();
        OnEnableTween();
    }
}

/// <summary>
/// Keeps a gauge over the player each frame and sets its fill. SetRate writes the same fill to
/// every child sprite except the background and switches between the Fill and Use sprites.
/// </summary>
[AddComponentMenu("Util/UVictoriaGauage")]
public class UVictoriaGauage : MonoBehaviour
{
    /// <summary>
    /// Collected once in Start, so SetRate depends on Start having run. Only sprites on objects
    /// active at that moment are included.
    /// </summary>
    UISprite[] xUiSprite;

    void Start()
    {
        Init();
    }

    void Init()
    { 
        xUiSprite = this.gameObject.GetComponentsInChildren<UISprite>();
    }

    void Update()
    {
        PlayerActor playerActor = Global.GetPlayerActor();
        if (null == playerActor)
            return;

        // The point 1 unit above the player is projected through the main camera to viewport
        // space, then back to world space through the GUI layer camera. This places the gauge over
        // the player's head on the UI plane, with z flattened to 0.
        Vector3 my_pos = playerActor.transform.position;

        my_pos.y += 1f;

        Vector3 pos = Camera.main.WorldToViewportPoint(my_pos);

        Camera cam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));

        pos = cam.ViewportToWorldPoint(pos);
        pos.z = 0;

        this.transform.position = pos;
    }

    /// <summary>
    /// UISprite.fillAmount works in the range 0 to 1, so rate is expected as a fraction, for
    /// example 0.25 for a quarter.
    /// </summary>
    public void SetRate(float rate, bool bFill = false)
    {
        SetEnable(bFill);

        foreach (UISprite sprite in xUiSprite)
        {
            if (sprite.name.Equals("Background"))
                continue;

            sprite.fillAmount = rate;
        }
    }

    /// <summary>
    /// The Fill and Use sprites are exclusive: bFill true shows Fill and hides Use, and false does
    /// the reverse. Other sprites are untouched.
    /// </summary>
    void SetEnable( bool bFill )
    {
        foreach (UISprite sprite in xUiSprite)
        {
            if (sprite.name.Equals("Fill"))
            {
                if (bFill)
                {
                    sprite.enabled = true;
                }
                else
                {
                    sprite.enabled = false;
                }
            }
            if (sprite.name.Equals("Use"))
            {
                if (bFill)
                {
                    sprite.enabled = false;
                }
                else
                {
                    sprite.enabled = true;
                }
            }
        }
    }
}
