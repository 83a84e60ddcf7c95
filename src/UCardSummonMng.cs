/*
 * Runs a card-summon pick. Init deals items face up at random. Timed Invoke calls then turn the
 * cards back after 2 s and shake them 1 s later, and OnShakeEnd makes the cards clickable.
 * Summon_Count, the shared counter, decides which table entry each clicked card reveals and
 * whether a re-summon is offered. Confirm either requests another summon, when keys remain, or
 * opens the mission or special result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Protocol;

public class UCardSummonMng : MonoBehaviour {
	public List<USummonCard> Cards;

	/// <summary>
	/// Items in the order received; picked cards reveal entries in this order, whatever was dealt
	/// to them face up.
	/// </summary>
	List<GameStageSummonItem> SummonItemsTable;
	public GameObject ReSummon_Btn;
	public GameObject Cofirm_Btn;

	/// <summary>
	/// Index into SummonItemsTable for the next reveal; Init resets it to 0.
	/// </summary>
	int Summon_Count = 0;
	Vector3 Cofirm_Original_Position;

	/// <summary>
	/// 초기화
	/// </summary>
	void InitData(){
		foreach( USummonCard card in Cards ){
			card.card_mng = this;
		}

		// Saved so OnSummonEnd can restore the confirm button after centering it.
		Cofirm_Original_Position = Cofirm_Btn.transform.position;
	}

	/// <summary>
	/// 카드 아이템 생성.
	/// </summary>
	/// <param name="items">Items.</param>
	public void Init( List<GameStageSummonItem> items ){
		SummonItemsTable = new List<GameStageSummonItem>(items);
		// Working copy: each card takes a random remaining entry, which is then removed, so no
		// entry is dealt twice; there must be at least as many items as cards.
		List<GameStageSummonItem> Items = new List<GameStageSummonItem>(SummonItemsTable);
		foreach( USummonCard card in Cards ){
			if(null != card.collider ){
				card.collider.enabled = false;
			}

			card._Init();
			int Random_Value = UnityEngine.Random.Range( 0, Items.Count );
			GameStageSummonItem item = Items[Random_Value];

			if( item.WeaponID != 0 ){
				card._Init_Weapon(item.WeaponID );
			} else if( item.Gold != 0 ){
				card._Init_Gold(item.Gold);
			}

			Items.RemoveAt( Random_Value );
		}
		Summon_Count = 0;

		NGUITools.SetActive( ReSummon_Btn, false);
		NGUITools.SetActive( Cofirm_Btn, false);

		// Sequence by name: OnTurnBack after 2 s, OnTurnEnd 1 s later, then OnShake.
		Invoke ("OnTurnBack", 2.0f);

	}

	void Update () {
	}

	/// <summary>
	/// 선택 카드 뒤집는다.
	/// </summary>
	/// <param name="summon_card_obj">Summon_card_obj.</param>
	public void OnSummon( GameObject summon_card_obj ){
		foreach( USummonCard card in Cards ){
			if( card.gameObject == summon_card_obj ){
				// The clicked card is re-dressed with the entry at Summon_Count, so the first pick
				// shows entry 0 and a later pick shows the entry the count has reached.
				if( SummonItemsTable[Summon_Count].WeaponID != 0 ){
					card._Init_Weapon(SummonItemsTable[Summon_Count].WeaponID );
				} else if( SummonItemsTable[Summon_Count].Gold != 0 ){
					card._Init_Gold(SummonItemsTable[Summon_Count].Gold);
				}
				card._Summon();
			}

			if(null != card.collider ){
				card.collider.enabled = false;
			}

			// 선택 카드 결정.
			if( card.returning ){
				Summon_Count++;
			}
		}

		REQ_StageSummonItem req = new REQ_StageSummonItem();
		req.StageID = GameClearManager.Instance.Stage.ID;
		NetSendManager.Instance.RequestStageSummonItem( req );
	}

	/// <summary>
	/// 모든 카드가 선택되어짐. 첫 선택 후 크리스탈이 5개 이상이면 Recall 을 활성화 시킨다.
	/// </summary>
	public void OnSummonEnd(){
		// Re-summon is offered only when the count is exactly 1 and the player has at least 5
		// crystals; otherwise the confirm button alone is moved to x 0.
		if (Summon_Count == 1 && Global.CurrentPlayerInfo.user.Crystal >= 5 ) {

			NGUITools.SetActive (ReSummon_Btn, true);
			NGUITools.SetActive (Cofirm_Btn, true);
			Cofirm_Btn.transform.position = Cofirm_Original_Position;

		} else {
			Vector3 pos = Cofirm_Btn.transform.position;
			pos.x = 0.0f;
			Cofirm_Btn.transform.position = pos ;
			NGUITools.SetActive( ReSummon_Btn, false);
			NGUITools.SetActive( Cofirm_Btn, true);
		}


	}

	/// <summary>
	/// 카드 Turn Back 단계.
	/// </summary>
	public void OnTurnBack(){
		foreach( USummonCard card in Cards ){
			card._TurnBack();
		}

		Invoke ("OnTurnEnd", 1.0f);

	}

	/// <summary>
	/// Turn Back end
	/// </summary>
	public void OnTurnEnd(){
		// 카드 섞는다. Shake
		OnShake ();
	}

	/// <summary>
	/// 카드 섞는다. Shake
	/// </summary>
	public void OnShake(){
		foreach( USummonCard card in Cards ){
			card._Shake ();
		}
	}

	public void OnShakeEnd(){
		// 선택 카드 선택 시작.
		foreach (USummonCard card in Cards) {
			if( null != card.collider ){
				card.collider.enabled = true;
			}
		}
	}

	public void OnReSummonClick(){
		// 재 확인 시작.
		// 이 카드는 선택 불가.
		foreach (USummonCard card in Cards) {
			// Only cards not yet returning become clickable again, so a revealed card cannot be
			// picked twice.
			if( card.returning == false ){
				card.collider.enabled = true;
			}
		}
		NGUITools.SetActive( ReSummon_Btn, false);
		NGUITools.SetActive( Cofirm_Btn, false);
	}

	public void OnConfimClick(){
		GameObject scene_game = GameObject.Find( "SceneGame");
		if( null == scene_game){
			return;
		}

		SceneGame scene_script = scene_game.GetComponent<SceneGame>();
		if( null == scene_script){
			return;
		}

		// With keys left, another summon is requested; otherwise the result opens, as a special
		// result when a special stage manager exists.
		if (Global.CurrentGameResult.GetKeyCount () > 0) {
			scene_script.OffSummon();
			
			REQ_StageSummon req = new REQ_StageSummon();
			req.StageID = GameClearManager.Instance.Stage.ID;
			NetSendManager.Instance.RequestStageSummon( req );
		} else {
			scene_script.OffSummon();
			if (GameStageManager.Instance.GetSpecialStageManager == null) {
				scene_script.OnMissionResult(  
				                             GameClearManager.Instance.IsClear,
				                             GameClearManager.Instance.ScoreAdd,
				                             GameClearManager.Instance.GoldAdd);
			} else {
				scene_script.OnSpecialResult(
											 GameClearManager.Instance.ScoreAdd,
											 GameClearManager.Instance.GoldAdd);
			}
		}


	}

	// Use this for initialization
	void Start () {
		InitData ();
	}
	

	/// <summary>A revealed card brings up the confirm button.</summary>
	public void EchantingBtnEnable(){
		NGUITools.SetActive( Cofirm_Btn, true );
	}
}
