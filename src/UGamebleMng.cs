/*
 * Runs the box gamble shown after a stage: boxes are dealt summon items, shuffle through timed
 * Invoke steps, and the player picks one. Init deals the items and schedules ShakeBox, then
 * SplitBox. OnBoxClick locks input and schedules OnOpnBox, which reveals SummonItem_List[0] in the
 * picked box, fills the other boxes from the remaining entries and sends a REQ_StageSummonItem for
 * the stage. OnReSummonClick drops the first entry and reruns the shuffle through InsertItems,
 * ReShakeBox and Split2Box. OnConfimClick either sends another summon request or opens the result
 * screen. Clicked_Box and bTouch carry state between these steps.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Protocol;

public class UGamebleMng : MonoBehaviour
{
	public List<UGamebleBox> GamebleBox_List = new List<UGamebleBox>();

	public GameObject ReSummon_Btn;
	public GameObject Cofirm_Btn;


	public GameObject Ment_Obj;	// 설명 메시지
	public GameObject Key_Count_Obj; // Key count
	public GameObject Event_Obj; // 이벤트 메시지

	/// <summary>
	/// Holds the caller's list itself, not a copy, so removals in OnReSummonClick also change the
	/// caller's list. Index 0 is always the item the picked box reveals.
	/// </summary>
	List<GameStageSummonItem> SummonItem_List;

	/// <summary>
	/// Captured in Start, before anything moves the button, so OnOpnBox can restore it after a
	/// two-item round has moved it to x = 0.
	/// </summary>
	Vector3 Cofirm_Btn_Position;

	/// <summary>
	/// Set when a box is picked and cleared only by Init or a re-summon. While it is set,
	/// OnBoxClick ignores clicks.
	/// </summary>
	bool bTouch = false;

	/// <summary>
	/// Keeps pointing at the last picked box after a re-summon hides it. InsertItems, ReShakeBox
	/// and Split2Box skip that box, and OnOpnBox skips it again because it is inactive.
	/// </summary>
	GameObject Clicked_Box = null;

	// Use this for initialization
	void Start ()
	{
		Cofirm_Btn_Position = Cofirm_Btn.transform.position;
	}


	public void Init( List<GameStageSummonItem> SummonItem_List )
	{
		this.SummonItem_List = SummonItem_List;

		// Dealing from a copy leaves SummonItem_List intact. Each box takes a random entry that is
		// then removed, so no item is dealt twice, and the list needs at least as many items as
		// there are boxes.
		List<GameStageSummonItem> copy_list = new List<GameStageSummonItem>(SummonItem_List);

		// 상자 정보 세팅
		foreach( UGamebleBox box in GamebleBox_List )
		{
			NGUITools.SetActiveSelf( box.gameObject, true );

			int index = UnityEngine.Random.Range( 0, copy_list.Count );
			box.Init( copy_list[index] );

			copy_list.RemoveAt(index);	
		}

		GameObject SummonLabel = Global.GetChildObject( ReSummon_Btn, "SummonLabel" );
		if( null != SummonLabel )
		{
			UILabel lb_component = SummonLabel.GetComponent<UILabel>();
			if( null != lb_component )
			{
				lb_component.text = Global.GetUIText( Type_UIText.UI_TEXT_276 );	
			}
		}

		// 확인버튼 정보
		UILabel lb = Cofirm_Btn.GetComponentInChildren<UILabel>();
		if( null != lb )
		{
			lb.text = Global.GetUIText( Type_UIText.INGAME_BUTTON_01 );
		}

		// 설명 메시지 설정

			// 열쇠 카운트 보이기
		NGUITools.SetActiveSelf( Key_Count_Obj , true );

		NGUITools.SetActiveSelf( ReSummon_Btn, false );
		NGUITools.SetActiveSelf( Cofirm_Btn, false );
		NGUITools.SetActiveSelf( Event_Obj, false );


		NGUITools.SetActiveSelf( Ment_Obj, true );
		lb = Ment_Obj.GetComponentInChildren<UILabel>();
		if( null != lb )
		{
			lb.text = Global.GetUIText( Type_UIText.UI_TEXT_172 );
		}

		lb = Key_Count_Obj.GetComponentInChildren<UILabel>();
		if( null != lb )
		{
			// Shows one more than the stored key count, so 0 stored keys reads as 1.
			int key_count = Global.CurrentGameResult.GetKeyCount() + 1;
			lb.text = string.Format(Global.GetUIText( Type_UIText.UI_TEXT_176 ), key_count );
		}

		if( Global.DailyEventType == Type_DailyEvent.KeyDay )
		{
			NGUITools.SetActiveSelf( Event_Obj, true );

			lb = Event_Obj.GetComponentInChildren<UILabel>();
			if( null != lb )
			{
				// 이벤트 메시지 출력
				
				DBC_Message_Event info = DBC_Message_Event.First( d => d.EventType == (int) Type_DailyEvent.KeyDay );
				if( null != info )
				{
					lb.text = info.GameStartScript_Eng;
				}
			}
		}

		bTouch = false;


		// Starts the timed chain: ShakeBox runs after 1.6 s, and SplitBox runs 1.5 s after that.
		Invoke( "ShakeBox", 1.6f );
	}

	public void ShakeBox()
	{

		// 흔들기
		foreach( UGamebleBox box in GamebleBox_List )
		{
			box.ToCenter();
		}

		Invoke( "SplitBox", 1.5f );
	}

	void SplitBox()
	{
		foreach( UGamebleBox box in GamebleBox_List )
		{
			box.ToSplit();
		}
	}

	public void InsertItems()
	{
		//---------------------------------------------------------------
		// 클릭한 아이템

		foreach( UGamebleBox box in GamebleBox_List )
		{
			if( box.gameObject == Clicked_Box )
			{
				box.RemoveEffect();
			}
			else
			{
				box.CloseBox();
			}
		}

		// ReShakeBox runs 0.6 s after the boxes start closing.
		Invoke( "ReShakeBox", 0.6f );
	}

	public void ReShakeBox()
	{
		// 흔들기
		foreach( UGamebleBox box in GamebleBox_List )
		{
			if( box.gameObject == Clicked_Box )
			{
				continue;
			}
			else
			{
				box.ToCenter();
			}
		}

		Invoke ( "Split2Box", 1.5f );
	}

	void Split2Box()
	{
		// The first remaining box is separated with false and every later one with true, so two
		// remaining boxes get one of each.
		bool isRight = false;

		foreach( UGamebleBox box in GamebleBox_List )
		{
			if( box.gameObject == Clicked_Box )
			{
				continue;
			}
			else
			{
				box.DoSeperate( isRight );

				isRight = true;
			}
		}
	}

	// 박스 오픈
	public void OnOpnBox()
	{
		// Entries from index 1 onward fill the unpicked boxes, because index 0 is reserved for the
		// picked box. With items A, B and C, the picked box shows A and the other two get B and C
		// in random order.
		List<GameStageSummonItem> copy_list = new List<GameStageSummonItem>();

		for( int i = 1; i < SummonItem_List.Count; i++ )
		{
			copy_list.Add( SummonItem_List[i] );
		}

		// 상자 정보 세팅
		foreach( UGamebleBox box in GamebleBox_List )
		{
			// A box hidden by a re-summon is skipped, so after one re-summon the two remaining
			// boxes use the two remaining items.
			if( false == box.gameObject.activeSelf )
			{
				continue;
			}

			box.EnableCollider(false);

			if( box.gameObject == Clicked_Box )
			{
				Clicked_Box.GetComponent<UGamebleBox>().ShowItem( true, SummonItem_List[0] );				
			}
			else
			{
				int index = UnityEngine.Random.Range( 0, copy_list.Count );
				box.ShowItem( false, copy_list[index] );
				
				copy_list.RemoveAt(index);
				
			}
		}

		// 설명 숨기기
		NGUITools.SetActiveSelf( Ment_Obj, false );

				

		// A count of three means no re-summon has happened yet, so both buttons show and Confirm
		// goes back to its stored spot. After OnReSummonClick removes an entry the count is 2, so
		// only Confirm shows, moved to world x = 0.
		if( SummonItem_List.Count == 3 )
		{
			// 재소환 가능	
			NGUITools.SetActiveSelf( ReSummon_Btn, true );
			NGUITools.SetActiveSelf( Cofirm_Btn, true );

			Cofirm_Btn.transform.position = Cofirm_Btn_Position;
		}
		else
		{
			Vector3 btn_position = Cofirm_Btn.transform.position;
			btn_position.x = 0;
			Cofirm_Btn.transform.position = btn_position;

			// 재소환 불가
			NGUITools.SetActiveSelf( ReSummon_Btn, false );
			NGUITools.SetActiveSelf( Cofirm_Btn, true );
		}



		// 아이템 사용 로그

		REQ_StageSummonItem req = new REQ_StageSummonItem();
		req.StageID = GameClearManager.Instance.Stage.ID;
		NetSendManager.Instance.RequestStageSummonItem( req );				
	}


	/// <summary>
	/// bTouch keeps a second click from opening another box until a re-roll clears it. OnOpnBox
	/// runs one second later so OnClickBox can play first.
	/// </summary>
	public void OnBoxClick( GameObject clickedbox )
	{
		if( bTouch )
		{
			return;
		}


		foreach( UGamebleBox box in GamebleBox_List )
		{
			box.EnableCollider(false);
		}

		GameSoundManager.Instance.PlaySFX("UI_BoxOpen",false);

		Clicked_Box = clickedbox;
		bTouch = true;


		UGamebleBox gamebleBox = clickedbox.GetComponent<UGamebleBox>();
		if( null != gamebleBox )
		{
			gamebleBox.OnClickBox();
		}


		Invoke("OnOpnBox",1);
	}

	public void OnReSummonClick()
	{
		// With fewer than 5 crystals the purchase prompt opens and the opened boxes stay as they
		// are.
		if (Global.CurrentPlayerInfo.user.Crystal < 5)
		{
			GameClearManager.Instance.OnPurchaseDefault(false);
			return;
		}

		// gem이 5개 이상일 때만 리쇼환 버튼 클릭 가능
		bTouch = false;

		NGUITools.SetActiveSelf( Clicked_Box, false );
		NGUITools.SetActiveSelf( Ment_Obj, true );
		NGUITools.SetActiveSelf( ReSummon_Btn, false );
		NGUITools.SetActiveSelf( Cofirm_Btn, false );

		UILabel lb = Ment_Obj.GetComponentInChildren<UILabel>();
		if( null != lb )
		{
			lb.text = Global.GetUIText( Type_UIText.UI_TEXT_173 );
		}


		// Removing index 0 shifts the list, so the next pick reveals what was second. OnOpnBox
		// then sees one fewer item, which turns re-summon off.
		SummonItem_List.RemoveAt(0);



		InsertItems();
	}

	public void OnConfimClick()
	{
		foreach( UGamebleBox box in GamebleBox_List )
		{
			box.RemoveEffect();
		}


		// If SceneGame or its component is missing, the effects are already removed but nothing
		// else changes.
		GameObject go = GameObject.Find("SceneGame" );
		if( null == go )
		{
			return;
		}

		SceneGame sceneGame = go.GetComponent<SceneGame>();
		if( null == sceneGame )
		{
			return;
		}



        // While keys remain, another summon is requested for the same stage. Otherwise the scene
        // shows the mission result, or the special-stage result when a special stage manager
        // exists.
        if (Global.CurrentGameResult.GetKeyCount() > 0)
        {
            sceneGame.OffSummon();

            REQ_StageSummon req = new REQ_StageSummon();
            req.StageID = GameClearManager.Instance.Stage.ID;
            NetSendManager.Instance.RequestStageSummon(req);
        }
        else
        {
            sceneGame.OffSummon();

            if (null == GameStageManager.Instance.GetSpecialStageManager)
            {
                sceneGame.OnMissionResult(GameClearManager.Instance.IsClear, GameClearManager.Instance.ScoreAdd, GameClearManager.Instance.GoldAdd);
            }
            else
            {
                sceneGame.OnSpecialResult(GameClearManager.Instance.ScoreAdd, GameClearManager.Instance.GoldAdd);
            }
        }
	}
}
