/*
 * Call-friend button that starts hidden and, on click, spawns an AI teammate. The caller stores
 * the friend's character ID, level and name in the properties. OnClick checks the player's state,
 * disables the button, records the call in the game result, and builds an AI player from those
 * values. The AI's playing time comes from store item 1's Contime plus an artifact bonus.
 */
using UnityEngine;

public class UCallFriend : MonoBehaviour {
	public UISprite BackSprite;

	private int friend_char_id;

	public int CharID {
		get{ return friend_char_id; }
		set{ friend_char_id = value;}
	}

	private int friend_char_lv;

	public int CharLv {
		get{ return friend_char_lv; }
		set{ friend_char_lv = value;}
	}

	private string firend_char_icon;

	public string FriendCharIcon{
		get{ return firend_char_icon; }
		set{  firend_char_icon = value; }
	}

	private string friend_char_name;

	public string FriendCharName{
		get{ return friend_char_name; }
		set{  friend_char_name = value; }
	}


	void Awake() {
		SetEnable (false);
	}

	/// <summary>
	/// With no BackSprite nothing changes; otherwise the button, collider and sprite switch
	/// together, so a hidden button cannot take clicks.
	/// </summary>
	public void SetEnable( bool is_enable ) {
		if(BackSprite != null) {
			BackSprite.gameObject.SetActive(is_enable);

			UIButton button = GetComponent<UIButton>() ;
			if (null != button) {
				button.enabled = is_enable;
			}

			if (null != collider) {
				collider.enabled = is_enable;
			}

			BackSprite.enabled = is_enable;
		}
	}

	public void OnClick() {

		PlayerActor player = Global.GetPlayerActor ();

		if (null != player) {
			// While the player is in any of these states the click is ignored and the button stays
			// enabled, so it can be pressed again.
			if( player.Charactor.Class == (int)Type_Class.Tanker &&  player.IsLastHitStun() ){
				// 마지막 히트 굳었을 때 안나오게 한다.
				return;
			}

			if( player.IsLandInterval || player.IsWpnSwitchInterval || player.IsLogInterval){
				return;
			}
		}

		// 버튼 비활성.
		SetEnable (false);

		GameObject player_ai = null;
		if (player_ai == null) {
			string prefab_path = "Prefabs/Player/AI_Player";
			player_ai = Global.InstantiatePrefab( prefab_path );
		}

		// The friend name is recorded even when the prefab fails to load.
		Global.CurrentGameResult.SetCallFriend (FriendCharName);

		if (null == player_ai) {
			return;
		}

		PlayerAI player_ai_script = player_ai.GetComponent <PlayerAI>();

		// These values must be set before Init; Weapon comes from the character row, so CharID
		// must match one.
		player_ai_script.FriendName = FriendCharName;
		player_ai_script._DataInfo = DBC_Attribute_Char.GetById( CharID );
		player_ai_script.Weapon = player_ai_script._DataInfo.BasicWeapon;
		player_ai_script.char_lv = CharLv;
		player_ai_script.Init( );


		DBC_Attribute_StoreItem sotreitem_Attribute = DBC_Attribute_StoreItem.GetById(1);
		if( null != sotreitem_Attribute){
			float f = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.FriendTime, sotreitem_Attribute.Contime);
			// The sum is divided by 1000. For example, Contime 20000 plus a bonus of 5000 gives
			// 25; without store item 1, the fixed 3.0 is used.
			player_ai_script.PlayingTime = (sotreitem_Attribute.Contime + f)/1000;
		}
		else {
			player_ai_script.PlayingTime = 3.0f;
		}

	}

	// The chosen friend's hero, as the friend selection hands it over.
	public Texture2D CallFriend_texture;

	/// <summary>Shows the call button once a friend's hero is chosen.</summary>
	public void Init( bool is_enable ) {
		SetEnable( is_enable );
	}

	/// <summary>Opens the friend select, which arms and shows the call button once it shows a friend's hero; or hides the button.</summary>
	public void OnKakaoDlg( bool is_open ) {
		if( is_open )
			Global.FindGameScene().FriendSelectPanel.GetComponent<UFriendSelect>().Init();
		else
			SetEnable( false );
	}
}
