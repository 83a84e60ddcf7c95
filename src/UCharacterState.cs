/*
 * Drives a lobby panel that previews the player's current character and pet as pooled 3D actors,
 * with name, level and upgrade progress, and offers buttons to cycle, upgrade or buy them. Awake
 * calls Init, which loads the preview pool, caches child widgets by their object names, hides the
 * event widgets and applies the new-item, tutorial and artifact state; only then does OnEnable
 * fill the panel from the current player data, and it does so again on each activation. Cycling
 * only sends a select request to the server, so the panel changes only when UpdateCharacterInfo or
 * UpdatePetInfo is called again. Two repeating timers pick random idle animations for whichever
 * actors are spawned.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames; 


public class UCharacterState : MonoBehaviour
{
public GameObject Tutorial_Char;
public GameObject Tutorial_Weapon;

public GameObject Sprite_NewCharacterMark;
public GameObject Sprite_NewWeaponMark;
public GameObject Sprite_NewSymbolMark;

public GameObject CharNextButtonObject;
public GameObject PetNextButtonObject;
public GameObject PetBuyButtonObject;

//.. 공통 모드
public GameObject DayEvnetObject;
public GameObject ClearSpriteObejct;
//..추석 대표미션 스카이 패스 모드
public GameObject ThanksgivingDayClearSpriteObject;

public GameObject CharProgressForeground;
public GameObject PetProgressForeground;

public GameObject ThanksgivingDayEvent;
/// <summary>
/// SetArtifactInfo reads entries 0, 1 and 2 by index, so this list is expected to hold three slots.
/// </summary>
public List<UArtifactSlotItem> ArtifactSlotList = new List<UArtifactSlotItem>();

private UILabel CharName_Label;
private UILabel PetName_Label;

/// <summary>
/// Set only by UpdateCharacterInfo with non-null data; OnCharLevelUp and UpdateGrade read it later,
/// so it stays null until a character is shown.
/// </summary>
private ClientCharacterData clientCharacterData;
private ClientPetData clientPetData;

/// <summary>
/// The one spawned character preview; UpdateCharacterInfo despawns it before spawning the next, so
/// at most one is out of the pool at a time.
/// </summary>
private Transform CharActorTransform;
private Transform PetActorTransform;

private PlayerActor playerActor;
private PetActor petActor;

/// <summary>
/// Loaded once in Init from a prefab resource; if loading fails it stays null and no previews are
/// spawned, though labels and sliders are still updated.
/// </summary>
SpawnPool CacheActorRootPool;

//Character Buttons..
private UIButton CharButton;
private UIButton NextCharButton;
private UIButton PetButton;
private UIButton NextPetButton;
private UIButton SymbolButton;
private UIButton WeaponButton;
private UIButton PetBuyButton;
private UIButton CharLevelUpButton;
private UIButton PetLevelUpButton;

private UISlider CharUpgradeSilder;
private UISlider PetUpgradeSilder;

private UILabel CharDailyEvnetTitleLabel;
private UILabel CharDailyEvnetSubTitleLabel;

/// <summary>
/// Cached from this object in Init; OnTween and IsOpend both return early when it is absent.
/// </summary>
private TweenPosition mTweenPosition = null;

void Awake()
{
	// Init must run before OnEnable, because the Update methods write to labels and sliders that
	// Init finds; Unity calls Awake before the first OnEnable.
	Init ();
	
	//플레이어 관련 코루틴을 등록 ..

	InvokeRepeating("PetAnimRandom", 10.0f, 10.0f);
	// The player timer fires every second and the pet timer every ten seconds, both starting ten
	// seconds after Awake.
	InvokeRepeating("PlayerAnimRandom", 10.0f, 1.0f);
	
}

// Use this for initialization
void Start () {

}

// Update is called once per frame
void Update () {
	
}

void PlayerAnimRandom()
{
	if(playerActor != null)
	{
		// The integer overload excludes the upper bound, so values run 0 to 3: STAND is chosen
		// three times in four, and STAND_IDLE only when the value is 0.
		int RandomValue = Random.Range(0, 4);
		if(0 < RandomValue)
		{
			//대기
			playerActor.SetAni(PlayerActor.State.STAND);
		}else{
			playerActor.SetAni(PlayerActor.State.STAND_IDLE);
		}
	}
}

void PetAnimRandom()
{
	if(petActor != null)
	{
		// Values are 0 or 1, so STAND and DANCE are equally likely.
		int RandomValue = Random.Range(0, 2);
		if(0 < RandomValue){
			petActor.SetAnimationIndex(PetActor.Pet_State.STAND);
		}else{
			petActor.SetAnimationIndex(PetActor.Pet_State.DANCE);
		}
	}
}


public void OnCharacterNext()
{
	//캐릭터 소유 리스트...
	List<int> MyCharID = new List<int>();

	// Only entries with server packet data count as owned, and they keep their list order, which
	// sets the cycling order.
	for(int i = 0; i < Global.CurrentPlayerInfo.clientCharactorList.Count; i++)
	{
		if(Global.CurrentPlayerInfo.clientCharactorList[i].PacketCharacterData != null)
		{
			MyCharID.Add( Global.CurrentPlayerInfo.clientCharactorList[i].CharacterData.ID );
		}
	}
	// With fewer than two owned characters there is nothing to cycle to.
	if( MyCharID.Count <= 1 )
		return;

	ClientCharacterData MyClientCharData = Global.CurrentPlayerInfo.GetCurrentCharacter();
	if( MyClientCharData != null )
	{
		int CurrentCharID = Global.CurrentPlayerInfo.GetCurrentCharacter().CharacterData.ID;//내 케릭터 

		//차례대로 다음 캐릭터 선정..
		int NextCharID = 0;

		// Picks the ID after the current one and wraps at the end: with owned IDs [3, 7, 9] and
		// current 9, index 2 is the last, so the next is 3.
		for(int i = 0; i < MyCharID.Count; i++){
			if( CurrentCharID == MyCharID[i])
			{
				if( i < (MyCharID.Count - 1) )
				{
					NextCharID = MyCharID[i + 1];
				}else{
					NextCharID = MyCharID[0];
				}
			}			
		}

		// NextCharID stays 0 when the current character is not among the owned IDs, and then no
		// request is sent.
		if(NextCharID != 0)
			GameNetSendWrapperManager.Instance.SendSelectCharacter(NextCharID);

	}
}

public void OnPetNext()
{
	//캐릭터 소유 리스트...
	List<int> MyPetID = new List<int>();

	for(int i = 0; i < Global.CurrentPlayerInfo.clientPetList.Count; i++)
	{
		if(Global.CurrentPlayerInfo.clientPetList[i].PacketPetData != null)
		{
			MyPetID.Add( Global.CurrentPlayerInfo.clientPetList[i].Data.ID );
		}
	}
	
	// Same rules as OnCharacterNext: at least two owned pets are needed, and the choice wraps from
	// the last to the first.
	if( MyPetID.Count <= 1 )
		return;
	
	ClientPetData MyClientPetData = Global.CurrentPlayerInfo.GetCurrentPet();

	if( MyClientPetData != null )
	{
		int CurrentPetID = Global.CurrentPlayerInfo.GetCurrentPet().Data.ID;//내 케릭터 
		//차례대로 다음 캐릭터 선정..
		int NextPetID = 0;
		
		for(int i = 0; i < MyPetID.Count; i++){
			if( CurrentPetID == MyPetID[i])
			{
				if( i < (MyPetID.Count - 1) )
				{
					NextPetID = MyPetID[i + 1];
				}else{
					NextPetID = MyPetID[0];
				}
				break;
			}			
		}
		
		// Only the select request is sent; the preview is not redrawn here.
		if(NextPetID != 0)
			GameNetSendWrapperManager.Instance.SendSelectPet(NextPetID);
	}
}

/// <summary>
/// Rebuilds the previews and labels from the player's current selections each time the panel
/// becomes active.
/// </summary>
void OnEnable()
{
	ClientPetData PData = Global.CurrentPlayerInfo.GetCurrentPet();
	ClientCharacterData CData = Global.CurrentPlayerInfo.GetCurrentCharacter();

	UpdatePetInfo( PData );
	UpdateCharacterInfo( CData );
	
	UpdateDailyEvnet();
}

void Init()
{
	// The pool is kept once found, so a second Init does not load the prefab again.
	if(CacheActorRootPool == null) {
		string poolPath = "Pool/PreviewActorPool";
		GameObject poolRoot = Global.LoadPrefab(poolPath);//PreviewActorPool.prefab
		if(null != poolRoot) {
			CacheActorRootPool = poolRoot.GetComponent<SpawnPool>();
		}
	}
	
	// Passing true includes inactive children, so widgets under hidden objects are still found;
	// they are matched by object name, and if two share a name the later one is kept.
	UILabel[] ButtonLabels = GetComponentsInChildren<UILabel>(true);
	
	for(int i = 0; i < ButtonLabels.Length; i++)
	{
		string name = ButtonLabels[i].name;
		switch(name){
		case "PetNextLabel":
		{
				ButtonLabels[i].text = Global.GetUIText( Type_UIText.LOBBY_12 );
		}break;
		case "CharacterNextLabel":
		{
				ButtonLabels[i].text = Global.GetUIText( Type_UIText.LOBBY_11 );
		}break;	
		case "PetBuyLabel":
		{
				ButtonLabels[i].text = Global.GetUIText( Type_UIText.UI_TEXT_74 );		
		}break;
    	case "ThanksgivingDayEventDescLabel":
		{
				ButtonLabels[i].text = Global.GetUIText( Type_UIText.UI_TEXT_260 );		
		}break; 	
		case "ThanksgivingDayButtonLabel":
		{
				ButtonLabels[i].text = Global.GetUIText( Type_UIText.UI_TEXT_261 );		
		}break; 	
		case "CharacterNameLabel":
		{
				// The name and event labels are only cached here; their text is written later by
				// the Update methods.
				CharName_Label = ButtonLabels[i];
		}break;
		case "PetNameLabel":
		{
				PetName_Label = ButtonLabels[i];

		}break;
		case "DayEventDescLabel": //< 일일 미션 rename.." >
		{
				CharDailyEvnetSubTitleLabel = ButtonLabels[i];
		}break;
		case "DayEventTitelLabel": //< 일일 미션 rename..>
		{
				CharDailyEvnetTitleLabel = ButtonLabels[i];
		}break;
		}
	}

	// Buttons are cached by name so that SetTutorialButtonCheck can enable or disable them; any
	// not found stay null and are skipped there.
	UIButton[] _UIButtons = GetComponentsInChildren<UIButton>(true);
	
	for(int i = 0; i < _UIButtons.Length; i++)
	{
		string name = _UIButtons[i].name;
		
		switch(name){
		case "CharacterButton":
		{
				CharButton = _UIButtons[i];
		}break;
		case "CharacterNextButton":
		{
				NextCharButton = _UIButtons[i];
		}break;
		case "PetButton":
		{
				PetButton = _UIButtons[i];
		}break;
		case "PetNextButton":
		{
				NextPetButton = _UIButtons[i];			
		}break;
		case "SymbolButton":
		{
				SymbolButton = _UIButtons[i];		
		}break;
		case "WeaponButton":
		{
				WeaponButton = _UIButtons[i];		
		}break;
		case "PetBuyButton":
		{
				PetBuyButton = _UIButtons[i];
		}break;	
		case "CharacterUpgradeButton":
		{
				CharLevelUpButton = _UIButtons[i];
		}break;	
		case "PetUpgradeButton":
		{
				PetLevelUpButton = _UIButtons[i];
		}break;	
		}
	}

	UISlider[] _UISliders = GetComponentsInChildren<UISlider>(true);

	for(int i = 0; i < _UISliders.Length; i ++)
	{
		string name = _UISliders[i].name;

		switch(name){
		case "CharacterExp":
		{
				CharUpgradeSilder = _UISliders[i];
		}break;
		case "PetExp":
		{
				PetUpgradeSilder = _UISliders[i];
		}break;
		}
	}

	mTweenPosition = GetComponent<TweenPosition>();

	// The event widgets start hidden; UpdateDailyEvnet decides later which of them to show.
	NGUITools.SetActive(DayEvnetObject, false);
	NGUITools.SetActive(ThanksgivingDayEvent, false);
	NGUITools.SetActive(ThanksgivingDayClearSpriteObject, false);

	StoreNewCheck();
	SetTutorialButtonCheck();
	SetArtifactInfo();
}

public void SetArtifactInfo()
{
	// Each slot is checked for null, but the list itself must already hold at least three entries.
	if( ArtifactSlotList[0] != null )
		ArtifactSlotList[0].SetInfo();
	if( ArtifactSlotList[1] != null )
		ArtifactSlotList[1].SetInfo();
	if( ArtifactSlotList[2] != null )
		ArtifactSlotList[2].SetInfo();
}

//일일미션... 이벤트
public void UpdateDailyEvnet()
{
	//일일 미셥
    if(Global.DailyEventType != 0 && !Global.NetWorkIsDoneDailyEvent)
    	{
    	   //활성화
    	   NGUITools.SetActive(ClearSpriteObejct, false);

			// Event not yet done: the title and subtitle are shown without the clear mark, and the
			// whole block stays hidden if the event ID has no message data.
			DBC_Message_Event EventData = DBC_Message_Event.GetById( (int)Global.DailyEventType ); //소개 스크립트의 검색

			if(EventData != null)
			{
				//데이터가 있음..
				NGUITools.SetActive(DayEvnetObject, true);
				
				Global.SetLabelText(CharDailyEvnetSubTitleLabel, EventData.LobbySubScript_Eng);
				Global.SetLabelText(CharDailyEvnetTitleLabel, EventData.LobbyTitleScript_Eng);
			}else{
				//데이터가 없음..
				NGUITools.SetActive(DayEvnetObject, false);
			}
    	}
    else if(Global.DailyEventType != 0 && Global.NetWorkIsDoneDailyEvent)
    	{
    	   //비활성화..
    	   DBC_Message_Event EventData = DBC_Message_Event.GetById( (int)Global.DailyEventType ); //소개 스크립트의 검색
    	   
			// Event done: the same texts are shown with the clear mark, and both are hidden if the
			// event has no message data.
			if(EventData != null)
			{
				//데이터가 있음..
				NGUITools.SetActive(ClearSpriteObejct, true);
				NGUITools.SetActive(DayEvnetObject, true);
				
				Global.SetLabelText(CharDailyEvnetSubTitleLabel, EventData.LobbySubScript_Eng);
				Global.SetLabelText(CharDailyEvnetTitleLabel, EventData.LobbyTitleScript_Eng);
			}else{
				//데이터가 없음..
				NGUITools.SetActive(ClearSpriteObejct, false);
				NGUITools.SetActive(DayEvnetObject, false);
			}
    	}
  else{

	//일일 미셥
	NGUITools.SetActive(DayEvnetObject, false);
	// An event type of 0 hides the daily event block and its clear mark whatever the done flag
	// says.
	NGUITools.SetActive(ClearSpriteObejct, false);
	
	}

	//<<##.대표미션 활성화/비활성화..
	if(Global.Daily_Event_Event)
	{
		// This block is shown independently of the daily event, and its clear mark appears only
		// once the max grade flag is set.
		NGUITools.SetActive(ThanksgivingDayEvent, true);

        if(Global.ThanksGivingIsMaxGrade)  // 완료를 하였을 경우..
              NGUITools.SetActive(ThanksgivingDayClearSpriteObject, true);
        else
              NGUITools.SetActive(ThanksgivingDayClearSpriteObject, false);
	} else 
	{
         NGUITools.SetActive(ThanksgivingDayEvent, false);
	}
}

public void UpdateCharacterInfo(ClientCharacterData data)
{
	// With no character the next button is hidden and the old preview actor and cached data stay
	// as they are.
	if(data == null)
	{   
		//.. Preview 캐릭터 없음운이 가능...
		NGUITools.SetActive( CharNextButtonObject, false );
		return;
	}

	clientCharacterData = data;
	
	if(CacheActorRootPool != null)
	{
		if(CharActorTransform != null)
		{
			//캐싱된 오브젝트들 디스폰 시킴..
			CacheActorRootPool.Despawn(CharActorTransform);
			CharActorTransform = null;
		}
		
		if(clientCharacterData.CharacterData.Prefab_Name.Length > 0)
		{
			// The pool's prefab table is looked up by the name from the character data, and an
			// empty name skips spawning.
			Transform PrefabTransform = CacheActorRootPool.prefabs[clientCharacterData.CharacterData.Prefab_Name];
			
			if(PrefabTransform != null)
			{
				CharActorTransform = CacheActorRootPool.Spawn( PrefabTransform );
			}
			
			if(CharActorTransform != null)
			{
				playerActor = CharActorTransform.GetComponent<PlayerActor>();
				
				if(playerActor != null){
					//기본에니메이션..
					playerActor.SetAni(PlayerActor.State.STAND);
				}
				// The preview is set to a fixed world position, a 180 degree turn about Y and a
				// scale of 1.1, overriding whatever the pool spawned it with.
				CharActorTransform.position = new Vector3(-5.85f, 0, 0);
				CharActorTransform.rotation = Quaternion.Euler( new Vector3(0, -180, 0) );
				CharActorTransform.localScale = new Vector3(1.1f,1.1f, 1.1f);
			}
		}
	}
	
	
	//데이터를 갱신..
	if(clientCharacterData.PacketCharacterData != null)
	{
		string Temp = string.Empty;
		// The level is wrapped in NGUI color markup, so it shows in yellow after the name, as in
		// "Name LV5".
		Temp = string.Format("{0} [ffff00]LV{1}[-]", clientCharacterData.CharacterData.Name_Eng, clientCharacterData.CharacterData.Level);
		Global.SetLabelText(CharName_Label, Temp);
		
		// Progress is rune points divided by the points needed for the upgrade: 30 of 120 gives
		// 0.25 on the slider.
		float percent = (float)clientCharacterData.PacketCharacterData.RunePoint / (float)clientCharacterData.CharacterData.Upgrade_Point;

		Global.SetSliderProgress(CharUpgradeSilder, percent);

		// The foreground sprite is hidden when progress is 0 or less, so an empty bar shows none
		// of it.
		if(percent > 0)
		{
				NGUITools.SetActive( CharProgressForeground, true );
		}else{
				NGUITools.SetActive( CharProgressForeground, false );
		}
 
		// The next button is shown only for a character the server has data for.
		NGUITools.SetActive( CharNextButtonObject, true );
	}else{
		NGUITools.SetActive( CharNextButtonObject, false );
	}
}


public void UpdatePetInfo(ClientPetData data)
{
	
	if(data == null)
	{   
		NGUITools.SetActive( PetNextButtonObject, false );
		return;
	}

	clientPetData = data;
	
	if(CacheActorRootPool != null)
	{
		if(PetActorTransform != null)
		{
			//캐싱된 오브젝트들 디스폰 시킴..
			CacheActorRootPool.Despawn(PetActorTransform);
			PetActorTransform = null;
		}
		
		if(clientPetData.Data.Prefab_Name.Length > 0)
		{
			// Same pool flow as the character: the old pet preview is despawned, then the new one
			// is spawned by its prefab name.
			Transform PrefabTransform = CacheActorRootPool.prefabs[clientPetData.Data.Prefab_Name];
			
			if(PrefabTransform != null)
			{
				PetActorTransform = CacheActorRootPool.Spawn( PrefabTransform );
			}

			// If spawning fails, petActor becomes null, so PetAnimRandom stops animating the old
			// actor.
			petActor = (PetActorTransform != null) ? PetActorTransform.GetComponent<PetActor>() : null;
			
			if(petActor != null){
				//기본에니메이션..
				petActor.SetAnimationIndex(PetActor.Pet_State.STAND);
			}
			
			if(PetActorTransform != null)
			{

				// The pet is placed slightly to the right of the character at x -5.25, turned -174
				// degrees and left at unit scale.
				PetActorTransform.position = new Vector3(-5.25f, 0, 0);
				PetActorTransform.rotation = Quaternion.Euler( new Vector3(0, -174, 0) );
				PetActorTransform.localScale = new Vector3(1f,1f, 1f);
			}
		}
	}
	
	
	//데이터를 갱신..
	if(clientPetData.PacketPetData != null)
	{
		string Temp = string.Empty;
		Temp = string.Format("{0} [ffff00]LV{1}[-]", clientPetData.Data.English_Name, clientPetData.Data.Level);
		Global.SetLabelText(PetName_Label, Temp);
		
		float percent = (float)clientPetData.PacketPetData.RunePoint / (float)clientPetData.Data.Upgrade_Point;
		
		Global.SetSliderProgress(PetUpgradeSilder, percent);
		
		NGUITools.SetActive( PetNextButtonObject, true );

		
		if(percent > 0)
		{
				NGUITools.SetActive( PetProgressForeground, true );
		}else{
				NGUITools.SetActive( PetProgressForeground, false );
		}		

		// Having pet data hides the buy button; without it the next button is hidden and the buy
		// button is shown instead.
		NGUITools.SetActive( PetBuyButtonObject, false );
		
	}else{
		//펫의 데이터가 없음..
		NGUITools.SetActive( PetNextButtonObject, false );
		NGUITools.SetActive( PetBuyButtonObject, true );
	}
}

public void StoreNewCheck()
{
	// Each mark follows a saved flag that defaults to false, so a missing key hides the mark.
	if(GameDataSerializeManager.GetBool("NewWeapon", false))
	{
		//보이게 만듬
		NGUITools.SetActive(Sprite_NewWeaponMark, true);
	}else{
		//보이지게 만듬
		NGUITools.SetActive( Sprite_NewWeaponMark, false);
	}
	
	if(GameDataSerializeManager.GetBool("NewAritfact", false))
	{
		//보이게 만듬
		NGUITools.SetActive(Sprite_NewSymbolMark, true);
	}else{
		//보이지게 만듬
		NGUITools.SetActive(Sprite_NewSymbolMark, false);
	}
	
	if(GameDataSerializeManager.GetBool("NewCharacter", false))
	{
		//보이게 만듬
		NGUITools.SetActive(Sprite_NewCharacterMark, true);
	}else{
		//보이지게 만듬
		NGUITools.SetActive(Sprite_NewCharacterMark, false);
	}

}
public void OnCharLevelUp()
{
	// The upgrade screen opens only for a character that has server data, and only if a lobby
	// scene is found.
	if(clientCharacterData != null && clientCharacterData.PacketCharacterData != null)
	{
		SceneLobby sceneLobby = Global.FindLobbyScene();
		
		if(null != sceneLobby)
		{
			sceneLobby.OpenCharacterUpgrade(clientCharacterData);
		}
	}
}


/// <summary>
/// Opens the pet list with no check of the current pet.
/// </summary>
public void OnPetBuy()
{
	SceneLobby sceneLobby = Global.FindLobbyScene();
	
	if(null != sceneLobby)
	{
		sceneLobby.OnPetListOpen();
	}
}

public void OnPetLevelUp()
{
	// Same guard as OnCharLevelUp, applied to the pet.
	if(clientPetData != null && clientPetData.PacketPetData != null)
	{
		SceneLobby sceneLobby = Global.FindLobbyScene();
		
		if(null != sceneLobby)
		{
			sceneLobby.OpenPetUpgrade(clientPetData);
		}
	}
}

#region UpdateGrade Update_EachData
/// <summary>
/// Refreshes only the text and sliders from the cached data, without respawning actors or changing
/// button and foreground visibility.
/// </summary>
public void UpdateGrade()
{
		if(clientCharacterData != null && clientCharacterData.CharacterData != null && clientCharacterData.PacketCharacterData != null)
	{
		string Temp = string.Empty;
		Temp = string.Format("{0}[ffff00]LV{1}[-]", clientCharacterData.CharacterData.Name_Eng, clientCharacterData.CharacterData.Level);
		Global.SetLabelText(CharName_Label, Temp);
		
		float percent = (float)clientCharacterData.PacketCharacterData.RunePoint / (float)clientCharacterData.CharacterData.Upgrade_Point;
		
		Global.SetSliderProgress(CharUpgradeSilder, percent);
	}else{
		// A missing character clears the name and empties the slider, but a missing pet leaves the
		// pet widgets as they were.
		Global.SetLabelText(CharName_Label, string.Empty);
			
		Global.SetSliderProgress(CharUpgradeSilder, (0.0f));
	}
	
		if(clientPetData != null && clientPetData.Data != null && clientPetData.PacketPetData != null)
	{
		string Temp = string.Empty;
		Temp = string.Format("{0}[ffff00]LV{1}[-]", clientPetData.Data.English_Name, clientPetData.Data.Level);
		Global.SetLabelText(PetName_Label, Temp);
		
		float percent = (float)clientPetData.PacketPetData.RunePoint / (float)clientPetData.Data.Upgrade_Point;
		
		Global.SetSliderProgress(PetUpgradeSilder, percent);
	}
}
 #endregion 

public void SetTutorialButtonCheck()
{
	// When neither the rune character tutorial nor the weapon tutorial is running, every cached
	// button is enabled and both tutorial markers are hidden.
	if( !GameCharacterTutorial.Instance.IsRuneCharTutorialStarted() && !GameWeaponTutorial.Instance.IsTutorial() )
	{
		if(CharButton != null){
			CharButton.enabled = true;
		}
		
		if(NextCharButton != null){
			NextCharButton.enabled = true;
		}
		
		if(PetButton != null){
			PetButton.enabled = true;
		}
		
		if(NextPetButton != null){
			NextPetButton.enabled = true;
		}
		
		if(SymbolButton != null){
			SymbolButton.enabled = true;
		}
		
		if(WeaponButton != null){
			WeaponButton.enabled = true;
		}
		
		if(PetBuyButton != null){
			PetBuyButton.enabled = true;
		}
		
		if(CharLevelUpButton != null){
			CharLevelUpButton.enabled = true;
		}
		
		if(PetLevelUpButton != null){
			PetLevelUpButton.enabled = true;
		}
		
		NGUITools.SetActive(Tutorial_Char, false);
		NGUITools.SetActive(Tutorial_Weapon, false);
	}else{
		
		//강화 하기..
		if( GameCharacterTutorial.Instance.eState == eCharTutorialState.CHAR_UPGRADE_BUTTON ) //강화하기 버튼의 경우..
		{
			if(CharLevelUpButton != null){
				CharLevelUpButton.enabled = true;
			}
			
				
			NGUITools.SetActive(Tutorial_Char, true);
		}else{
			if(CharLevelUpButton != null){
				CharLevelUpButton.enabled = false;
			}

			NGUITools.SetActive(Tutorial_Char, false);
		}

		// The weapon step is checked on its own, so the upgrade button and the weapon button can
		// both be enabled if both tutorials point at them.
		if( GameWeaponTutorial.Instance.CurrentState == eWeaponTutorialState.WEAPON_BUTTON) //활성화
		{
			
			if(WeaponButton != null){
				WeaponButton.enabled = true;
			}
			NGUITools.SetActive(Tutorial_Weapon, true);
			
		}else{
			if(WeaponButton != null){
				WeaponButton.enabled = false;
			}
			NGUITools.SetActive(Tutorial_Weapon, false);
		}



		if(CharButton != null){
			CharButton.enabled = false;
		}
		
		if(NextCharButton != null){
			NextCharButton.enabled = false;
		}
		
		if(PetButton != null){
			PetButton.enabled = false;
		}
		
		if(NextPetButton != null){
			NextPetButton.enabled = false;
		}
		
		if(SymbolButton != null){
			SymbolButton.enabled = false;
		}
		
		if(PetBuyButton != null){
			PetBuyButton.enabled = false;
		}
		
		
		if(PetLevelUpButton != null){
			PetLevelUpButton.enabled = false;
		}

		
	}
}

/// <summary>
/// Deactivates the panel only when the position tween's direction is not Forward; after a forward
/// run the panel stays active.
/// </summary>
public void OnTween()
{
	
	if(mTweenPosition == null)
		return;
	
	
	if(mTweenPosition.direction == AnimationOrTween.Direction.Forward)
		return;
	
	if(gameObject != null)
	{
		NGUITools.SetActive(gameObject, false); 
	}
}



/// <summary>
/// Reports open while the TweenPosition component is enabled, and false when the object has no such
/// component.
/// </summary>
public bool IsOpend()
{
    if(mTweenPosition == null)
        return false;

    if( mTweenPosition.enabled)
        return true;

    return false;
}
}
