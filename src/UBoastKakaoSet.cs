/*
 * Fills a boast panel with a nickname, a "Contents" line and a picture, from one of two entry
 * points: SetKakaoScoreData for a score result, or InitKakaoBoast for stage progress. Both entry
 * points write only to child labels named "NameLabel" and "Contents", pick a texture, and then
 * replay the child TweenPosition. If a friend's image is not ready yet, the panel shows the
 * texture it had at Awake. Update then polls the friend record every frame and swaps in the image
 * once it is ready. The bInitTex flag stops that polling.
 */
using UnityEngine;
using System.Collections.Generic;

public class UBoastKakaoSet : MonoBehaviour {

	/// <summary>
	/// Friend record whose image the per-frame poll watches; both entry points set it, and while it
	/// is null the poll does nothing.
	/// </summary>
	ClientFriendData kakaoFriendData = null;

	/// <summary>
	/// Becomes true once the final picture (the screenshot or the friend image) is on the texture;
	/// each entry point clears it before choosing a new picture.
	/// </summary>
	bool bInitTex = false;
	/// <summary>
	/// Texture the child UITexture held at Awake, put back whenever no friend image is ready.
	/// </summary>
	Texture cachingTex;

	/// <summary>
	/// Label name to case number, shared by every instance and built on first use; labels with any
	/// other name are left untouched.
	/// </summary>
	static Dictionary<string, int> s_setStringToInt;

	/// <summary>
	/// Runs from Awake, so the default texture is captured before either entry point replaces it.
	/// </summary>
	void InitData() {
		UITexture uiTex = gameObject.GetComponentInChildren<UITexture>();
		cachingTex = uiTex.mainTexture;
	}

	void UpdateData() {
		if( bInitTex ){
			return;
		}
		if( kakaoFriendData == null ){
			return;
		}

		// Polling continues each frame until checkImageDataType reports the image ready and a
		// child UITexture exists; then it swaps once.
		if( !bInitTex && kakaoFriendData.checkImageDataType() ){
			UITexture uiTex = gameObject.GetComponentInChildren<UITexture>();
			if (null != uiTex) {
				uiTex.mainTexture = kakaoFriendData.ImageData;
				bInitTex = true;
			}
		}
	}

	void Awake() {
		InitData();
	}

	void Update() {
		UpdateData();
	}

	/// <summary>
	/// data may be null; the nickname then falls back to the unknown-player text, and the
	/// "Contents" label is left as it is when is_player is false.
	/// </summary>
	public void SetKakaoScoreData(  ClientScoreData data, bool is_player) {
		string name = string.Empty;

		// 닉네임 얻기
		if( data != null ){
			// With data null the field is not reset, so a friend set by an earlier call still
			// supplies the non-player name and picture.
			kakaoFriendData = Global.CurrentPlayerInfo.clientfriendInfo.FindFriend( data.KakaoID );
		}

		if( is_player ){
			name = Global.CurrentPlayerInfo.GetKakaoNickName();
		}
		else {
			if( kakaoFriendData != null ){
				name = kakaoFriendData.NickName;
			}
			else {
				name = Global.GetUIText( Type_UIText.PLAYER_NAME_UNKNOWN );  // "UnKnown";
			}
		}

		UILabel[] comps = gameObject.GetComponentsInChildren<UILabel>();
		foreach( UILabel comp in comps ){
			string labelName = comp.name;
			if( labelName != null ){
				if( null == s_setStringToInt ){
					s_setStringToInt = new Dictionary<string, int>()
					{
						{ "NameLabel", 0},
						{ "Contents", 1},
					};
				}

				int nType = 0;
				if (s_setStringToInt.TryGetValue( labelName, out nType ) ) {
					switch( nType ){
					case 0:
						comp.text = name;
						break;
					case 1:
						if( is_player ){
							// The player's rank is looked up by nickname, while a friend's rank
							// below is looked up by KakaoID.
							int killPos = GamePlayerListManager.Instance.FindRank( Global.CurrentPlayerInfo.GetKakaoNickName() );
							comp.text = string.Format( Global.GetUIText(Type_UIText.INGAME_BOAST_TEXT_04), Global.CurrentGameResult.GetResultScore(), killPos);
						}
						else if( data != null ) {
							int killPos = GamePlayerListManager.Instance.FindRank( data.KakaoID );
							comp.text = string.Format( Global.GetUIText(Type_UIText.INGAME_BOAST_TEXT_05), data.RecordKillNum, killPos);
						}
						break;
					}
				}
			}
		}

		// Cleared here so that a picture shown earlier does not stop polling for the new friend.
		bInitTex = false;

		UITexture texComp = gameObject.GetComponentInChildren<UITexture>();
		if (null != texComp) {
			if( is_player ) {
				texComp.mainTexture = Global.CurrentGameResult.UserScreenShot;
				bInitTex = true;
			}
			else {
				// With no ready image, the default texture goes back and bInitTex stays false, so
				// Update swaps in the friend image once it loads.
				if( kakaoFriendData != null && kakaoFriendData.checkImageDataType() ){
					texComp.mainTexture = kakaoFriendData.ImageData;
					bInitTex = true;
				}
				else {
					texComp.mainTexture = cachingTex;
				}
			}
		}

		// Rewinds the tween to its start and runs it again, so the motion repeats each time the
		// panel is filled.
		TweenPosition tween = gameObject.GetComponentInChildren<TweenPosition> ();
		if (null != tween) {
			tween.ResetToBeginning ();
			tween.Toggle ();
		}
	}

	/// <summary>
	/// A null friend hides the whole object and leaves the previous state untouched.
	/// </summary>
	public void InitKakaoBoast( ClientFriendData data, bool is_player) {
		if( data == null ){
			NGUITools.SetActive( gameObject, false);
			return;
		}
		kakaoFriendData = data;

		UILabel[] comps = gameObject.GetComponentsInChildren<UILabel>();

		// Stage name chain: stage ID to stage attribute, then its table name to a spawn script
		// name; if either lookup misses, the name stays empty, and a missing stage clears
		// "Contents".
		DBC_Attribute_Stage stageAttribute =  DBC_Attribute_Stage.GetById( kakaoFriendData.nCurrentStageID );
		string stageName = string.Empty;
		if (null != stageAttribute) {
			DBC_Type_SpawnScript spawn = DBC_Type_SpawnScript.GetById( stageAttribute.StageTableName );
			if( null != spawn) {
				stageName =spawn.Name;
			}
		}

		foreach( UILabel comp in comps ){
			string labelName = comp.name;
			if( labelName != null ){
				if( null == s_setStringToInt ){
					s_setStringToInt = new Dictionary<string, int>()
					{
						{ "NameLabel", 0},
						{ "Contents", 1},
					};
				}

				int nType = 0;
				if (s_setStringToInt.TryGetValue( labelName, out nType ) ) {
					switch( nType ){
					case 0:
						comp.text = kakaoFriendData.NickName;
						break;
					case 1:
						if( is_player ){
							if( null != stageAttribute ){
								comp.text = string.Format( Global.GetUIText(Type_UIText.INGAME_BOAST_TEXT_02), stageName, stageAttribute.Map_Level);  //클리어
							}
							else {
								comp.text = string.Empty;
							}
						}
						else {
							if( null != stageAttribute ){
								// A friend shows the level after Map_Level, while the player shows
								// Map_Level itself; for example, Map_Level 4 shows 4 for the
								// player and 5 for a friend.
								comp.text = string.Format( Global.GetUIText(Type_UIText.INGAME_BOAST_TEXT_03), stageName, stageAttribute.Map_Level + 1); //도전중
							}
							else {
								comp.text = string.Empty;
							}
						}
						break;
					}
				}
			}
		}

		bInitTex = false;

		UITexture texComp = gameObject.GetComponentInChildren<UITexture>();
		if (null != texComp) {
			if( is_player ) {
				texComp.mainTexture = Global.CurrentGameResult.UserScreenShot;
				bInitTex = true;
			}
			else {
				if(kakaoFriendData.checkImageDataType() ){
					texComp.mainTexture = kakaoFriendData.ImageData;
					bInitTex = true;
				}
				else {
					texComp.mainTexture = cachingTex;
				}
			}
		}

		TweenPosition tween = gameObject.GetComponentInChildren<TweenPosition> ();
		if (null != tween) {
			tween.ResetToBeginning ();
			tween.Toggle ();
		}
	}
}
