/*
 * Shows the player's HUD for a stage with NGUI: it fills the "Gold" and "Score" labels from the
 * current game result, sets the portrait sprites, and sizes and fills the HP gauge. Each public
 * method only forwards to a private underscore method, and Start and Update do nothing, so nothing
 * refreshes unless another script calls these methods. InitGauge stores the bar's first width in
 * gaugeBaseScaleX and rescales from it. UpdateGauge sets the fill and then picks the "Portrait"
 * child's damage step from the same rate.
 */
using UnityEngine;
using System.Collections.Generic;

public class UCharacterPoint : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares it; it is built lazily on the first named label and maps a
	/// label name to the switch case that fills it.
	/// </summary>
	static Dictionary<string, int> s_setStringToInt;

	// 초상화 보여주기
	public GameObject[ ] Portrait_List = new GameObject[3];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		   
	}

	void _UpdatePoint() {
		UILabel[] comps = gameObject.GetComponentsInChildren<UILabel>();

		foreach( UILabel comp in comps ){
			string labelName = comp.name;
			if( labelName != null ){
				if( null == s_setStringToInt ){
					s_setStringToInt = new Dictionary<string, int>()
					{
						{ "Gold", 0},
						{ "Score", 1},
					};
				}

				int nType = 0;
				// Labels whose names are not keys are left untouched, as are labels without a
				// UTextDirect component.
				if (s_setStringToInt.TryGetValue( labelName, out nType ) ) {
					switch( nType ){
					case 0:
						UTextDirect gold_score = comp.gameObject.GetComponent<UTextDirect>();
						if( null != gold_score ){
							gold_score.SetTextDirect( Global.CurrentGameResult.GetCurrentGold() );
						}
						break;
					case 1:
						UTextDirect score = comp.gameObject.GetComponent<UTextDirect>();
						if( null != score ){
							score.SetTextDirect( Global.CurrentGameResult.GetCurrentScore() );
						}
						break;
					}
				}
			}
		}
	}

	void _InitPortrait() {
		PlayerActor player = Global.GetPlayerActor ();

		if (null == player) {
			return;
		}

		// 일단 다 끄고...
		for (int i = 0; i < 3; ++i) {
			NGUITools.SetActive( Portrait_List[i], false);
		}

		// A null special stage manager means a normal stage, where only slot 0 shows the player's
		// own icon.
		if (null == GameStageManager.Instance.GetSpecialStageManager) {  // 스페셜 미션이 아니면...

			// 화면에는 본인의 초상화만 출력한다.
			NGUITools.SetActive( Portrait_List[0], true);
			NGUITools.SetActive( Portrait_List[1], false);
			NGUITools.SetActive( Portrait_List[2], false);

			UISprite uiElement = Portrait_List [0].GetComponent<UISprite> ();
			if (null == uiElement) {
				return;
			}
			// The suffix "1" is the healthy step, the same one _SetPortrait picks for a rate above
			// 0.5.
			uiElement.spriteName = player.Charactor.Icon + "1";

			return;
		}

		//-------------------------
		// 특수 미션이 걸려있다면

		int Max_Portrait_Count = Mathf.Min (3, Global.CurrentPlayerInfo.character.CharDataList.Count);
		// All three slots are turned on and their sprites cleared before filling, so sprites from
		// an earlier call do not stay on screen.
		for (int i = 0; i < 3; ++i) {
			NGUITools.SetActive( Portrait_List[i], true);
			UISprite uiElement = Portrait_List [i].GetComponent< UISprite>();
			if( null != uiElement){
				uiElement.spriteName = string.Empty;
			}
		}

		UISprite mainUiSprite = Portrait_List [0].GetComponent < UISprite> ();
		if (null == mainUiSprite) {
			return;
		}
		mainUiSprite.spriteName = player.Charactor.Icon + "1";

		List< Type_Class> setClass = new List< Type_Class>();
		setClass.Clear ();

		// Only the first GetUselassCount() - 1 entries of GetUseClass() are drawn, with the "4"
		// sprite suffix.
		int nSpawnCount = GameStageManager.Instance.GetSpecialStageManager.GetUselassCount()-1;
		for (int i = 0; i < nSpawnCount; ++i) {
			List<Type_Class> ClassList = GameStageManager.Instance.GetSpecialStageManager.GetUseClass();
			DBC_Type_Class TypeClass = DBC_Type_Class.GetById( (int)ClassList[i]);
			// The class is recorded before drawing so the owned-character pass below skips it.
			setClass.Add( ClassList[i] );
			// 스폰되는 캐릭터 정보 출력
			// i = 0 번째 캐릭터는 2,3번째 캐릭터에 
			// i = 1 번째 캐릭터는  2번째 캐릭터에 출력..( 최대 3캐릭터를 가지고 가기 때문)
			int nSlot = 0;
			// With three or more owned characters, entry 0 goes to slot 2 and later entries go to
			// slot 1. With exactly two, every entry goes to slot 1.
			if( Max_Portrait_Count == 2 ) {
				nSlot = 1;
			}
			else if( Max_Portrait_Count >= 3 ){
				if( i == 0 ) {
					nSlot = 2;
				}
				else {
					nSlot = 1;
				}
			}

			if( null != TypeClass ){
				UISprite uiSprite1 = Portrait_List[nSlot].GetComponent<UISprite>();
				if( null != uiSprite1){				
					uiSprite1.spriteName =  TypeClass.Name_Ref + "4";
				}
			}
		}

		// 자기 캐릭터 
		int nSummonCharCount = Max_Portrait_Count - (nSpawnCount + 1);
		// Any slots left over are filled from the player's own characters. For example, 3 owned
		// characters and a use-class count of 2 give nSpawnCount 1 and one pass filling slot 1.
		// Each pass takes the first character whose class is neither the player's nor already in
		// setClass, then breaks.
		for (int i = 0; i < nSummonCharCount; ++i) {
			foreach( KeyValuePair<int, Protocol.CharacterData> pair in Global.CurrentPlayerInfo.character.CharDataList ){
				ClientCharacterData clientCharData = Global.CurrentPlayerInfo.GetClientCharacterDataID(pair.Key);

				if (null == clientCharData || clientCharData.CharacterData.Class == player.Charactor.Class) {
					continue;
				}

				Type_Class charClass = (Type_Class)clientCharData.CharacterData.Class;
				if (setClass.Contains(charClass)) {
					continue;
				}



				if( null != clientCharData ){
					UISprite uiSprite2 = Portrait_List[i+1].GetComponent<UISprite>();
					if( null != uiSprite2){				
						uiSprite2.spriteName =  clientCharData.CharacterData.Icon + "1";
					}
					setClass.Add((Type_Class)clientCharData.CharacterData.Class);
					break;
				}
			}
		}
	}

	void _SetPortrait( float rate ) {
		PlayerActor player = Global.GetPlayerActor ();

		if (null == player) {
			return;
		}

		GameObject portrait_object = Global.GetChildObject (gameObject, "Portrait");

		if (null == portrait_object) {
			return;
		}

		UISprite ui_sprite = portrait_object.GetComponent<UISprite>();

		if (null == ui_sprite) {
			return;
		}

		int nStep = 1;
		string iconName = player.Charactor.Icon;
		// The rate picks the icon suffix. For example, 0.6 gives step 1, 0.3 gives 2, 0.1 gives 3,
		// and 0 or below gives 4.
		if (rate > 0.5f) {
			nStep = 1;
		} else if (rate <= 0.5f && rate > 0.2f) {
			nStep = 2;
		} else if (rate <= 0.2f && rate > 0.0f) {
			nStep = 3;
		} else {
			nStep = 4;
		}

		iconName += nStep.ToString ();

		// 변환이 되어야 한다면 바꾼다.
		if (!ui_sprite.spriteName.Equals (iconName)) {
			// The sprite is written only when the name differs, so repeated calls with the same
			// step leave the sprite as it is.
			ui_sprite.spriteName = iconName;
		}
	}

	void _UpdateGauge(float rate) {
		GameObject player_hp = Global.GetChildObject( gameObject, "HP" );
		
		if (null == player_hp) {
			return;		
		}

		UGaugeDirect gauge_direct = player_hp.GetComponent<UGaugeDirect>();

		if (null == gauge_direct) {
			return;
		}

		gauge_direct.SetGauge(rate);

		// The portrait is updated only after the gauge; if the "HP" child or its UGaugeDirect is
		// missing, the portrait is not touched.
		_SetPortrait (rate);
	}

	// The HP bar's width before the max-HP bonus.
	float gaugeBaseScaleX = 0;

	// 생명력 게이지 초기화.
	void _InitGauge(bool bAdd){
		GameObject uiGaugeObj = Global.GetChildObject( gameObject, "HP" );
		
		if (null == uiGaugeObj) {
			return;		
		}

		// Widens the bar with max HP, capped at double: 2700 HP gives 1.5. The bar's first width is
		// kept, so a later call sets the width again instead of compounding it.
		float rateBonus = Mathf.Min(2.0f, Global.CurrentPlayerAttribute.MaxCharHP/ 1800.0f);
		Vector3 scale = uiGaugeObj.transform.localScale;
		if (0 == gaugeBaseScaleX)
			gaugeBaseScaleX = scale.x;
		scale.x = gaugeBaseScaleX * rateBonus;
		uiGaugeObj.transform.localScale = scale;

		UISlider uiGauge = uiGaugeObj.GetComponent<UISlider>();

		if (null == uiGauge) {
			return;
		}

		// 생명력이 증가 했을 때 실행
		if (bAdd) {
			// When bAdd is true, the bar's foreground sprite is swapped, so a raised max HP also
			// changes the bar's look.
			UISprite sprite = uiGauge.foregroundWidget.gameObject.GetComponent< UISprite>();
			if( null != sprite ){
				sprite.spriteName = "Gauge_Life_Energy_n04";
			}
		}

		// The resized gauge is hidden during special stages.
		if ( null != GameStageManager.Instance.GetSpecialStageManager) {
			NGUITools.SetActive( uiGaugeObj, false );
		}
	}

	public void UpdatePoint() {
		_UpdatePoint();
	}

	public void InitPortrait(){
		_InitPortrait ();
	}

	void SetPortrait(float rate) {
		_SetPortrait (rate);
	}

	/// <summary>
	/// Updates the gauge.
	/// </summary>
	/// <param name="rate">Should be between 0 and 1 inclusive.</param>
	public void UpdateGauge(float rate) {
		_UpdateGauge ( rate );
	}

	public void InitGauge(bool bAdd) {
		_InitGauge (bAdd);
	}
}
