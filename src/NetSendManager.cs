/// <summary>
/// Every request goes out through NetPlayManager.Instance.RequestCommand with the request and reply
/// protocol types as generic arguments. The success handler comes from NetRecvManager.Instance. The
/// failure handler comes from NetRevcFailManager.Instance, or is null where a request has no dedicated
/// failure handler. The Send_ methods below only forward to the matching Request method.
/// </summary>
public class NetSendManager
{
	/// <summary>
	/// The constructor is public, so other code can build its own NetSendManager. No field here
	/// belongs to an instance, so such an object sends through the same shared managers that
	/// Instance uses.
	/// </summary>
	public NetSendManager()
	{
	}
	
	/// <summary>
	/// Holds the object that Instance hands out. It stays null until Instance is first read, and
	/// nothing in this class sets it back to null afterwards.
	/// </summary>
	private static NetSendManager _instance = null;
	/// <summary>
	/// Lazily created singleton. The first read builds the object, and every later read returns
	/// that same object, so callers never create or store one themselves.
	/// </summary>
	public static NetSendManager Instance
	{
		get
		{
			// The branch runs only on the first read, while _instance is still null. Every later
			// read skips straight to the return.
			if( _instance == null )
			{
				_instance = new NetSendManager();
			}
			
			return _instance;
		}
	}

	//RES_Ver
	public void RequestVer( Protocol.REQ_Ver data )
	{
		// Unlike most requests here, this one does not call WaitNetworkManager.Instance.Show()
		// first, so no wait display is raised for the version exchange. The failure argument is
		// whatever m_fnErrorMsgInfo holds at the moment of this call. A request already passed on
		// keeps that delegate even if the member is reassigned later.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Ver, Protocol.RES_Ver>(data, NetRecvManager.Instance.HandleVer, NetRevcFailManager.Instance.m_fnErrorMsgInfo );
	}

	// RES_Join
	public void RequestJoin( Protocol.REQ_Join data )
	{
		// Join also skips the wait display and passes null for failure, so HandleJoin is the only
		// handler wired to this exchange.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Join, Protocol.RES_Join>(data, NetRecvManager.Instance.HandleJoin, null );
	}

	// RES_Auth SEND
	public void RequestAuth( Protocol.REQ_Auth data )
	{
		// Wherever Show is used, it runs before RequestCommand, so the wait display has already
		// been asked for when the request is handed off. Nothing in this class hides it again.
		WaitNetworkManager.Instance.Show();
		// Auth has its own failure handler, m_fnAuthFailErrorMsgInfo. It is a different member
		// from the m_fnErrorMsgInfo used by RequestVer and the m_fnAuthFailNickErrorMsgInfo used
		// by RequestNick, so changing one leaves the other two requests unaffected.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Auth, Protocol.RES_Auth>(data, NetRecvManager.Instance.HandleAuth, NetRevcFailManager.Instance.m_fnAuthFailErrorMsgInfo );
	}

	// RES_Init SEND
	public void RequestInit( Protocol.REQ_Init data )
	{
		WaitNetworkManager.Instance.Show();
		// Init raises the wait display but passes null for failure, so a failed init has no
		// handler of its own here.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Init, Protocol.RES_Init>(data, NetRecvManager.Instance.HandleInit, null );
	}

	// RES_Friend SEND
	public void RequestFriend( Protocol.REQ_Friend data )
	{
		WaitNetworkManager.Instance.Show();
		
		// Sends the same REQ_Friend and RES_Friend pair as RequestFriendRefresh. The two methods
		// differ only in the success handler: HandleFriend here, HandleFriendRefresh there. The
		// caller picks how the reply is processed by picking the method.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Friend, Protocol.RES_Friend>(data, NetRecvManager.Instance.HandleFriend, null );
	}
	
	// RES_Friend SEND
	public void RequestFriendRefresh( Protocol.REQ_Friend data )
	{
		WaitNetworkManager.Instance.Show();
		
		// Same request and reply types as RequestFriend. Only the success handler differs, so
		// changes to the friend protocol types must keep both methods in step.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Friend, Protocol.RES_Friend>(data, NetRecvManager.Instance.HandleFriendRefresh, null );
	}

	// RES_Score
	public void RequestScore(  Protocol.REQ_Score data )
	{
		WaitNetworkManager.Instance.Show();
		// Score passes null for failure. Start and Finish, the requests either side of it in the
		// game flow names, each have a dedicated failure handler.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Score, Protocol.RES_Score>(data, NetRecvManager.Instance.HandleScore, null);
	}
	// RES_Start
	public void RequestStart( Protocol.REQ_Start data )
	{
		WaitNetworkManager.Instance.Show();
		// ResultStartFailInfo is read from NetRevcFailManager.Instance on each call, like every
		// failure member in this class.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Start, Protocol.RES_Start>(data, NetRecvManager.Instance.HandleStart, NetRevcFailManager.Instance.ResultStartFailInfo );
	}


	// RES_ArtifactSlotOpen
	public void RequestArtifactSlotOpen( Protocol.REQ_ArtifactSlotOpen data )
	{
		WaitNetworkManager.Instance.Show();
		// Opening an artifact slot passes null for failure. Buying an artifact and enchanting one
		// each have their own failure handler.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_ArtifactSlotOpen, Protocol.RES_ArtifactSlotOpen>(data, NetRecvManager.Instance.HandleArtifactSlotOpen, null );
	}

	// RES_ArtifactEquip
	public void RequestArtifactEquip( Protocol.REQ_ArtifactEquip data )
	{
		WaitNetworkManager.Instance.Show();
		// RequestArtifactUnEquip, further down, is the matching call with its own protocol pair
		// and HandleArtifactUnEquip. Like this one, it has no failure handler.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_ArtifactEquip, Protocol.RES_ArtifactEquip>(data, NetRecvManager.Instance.HandleArtifactEquip, null );
	}

	public void RequestEquipNewWeapon( Protocol.REQ_EquipNewWeapon data )
	{
		WaitNetworkManager.Instance.Show();
		// The type arguments are REQ_EquipNewWeapon and RES_EquipNewWeapon, while the success
		// handler is named HandleNewWeaponEquip. Send_NewWeaponEqip forwards here.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_EquipNewWeapon, Protocol.RES_EquipNewWeapon>(data, NetRecvManager.Instance.HandleNewWeaponEquip, null );
	}
	// RES_BuyCharacter
	public void RequestBuyCharacter( Protocol.REQ_BuyCharacter data )
	{
		WaitNetworkManager.Instance.Show();
		// Buying a character or a pet passes null for failure. Buying an artifact or a new weapon
		// passes a dedicated failure handler.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_BuyCharacter, Protocol.RES_BuyCharacter>(data, NetRecvManager.Instance.HandleBuyCharacter, null );
	}
	// RES_BuyPet
	public void RequestBuyPet( Protocol.REQ_BuyPet data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_BuyPet, Protocol.RES_BuyPet>(data, NetRecvManager.Instance.HandleBuyPet, null );
	}
	// RES_BuyArtifact
	public void RequestBuyArtifact( Protocol.REQ_BuyArtifact data )
	{
		WaitNetworkManager.Instance.Show();
		// ResultBuyArtifactInfo handles failure only for this purchase. No other request in this
		// class uses it.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_BuyArtifact, Protocol.RES_BuyArtifact>(data, NetRecvManager.Instance.HandleBuyArtifact, NetRevcFailManager.Instance.ResultBuyArtifactInfo );
	}

	// RES_BuyNewWeapon
	public void RequestBuyNewWeapon( Protocol.REQ_BuyNewWeapon data )
	{
		WaitNetworkManager.Instance.Show();
		// ResultBuyWeaponInfo is this request's own failure handler. The weapon enchant below uses
		// a different one, ResultWeaponInchantFailInfo.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_BuyNewWeapon, Protocol.RES_BuyNewWeapon>(data, NetRecvManager.Instance.HandleBuyNewWeapon, NetRevcFailManager.Instance.ResultBuyWeaponInfo);
	}

	// RES_ArtifactEnchant
	public void RequestArtifactEnchant( Protocol.REQ_ArtifactEnchant data )
	{
		WaitNetworkManager.Instance.Show();
		// The artifact and weapon enchants each get a separate failure member:
		// ResultArtifactInchantFailInfo here and ResultWeaponInchantFailInfo in
		// RequestNewWeaponEnchant.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_ArtifactEnchant, Protocol.RES_ArtifactEnchant>(data, NetRecvManager.Instance.HandleArtifactEnchant, NetRevcFailManager.Instance.ResultArtifactInchantFailInfo);
	}

	// RES_NewWeaponEnchant
	public void RequestNewWeaponEnchant( Protocol.REQ_NewWeaponEnchant data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_NewWeaponEnchant, Protocol.RES_NewWeaponEnchant>(data, NetRecvManager.Instance.HandleNewWeaponEnchant, NetRevcFailManager.Instance.ResultWeaponInchantFailInfo);
	}

	// RES_UpgradeCharacter
	public void RequestUpgradeCharacter( Protocol.REQ_UpgradeCharacter data )
	{
		WaitNetworkManager.Instance.Show();
		// Upgrading a character or a pet passes null for failure, and so does the account ability
		// upgrade further down.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_UpgradeCharacter, Protocol.RES_UpgradeCharacter>(data, NetRecvManager.Instance.HandleUpgradeCharacter, null );
	}
	// RES_UpgradePet
	public void RequestUpgradePet( Protocol.REQ_UpgradePet data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_UpgradePet, Protocol.RES_UpgradePet>(data, NetRecvManager.Instance.HandleUpgradePet, null );
	}
	// RES_SelectCharacter
	public void RequestSelectCharacter( Protocol.REQ_SelectCharacter data )
	{
		WaitNetworkManager.Instance.Show();
		// Selecting a character or a pet raises the wait display and has only a success handler.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_SelectCharacter, Protocol.RES_SelectCharacter>(data, NetRecvManager.Instance.HandleSelectCharacter, null );
	}
	// RES_SelectPet
	public void RequestSelectPet( Protocol.REQ_SelectPet data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_SelectPet, Protocol.RES_SelectPet>(data, NetRecvManager.Instance.HandleSelectPet, null );
	}

	// RES_BuyStoreItem
	public void RequestBuyStoreItem( Protocol.REQ_BuyStoreItem data )
	{
		WaitNetworkManager.Instance.Show();
		// Buying a store item passes null for failure. By contrast, the crystal, gold, heart and
		// key purchases below share one failure handler.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_BuyStoreItem, Protocol.RES_BuyStoreItem>(data, NetRecvManager.Instance.HandleBuyStoreItem, null );
	}

	// RES_UpgradeAccountAbillity
	public void RequestUpgradeAccountAbillity( Protocol.REQ_UpgradeAccountAbillity data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_UpgradeAccountAbillity, Protocol.RES_UpgradeAccountAbillity>(data, NetRecvManager.Instance.HandleUpgradeAccountAbillity, null);
	}

	// RES_UserDetail
	public void RequestUserDetail( Protocol.REQ_UserDetail data )
	{
		WaitNetworkManager.Instance.Show();
		// The user detail query waits on the display like the other lookups, with no failure
		// handler.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_UserDetail, Protocol.RES_UserDetail>(data, NetRecvManager.Instance.HandleUserDetail, null );
	}

	//RES_Tick
	public void RequestTick( Protocol.REQ_Tick data )
	{
		// Tick is one of seven requests sent without Show. The others are Ver, Join,
		// MessageAcceptAll, HeartNotWait, WorldInfo and Check. Adding Show here would raise the
		// wait display for every tick.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Tick, Protocol.RES_Tick>(data, NetRecvManager.Instance.HandleTick, null );
	}

	// REQ_Finish send
	public void RequestFinish( Protocol.REQ_Finish data )
	{
		WaitNetworkManager.Instance.Show();
		
		// Finish pairs with ResultFailFinishInfo. It is the only failure handler wired to the end
		// of a stage, as Start is wired to ResultStartFailInfo.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Finish, Protocol.RES_Finish>(data, NetRecvManager.Instance.HandleFinish, NetRevcFailManager.Instance.ResultFailFinishInfo);
	}

	// RES_BuyCrystal
	public void RequestBuyCrystal( Protocol.REQ_BuyCrystal data )
	{
		WaitNetworkManager.Instance.Show();
		// BuyCrystal, BuyGold, BuyHeart and BuyKey share the same failure handler,
		// NetRevcFailManager.Instance.m_fnResultBuyStoreItemByIndexInfo. Their success handlers are all different.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_BuyCrystal, Protocol.RES_BuyCrystal>(data, NetRecvManager.Instance.HandleBuyCrystal, NetRevcFailManager.Instance.m_fnResultBuyStoreItemByIndexInfo);
	}

	// RES_BuyGold
	public void RequestBuyGold( Protocol.REQ_BuyGold data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_BuyGold, Protocol.RES_BuyGold>(data, NetRecvManager.Instance.HandleBuyGold, NetRevcFailManager.Instance.m_fnResultBuyStoreItemByIndexInfo );
	}

	// RES_BuyHeart
	public void RequestBuyHeart( Protocol.REQ_BuyHeart data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_BuyHeart, Protocol.RES_BuyHeart>(data, NetRecvManager.Instance.HandleBuyHeart, NetRevcFailManager.Instance.m_fnResultBuyStoreItemByIndexInfo );
	}

	// RES_BuyKey
	public void RequestBuyKey( Protocol.REQ_BuyKey data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_BuyKey, Protocol.RES_BuyKey>(data, NetRecvManager.Instance.HandleBuyKey, NetRevcFailManager.Instance.m_fnResultBuyStoreItemByIndexInfo );
	}

	// RES_Message
	public void RequestMessageList( Protocol.REQ_Message data )
	{ 
		WaitNetworkManager.Instance.Show();
		// The list request uses REQ_Message and RES_Message, while the count request below uses
		// the separate REQ_MCount and RES_MCount pair.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Message, Protocol.RES_Message>(data, NetRecvManager.Instance.HandleMessageList, null);
	}

	// RES_MCount
	public void RequestMessageCount( Protocol.REQ_MCount data )
	{ 
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_MCount, Protocol.RES_MCount>(data, NetRecvManager.Instance.HandleMessageCount, null);
	}

	// RES_Accept
	public void RequestMessageAccept( Protocol.REQ_Accept data )
	{
		WaitNetworkManager.Instance.Show();
		// Sends the same REQ_Accept and RES_Accept pair as RequestMessageAcceptAll. Here the wait
		// display is raised and HandleMessageAccept processes the reply.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Accept, Protocol.RES_Accept>(data, NetRecvManager.Instance.HandleMessageAccept, null );
	}

	// RES_Accept
	public void RequestMessageAcceptAll( Protocol.REQ_Accept data )
	{
		// Same types as RequestMessageAccept, but without Show, and with HandleMessageAcceptAll as
		// the success handler. Which method the caller uses decides both whether the display
		// appears and how the reply is handled.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Accept, Protocol.RES_Accept>(data, NetRecvManager.Instance.HandleMessageAcceptAll, null);
	}

	// RES_CheckIn
	public void RequestCheckIn( Protocol.REQ_CheckIn data )
	{
		WaitNetworkManager.Instance.Show();
		// Check-in passes ResultCheckInInfo, so a failed check-in reaches a handler of its own
		// rather than null.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_CheckIn, Protocol.RES_CheckIn>(data, NetRecvManager.Instance.HandleCheckIn, NetRevcFailManager.Instance.ResultCheckInInfo);
	}
	// REQ_Invite send
	public void RequestInvite( Protocol.REQ_Invite data )
	{
		WaitNetworkManager.Instance.Show();
		
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Invite, Protocol.RES_Invite>(data, NetRecvManager.Instance.HandleInvite, null);
	}
	// RES_Heart
	public void RequestHeartNotWait( Protocol.REQ_Heart data )
	{
		// Shares REQ_Heart and RES_Heart with RequestHeart. This variant skips Show and replies go
		// to HandleHeartNotWait, so the heart request can go out without a wait display.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Heart, Protocol.RES_Heart>(data, NetRecvManager.Instance.HandleHeartNotWait, null);
	}

	// RES_Heart
	public void RequestHeart( Protocol.REQ_Heart data )
	{
		WaitNetworkManager.Instance.Show();
		// Same protocol pair as RequestHeartNotWait, with the wait display and HandleHeart as the
		// success handler.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Heart, Protocol.RES_Heart>(data, NetRecvManager.Instance.HandleHeart, null);
	}


	// REQ_LotteryRune send
	public void RequestLotteryRune( Protocol.REQ_LotteryRune data )
	{
		WaitNetworkManager.Instance.Show();
		// The rune lottery passes ResultFailLotteryRuneInfo for failure.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_LotteryRune, Protocol.RES_LotteryRune>(data, NetRecvManager.Instance.HandleLotteryRune, NetRevcFailManager.Instance.ResultFailLotteryRuneInfo);
	}

	// REQ_StageInfo send
	public void RequestStage( Protocol.REQ_StageInfo data )
	{
		WaitNetworkManager.Instance.Show();
		
		// The request type is REQ_StageInfo, while the method is named RequestStage and its
		// forwarder Send_Stage.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_StageInfo, Protocol.RES_StageInfo>(data, NetRecvManager.Instance.HandleStage, null);
	}

	// REQ_StoreList send
	public void RequestStoreList( Protocol.REQ_StoreList data )
	{
		WaitNetworkManager.Instance.Show();
		
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_StoreList, Protocol.RES_StoreList>(data, NetRecvManager.Instance.HandleStoreList, null);
	}

	// REQ_SentList send
	public void RequestSentList( Protocol.REQ_SentList data )
	{
		WaitNetworkManager.Instance.Show();
		
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_SentList, Protocol.RES_SentList>(data, NetRecvManager.Instance.HandleSentList, null);
	}

	// REQ_Leave send
	public void RequestLeave( Protocol.REQ_Leave data )
	{
		WaitNetworkManager.Instance.Show();
		
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Leave, Protocol.RES_Leave>(data, NetRecvManager.Instance.HandleLeave, null);
	}

	// REQ_Proud send
	public void RequestProud( Protocol.REQ_Proud data )
	{
		WaitNetworkManager.Instance.Show();
		
		// Proud passes ResultFailProundInfo for failure. Tease, below it, passes null.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Proud, Protocol.RES_Proud>(data, NetRecvManager.Instance.HandleProud, NetRevcFailManager.Instance.ResultFailProundInfo);
	}

	// REQ_Tease send
	public void RequestTease( Protocol.REQ_Tease data )
	{
		WaitNetworkManager.Instance.Show();
		
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Tease, Protocol.RES_Tease>(data, NetRecvManager.Instance.HandleTease, null);
	}

	// REQ_GiveCrystal send
	public void RequestGiveCrystal( Protocol.REQ_GiveCrystal data )
	{
		WaitNetworkManager.Instance.Show();
		
		// Giving crystal passes ResultFailGiveCrystalInfo, so a failure goes to that handler
		// rather than to none.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_GiveCrystal, Protocol.RES_GiveCrystal>(data, NetRecvManager.Instance.HandleGiveCrystal, NetRevcFailManager.Instance.ResultFailGiveCrystalInfo);
	}

	// REQ_Option send
	public void RequestOption( Protocol.REQ_Option data )
	{
		WaitNetworkManager.Instance.Show();
		
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Option, Protocol.RES_Option>(data, NetRecvManager.Instance.HandleOption, null);
	}

	// REQ_StageRank send
	public void RequestStageRank( Protocol.REQ_StageRank data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_StageRank, Protocol.RES_StageRank>(data, NetRecvManager.Instance.HandleStageRank, null);
	}
	
	// REQ_WorldInfo send
	public void RequestWorldInfo( Protocol.REQ_WorldInfo data )
	{
		// WorldInfo goes out without Show and with null for failure, so only HandleWorldInfo is
		// wired.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_WorldInfo, Protocol.RES_WorldInfo>(data, NetRecvManager.Instance.HandleWorldInfo, null);
	}
	
	// RES_ArtifactUnEquip
	public void RequestArtifactUnEquip( Protocol.REQ_ArtifactUnEquip data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_ArtifactUnEquip, Protocol.RES_ArtifactUnEquip>(data, NetRecvManager.Instance.HandleArtifactUnEquip, null );
	}

	// RES_Coupon
	public void RequestCoupon( Protocol.REQ_Coupon data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Coupon, Protocol.RES_Coupon>(data, NetRecvManager.Instance.HandleCoupon, null );
	}

	// RES_Relay
	public void RequestRelay( Protocol.REQ_Relay data )
	{
		WaitNetworkManager.Instance.Show();
		// Relay passes ResultFailRelayInfo for failure.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Relay, Protocol.RES_Relay>(data, NetRecvManager.Instance.HandleRelay, NetRevcFailManager.Instance.ResultFailRelayInfo );
	}

	// RES_Nick
	public void RequestNick( Protocol.REQ_Nick data )
	{
		WaitNetworkManager.Instance.Show();
		// The nickname request reuses the auth-failure naming but a separate member,
		// m_fnAuthFailNickErrorMsgInfo, so it can be changed apart from the one RequestAuth
		// passes.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Nick, Protocol.RES_Nick>(data, NetRecvManager.Instance.HandleNick, NetRevcFailManager.Instance.m_fnAuthFailNickErrorMsgInfo);
	}

	// RES_StageSummon
	public void RequestStageSummon( Protocol.REQ_StageSummon data )
	{
		WaitNetworkManager.Instance.Show();
		// The stage summon and summon item requests each have their own protocol pair and success
		// handler, and neither has a failure handler.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_StageSummon, Protocol.RES_StageSummon>(data, NetRecvManager.Instance.HandleStageSummon, null);
	}
	// RES_StageSummonItem
	public void RequestStageSummonItem( Protocol.REQ_StageSummonItem data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_StageSummonItem, Protocol.RES_StageSummonItem>(data, NetRecvManager.Instance.HandleStageSummonItem, null);
	}
	// REQ_UnlockInfo
	public void RequestStageUnLockInfo( Protocol.REQ_UnlockInfo data )
	{
		WaitNetworkManager.Instance.Show();
		// Stage unlock runs in two requests with separate pairs: REQ_UnlockInfo here and
		// REQ_UnlockStage in RequestStageUnLock. Each has its own handler.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_UnlockInfo, Protocol.RES_UnlockInfo>(data, NetRecvManager.Instance.HandleStageUnLockInfo, null);
	}

	public void RequestStageUnLock( Protocol.REQ_UnlockStage data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_UnlockStage, Protocol.RES_UnlockStage>(data, NetRecvManager.Instance.HandleStageUnLock, null);
	}

	public void RequestCallFriend( Protocol.REQ_CallFriend data )
	{
		WaitNetworkManager.Instance.Show();
		// Calling a friend passes ResultFailCallFriendInfo for failure.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_CallFriend, Protocol.RES_CallFriend>(data, NetRecvManager.Instance.HandleCallFriend, NetRevcFailManager.Instance.ResultFailCallFriendInfo);
	}

	// RES_Rank
	public void RequestRank( Protocol.REQ_Rank data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Rank, Protocol.RES_Rank>(data, NetRecvManager.Instance.HandleRank, null);
	}
	public void RequestRankReward( Protocol.REQ_RankReward data )
	{
		WaitNetworkManager.Instance.Show();
		// The rank reward request has its own REQ_RankReward and RES_RankReward pair, separate
		// from the REQ_Rank and RES_Rank pair used by RequestRank.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_RankReward, Protocol.RES_RankReward>(data, NetRecvManager.Instance.HandleRankReward, null);
	}

	// RES_Review
	public void RequestReview( Protocol.REQ_Review data )
	{
		WaitNetworkManager.Instance.Show();
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Review, Protocol.RES_Review>(data, NetRecvManager.Instance.HandleReview, null);
	}

	// RES_Check
	public void RequestCheck( Protocol.REQ_Check data )
	{
		// Check goes out without the wait display and with null for failure.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Check, Protocol.RES_Check>(data, NetRecvManager.Instance.HandleCheck, null);
	}

	// Request Friend
	public void RequestFriendRequest( Protocol.REQ_Request data )
	{
		WaitNetworkManager.Instance.Show();
		// The method is RequestFriendRequest, but it sends REQ_Request and RES_Request and replies
		// go to HandleRequest. Send_Request forwards here.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Request, Protocol.RES_Request>(data, NetRecvManager.Instance.HandleRequest, null);
	}

	public void RequestRecommend( Protocol.REQ_Recommend data )
	{
		WaitNetworkManager.Instance.Show();
		// Recommend passes ResultFailRecommendInfo for failure.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Recommend, Protocol.RES_Recommend>(data, NetRecvManager.Instance.HandleRecommend, NetRevcFailManager.Instance.ResultFailRecommendInfo);
	}

	public void RequestShockReward( Protocol.REQ_ShockReward data )
	{
		WaitNetworkManager.Instance.Show();
		// The shock reward passes ResultFailShockRewardInfo for failure.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_ShockReward, Protocol.RES_ShockReward>(data, NetRecvManager.Instance.HandleShockReward, NetRevcFailManager.Instance.ResultFailShockRewardInfo );
	}

	public void RequestMaintenance( Protocol.REQ_Maintenance data )
	{
		WaitNetworkManager.Instance.Show();
		// Maintenance raises the wait display and passes null for failure.
		NetPlayManager.Instance.RequestCommand<Protocol.REQ_Maintenance, Protocol.RES_Maintenance>(data, NetRecvManager.Instance.HandleMaintenance, null );
	}

	/// <summary>
	/// Forwards to RequestVer unchanged. Calling either name gives the same request, with no wait
	/// display and m_fnErrorMsgInfo as the failure handler.
	/// </summary>
	public void Sned_Ver( Protocol.REQ_Ver data )
	{
		RequestVer(data);
	}
	
	public void Send_Join( Protocol.REQ_Join data )
	{
		RequestJoin(data);
	}

	/// <summary>
	/// Any change to how auth is sent belongs in RequestAuth. Both names then pick it up, since
	/// this body holds no logic of its own.
	/// </summary>
	public void Send_Auth( Protocol.REQ_Auth data )
	{
		RequestAuth(data);
	}

	public void Send_Init( Protocol.REQ_Init data )
	{
		RequestInit(data);
	}

	public void Send_Friend( Protocol.REQ_Friend data )
	{
		RequestFriend(data);
	}

	public void Send_FriendRefresh( Protocol.REQ_Friend data )
	{
		RequestFriendRefresh(data);
	}

	public void Send_Score( Protocol.REQ_Score data )
	{
		RequestScore(data);
	}
	
	public void Send_Start( Protocol.REQ_Start data )
	{
		RequestStart(data);
	}

	public void Send_ArtifactSlotOpen( Protocol.REQ_ArtifactSlotOpen data )
	{
		RequestArtifactSlotOpen(data);
	}

	/// <summary>
	/// Send_ArtifactEqip forwards to RequestArtifactEquip under its own spelling.
	/// </summary>
	public void Send_ArtifactEqip( Protocol.REQ_ArtifactEquip data )
	{
		RequestArtifactEquip(data);
	}

	/// <summary>
	/// Forwards to RequestEquipNewWeapon, whose success handler is HandleNewWeaponEquip.
	/// </summary>
	public void Send_NewWeaponEqip( Protocol.REQ_EquipNewWeapon data )
	{
		RequestEquipNewWeapon(data);
	}

	public void Send_BuyCharacter( Protocol.REQ_BuyCharacter data )
	{
		RequestBuyCharacter(data);
	}

	public void Send_BuyPet( Protocol.REQ_BuyPet data )
	{
		RequestBuyPet(data);
	}

	public void Send_BuyArtifact( Protocol.REQ_BuyArtifact data )
	{
		RequestBuyArtifact(data);
	}
	
	public void Send_BuyNewWeapon( Protocol.REQ_BuyNewWeapon data )
	{
		RequestBuyNewWeapon(data);
	}

	public void Send_ArtifactEnchant( Protocol.REQ_ArtifactEnchant data )
	{
		RequestArtifactEnchant(data);
	}
	
	public void Send_NewWeaponEnchant( Protocol.REQ_NewWeaponEnchant data )
	{
		RequestNewWeaponEnchant(data);
	}

	public void Send_UpgradeCharacter( Protocol.REQ_UpgradeCharacter data )
	{
		RequestUpgradeCharacter(data);
	}

	public void Send_UpgradePet( Protocol.REQ_UpgradePet data )
	{
		RequestUpgradePet(data);
	}

	public void Send_SelectCharacter( Protocol.REQ_SelectCharacter data )
	{
		RequestSelectCharacter(data);
	}

	public void Send_SelectPet( Protocol.REQ_SelectPet data )
	{
		RequestSelectPet(data);
	}

	public void Send_BuyStoreItem( Protocol.REQ_BuyStoreItem data )
	{
		RequestBuyStoreItem(data);
	}

	public void Send_UpgradeAccountAbillity( Protocol.REQ_UpgradeAccountAbillity data )
	{
		RequestUpgradeAccountAbillity(data);
	}
	public void Send_UserDetail( Protocol.REQ_UserDetail data )
	{
		RequestUserDetail(data);
	}

	/// <summary>
	/// Like RequestTick, this sends without a wait display.
	/// </summary>
	public void Send_Tick( Protocol.REQ_Tick data )
	{
		RequestTick(data);
	}


	public void Send_Finish( Protocol.REQ_Finish data )
	{
		RequestFinish(data);
	}

	public void Send_BuyCrystal( Protocol.REQ_BuyCrystal data )
	{
		RequestBuyCrystal(data);
	}

	public void Send_BuyGold( Protocol.REQ_BuyGold data )
	{
		RequestBuyGold(data);
	}

	public void Send_BuyHeart( Protocol.REQ_BuyHeart data )
	{
		RequestBuyHeart(data);
	}

	public void Send_BuyKey( Protocol.REQ_BuyKey data )
	{
		RequestBuyKey(data);
	}

	public void Send_MessageList( Protocol.REQ_Message data )
	{
		RequestMessageList(data);
	}

	public void Send_MessageCount( Protocol.REQ_MCount data )
	{
		RequestMessageCount(data);
	}

	public void Send_MessageAccept( Protocol.REQ_Accept data )
	{
		RequestMessageAccept(data);
	}

	/// <summary>
	/// Calls RequestMessageAcceptAll, so it inherits that method's lack of a wait display and its
	/// separate success handler.
	/// </summary>
	public void Send_MessageAcceptAll( Protocol.REQ_Accept data )
	{
		RequestMessageAcceptAll(data);
	}

	public void Send_CheckIn( Protocol.REQ_CheckIn data )
	{
		RequestCheckIn(data);
	}
	
	public void Send_Invite( Protocol.REQ_Invite data )
	{
		RequestInvite(data);
	}	
	
	/// <summary>
	/// Calls RequestHeartNotWait, not RequestHeart. The two differ only in the wait display and the
	/// success handler.
	/// </summary>
	public void Send_HeartNotWait( Protocol.REQ_Heart data )
	{
		RequestHeartNotWait(data);
	}
	
	public void Send_Heart( Protocol.REQ_Heart data )
	{
		RequestHeart(data);
	}
	
	public void Send_LotteryRune( Protocol.REQ_LotteryRune data )
	{
		RequestLotteryRune(data);
	}
	
	/// <summary>
	/// Send_Stage takes a REQ_StageInfo and forwards to RequestStage.
	/// </summary>
	public void Send_Stage( Protocol.REQ_StageInfo data )
	{
		RequestStage(data);
	}
	
	public void Send_StoreList( Protocol.REQ_StoreList data )
	{
		RequestStoreList(data);
	}
	
	public void Send_SentList( Protocol.REQ_SentList data )
	{
		RequestSentList(data);
	}
	
	public void Send_Leave( Protocol.REQ_Leave data )
	{
		RequestLeave(data);
	}
	
	public void Send_Proud( Protocol.REQ_Proud data )
	{
		RequestProud(data);
	}
	
	public void Send_GiveCrystal( Protocol.REQ_GiveCrystal data )
	{
		RequestGiveCrystal(data);
	}
	
	public void Send_Option( Protocol.REQ_Option data )
	{
		RequestOption(data);
	}
	
	public void Send_StageRank( Protocol.REQ_StageRank data )
	{
		RequestStageRank(data);
	}

	/// <summary>
	/// Goes out without the wait display, as RequestWorldInfo does.
	/// </summary>
	public void Send_WorldInfo( Protocol.REQ_WorldInfo data )
	{
		RequestWorldInfo(data);
	}
	
	
	public void Send_ArtifactUnEquip( Protocol.REQ_ArtifactUnEquip data )
	{
		RequestArtifactUnEquip(data);
	}
	
	public void Send_Coupon( Protocol.REQ_Coupon data )
	{
		RequestCoupon(data);
	}

	public void Send_Relay( Protocol.REQ_Relay data )
	{
		RequestRelay(data);
	}
	public void Send_Nick( Protocol.REQ_Nick data )
	{
		RequestNick(data);
	}

	public void Send_StageSummon( Protocol.REQ_StageSummon data )
	{
		RequestStageSummon(data);
	}
	public void Send_StageSummonItem( Protocol.REQ_StageSummonItem data )
	{
		RequestStageSummonItem(data);
	}
	public void Send_StageUnLockInfo( Protocol.REQ_UnlockInfo data )
	{
		RequestStageUnLockInfo(data);
	}

	public void Send_StageUnLock( Protocol.REQ_UnlockStage data )
	{
		RequestStageUnLock(data);
	}
	
	public void Send_CallFriend( Protocol.REQ_CallFriend data )
	{
		RequestCallFriend(data);
	}

	public void Send_Rank( Protocol.REQ_Rank data )
	{
		RequestRank(data);
	}

	public void Send_RankReward( Protocol.REQ_RankReward data )
	{
		RequestRankReward(data);
	}

	public void Send_Review( Protocol.REQ_Review data )
	{
		RequestReview(data);
	}

	public void Send_Check( Protocol.REQ_Check data )
	{
		RequestCheck(data);
	}

	/// <summary>
	/// Send_Request forwards to RequestFriendRequest, the friend request sent as REQ_Request.
	/// </summary>
	public void Send_Request( Protocol.REQ_Request data )
	{
		RequestFriendRequest(data);
	}

	public void Send_Recommend( Protocol.REQ_Recommend data )
	{
		RequestRecommend(data);
	}

	public void Send_ShockReward( Protocol.REQ_ShockReward data )
	{
		RequestShockReward(data);
	}

	/// <summary>
	/// Forwards to RequestMaintenance, which raises the wait display and has no failure handler.
	/// </summary>
	public void Send_Maintenance( Protocol.REQ_Maintenance data )
	{
		RequestMaintenance(data);
	}
}
