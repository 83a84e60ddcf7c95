/// <summary>
/// Every request goes out through NetPlayManager.ࡅ.RequestCommand with the request and reply
/// protocol types as generic arguments. The success handler comes from NetRecvManager.gsa. The
/// failure handler comes from NetRevcFailManager.ࡒ, or is null where a request has no dedicated
/// failure handler. The Send_ methods below only forward to the matching Request method.
/// </summary>
public class NetSendManager
{
	/// <summary>
	/// The constructor is public, so other instances can be created besides the one held by
	/// Instance.
	/// </summary>
	public NetSendManager()
	{
	}
	
	private static NetSendManager _instance = null;
	public static NetSendManager Instance
	{
		get
		{
			// The instance is created on first access and the same one is returned afterwards.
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
		// The version request makes no WaitNetworkManager call before sending, unlike most
		// requests here. It does pass a dedicated failure handler.
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Ver, Protocol.RES_Ver>(data, NetRecvManager.gsa.ࡃ, NetRevcFailManager.ࡒ.deg );
	}

	// RES_Join
	public void RequestJoin( Protocol.REQ_Join data )
	{
		// Join makes no WaitNetworkManager call and passes null, so it has no dedicated failure
		// handler.
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Join, Protocol.RES_Join>(data, NetRecvManager.gsa.dew, null );
	}

	// RES_Auth SEND
	public void RequestAuth( Protocol.REQ_Auth data )
	{
		// The WaitNetworkManager call runs before RequestCommand, as in the other requests that
		// make it. Keep that order so whatever it sets up is in place before the request is sent
		// and the reply can arrive.
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Auth, Protocol.RES_Auth>(data, NetRecvManager.gsa.dex, NetRevcFailManager.ࡒ.ࣀ );
	}

	// RES_Init SEND
	public void RequestInit( Protocol.REQ_Init data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Init, Protocol.RES_Init>(data, NetRecvManager.gsa.dey, null );
	}

	// RES_Friend SEND
	public void RequestFriend( Protocol.REQ_Friend data )
	{
		WaitNetworkManager.grw.dcb();
		
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Friend, Protocol.RES_Friend>(data, NetRecvManager.gsa.dez, null );
	}
	
	// RES_Friend SEND
	public void RequestFriendRefresh( Protocol.REQ_Friend data )
	{
		WaitNetworkManager.grw.dcb();
		
		// This uses the same REQ_Friend and RES_Friend types as RequestFriend but a different
		// success handler. The reply is handled differently depending on which method sent it.
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Friend, Protocol.RES_Friend>(data, NetRecvManager.gsa.ࡀ, null );
	}

	// RES_Score
	public void RequestScore(  Protocol.REQ_Score data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Score, Protocol.RES_Score>(data, NetRecvManager.gsa.ࢰ, null);
	}
	// RES_Start
	public void RequestStart( Protocol.REQ_Start data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Start, Protocol.RES_Start>(data, NetRecvManager.gsa.ࡼ, NetRevcFailManager.ࡒ.den );
	}


	// RES_ArtifactSlotOpen
	public void RequestArtifactSlotOpen( Protocol.REQ_ArtifactSlotOpen data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_ArtifactSlotOpen, Protocol.RES_ArtifactSlotOpen>(data, NetRecvManager.gsa.ࡨ, null );
	}

	// RES_ArtifactEquip
	public void RequestArtifactEquip( Protocol.REQ_ArtifactEquip data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_ArtifactEquip, Protocol.RES_ArtifactEquip>(data, NetRecvManager.gsa.ࢼ, null );
	}

	public void RequestEquipNewWeapon( Protocol.REQ_EquipNewWeapon data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_EquipNewWeapon, Protocol.RES_EquipNewWeapon>(data, NetRecvManager.gsa.ࣉ, null );
	}
	// RES_BuyCharacter
	public void RequestBuyCharacter( Protocol.REQ_BuyCharacter data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_BuyCharacter, Protocol.RES_BuyCharacter>(data, NetRecvManager.gsa.ࢲ, null );
	}
	// RES_BuyPet
	public void RequestBuyPet( Protocol.REQ_BuyPet data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_BuyPet, Protocol.RES_BuyPet>(data, NetRecvManager.gsa.ࣈ, null );
	}
	// RES_BuyArtifact
	public void RequestBuyArtifact( Protocol.REQ_BuyArtifact data )
	{
		WaitNetworkManager.grw.dcb();
		// Artifact and weapon purchases and enchants each pass their own failure handler.
		// Character and pet purchases pass null.
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_BuyArtifact, Protocol.RES_BuyArtifact>(data, NetRecvManager.gsa.dfa, NetRevcFailManager.ࡒ.ࡵ );
	}

	// RES_BuyNewWeapon
	public void RequestBuyNewWeapon( Protocol.REQ_BuyNewWeapon data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_BuyNewWeapon, Protocol.RES_BuyNewWeapon>(data, NetRecvManager.gsa.dfb, NetRevcFailManager.ࡒ.ࣄ);
	}

	// RES_ArtifactEnchant
	public void RequestArtifactEnchant( Protocol.REQ_ArtifactEnchant data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_ArtifactEnchant, Protocol.RES_ArtifactEnchant>(data, NetRecvManager.gsa.ࢄ, NetRevcFailManager.ࡒ.dek);
	}

	// RES_NewWeaponEnchant
	public void RequestNewWeaponEnchant( Protocol.REQ_NewWeaponEnchant data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_NewWeaponEnchant, Protocol.RES_NewWeaponEnchant>(data, NetRecvManager.gsa.dfc, NetRevcFailManager.ࡒ.dem);
	}

	// RES_UpgradeCharacter
	public void RequestUpgradeCharacter( Protocol.REQ_UpgradeCharacter data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_UpgradeCharacter, Protocol.RES_UpgradeCharacter>(data, NetRecvManager.gsa.dfd, null );
	}
	// RES_UpgradePet
	public void RequestUpgradePet( Protocol.REQ_UpgradePet data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_UpgradePet, Protocol.RES_UpgradePet>(data, NetRecvManager.gsa.ࢁ, null );
	}
	// RES_SelectCharacter
	public void RequestSelectCharacter( Protocol.REQ_SelectCharacter data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_SelectCharacter, Protocol.RES_SelectCharacter>(data, NetRecvManager.gsa.ࡔ, null );
	}
	// RES_SelectPet
	public void RequestSelectPet( Protocol.REQ_SelectPet data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_SelectPet, Protocol.RES_SelectPet>(data, NetRecvManager.gsa.dfe, null );
	}

	// RES_BuyStoreItem
	public void RequestBuyStoreItem( Protocol.REQ_BuyStoreItem data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_BuyStoreItem, Protocol.RES_BuyStoreItem>(data, NetRecvManager.gsa.dff, null );
	}

	// RES_UpgradeAccountAbillity
	public void RequestUpgradeAccountAbillity( Protocol.REQ_UpgradeAccountAbillity data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_UpgradeAccountAbillity, Protocol.RES_UpgradeAccountAbillity>(data, NetRecvManager.gsa.ࠏ, null);
	}

	// RES_UserDetail
	public void RequestUserDetail( Protocol.REQ_UserDetail data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_UserDetail, Protocol.RES_UserDetail>(data, NetRecvManager.gsa.dfg, null );
	}

	//RES_Tick
	public void RequestTick( Protocol.REQ_Tick data )
	{
		// Tick makes no WaitNetworkManager call, unlike the gameplay requests around it that do.
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Tick, Protocol.RES_Tick>(data, NetRecvManager.gsa.ࢵ, null );
	}

	// REQ_Finish send
	public void RequestFinish( Protocol.REQ_Finish data )
	{
		WaitNetworkManager.grw.dcb();
		
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Finish, Protocol.RES_Finish>(data, NetRecvManager.gsa.dfh, NetRevcFailManager.ࡒ.ࠏ);
	}

	// RES_BuyCrystal
	public void RequestBuyCrystal( Protocol.REQ_BuyCrystal data )
	{
		WaitNetworkManager.grw.dcb();
		// BuyCrystal, BuyGold, BuyHeart and BuyKey share the same failure handler,
		// NetRevcFailManager.ࡒ.dep. Their success handlers are all different.
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_BuyCrystal, Protocol.RES_BuyCrystal>(data, NetRecvManager.gsa.ࡑ, NetRevcFailManager.ࡒ.dep);
	}

	// RES_BuyGold
	public void RequestBuyGold( Protocol.REQ_BuyGold data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_BuyGold, Protocol.RES_BuyGold>(data, NetRecvManager.gsa.dfi, NetRevcFailManager.ࡒ.dep );
	}

	// RES_BuyHeart
	public void RequestBuyHeart( Protocol.REQ_BuyHeart data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_BuyHeart, Protocol.RES_BuyHeart>(data, NetRecvManager.gsa.ࢅ, NetRevcFailManager.ࡒ.dep );
	}

	// RES_BuyKey
	public void RequestBuyKey( Protocol.REQ_BuyKey data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_BuyKey, Protocol.RES_BuyKey>(data, NetRecvManager.gsa.ࢭ, NetRevcFailManager.ࡒ.dep );
	}

	// RES_Message
	public void RequestMessageList( Protocol.REQ_Message data )
	{ 
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Message, Protocol.RES_Message>(data, NetRecvManager.gsa.dfj, null);
	}

	// RES_MCount
	public void RequestMessageCount( Protocol.REQ_MCount data )
	{ 
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_MCount, Protocol.RES_MCount>(data, NetRecvManager.gsa.dfk, null);
	}

	// RES_Accept
	public void RequestMessageAccept( Protocol.REQ_Accept data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Accept, Protocol.RES_Accept>(data, NetRecvManager.gsa.dfl, null );
	}

	// RES_Accept
	public void RequestMessageAcceptAll( Protocol.REQ_Accept data )
	{
		// This uses the same REQ_Accept and RES_Accept types as RequestMessageAccept but makes no
		// WaitNetworkManager call and routes the reply to a different success handler.
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Accept, Protocol.RES_Accept>(data, NetRecvManager.gsa.ࢪ, null);
	}

	// RES_CheckIn
	public void RequestCheckIn( Protocol.REQ_CheckIn data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_CheckIn, Protocol.RES_CheckIn>(data, NetRecvManager.gsa.dfm, NetRevcFailManager.ࡒ.ࡕ);
	}
	// REQ_Invite send
	public void RequestInvite( Protocol.REQ_Invite data )
	{
		WaitNetworkManager.grw.dcb();
		
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Invite, Protocol.RES_Invite>(data, NetRecvManager.gsa.dfn, null);
	}
	// RES_Heart
	public void RequestHeartNotWait( Protocol.REQ_Heart data )
	{
		// This is the same request as RequestHeart but without the WaitNetworkManager call. The
		// reply goes to a different success handler.
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Heart, Protocol.RES_Heart>(data, NetRecvManager.gsa.dfo, null);
	}

	// RES_Heart
	public void RequestHeart( Protocol.REQ_Heart data )
	{
		// This is the waiting variant of the heart request. Its success handler differs from the
		// one in RequestHeartNotWait.
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Heart, Protocol.RES_Heart>(data, NetRecvManager.gsa.ࠤ, null);
	}


	// REQ_LotteryRune send
	public void RequestLotteryRune( Protocol.REQ_LotteryRune data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_LotteryRune, Protocol.RES_LotteryRune>(data, NetRecvManager.gsa.dfp, NetRevcFailManager.ࡒ.ࠄ);
	}

	// REQ_StageInfo send
	public void RequestStage( Protocol.REQ_StageInfo data )
	{
		WaitNetworkManager.grw.dcb();
		
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_StageInfo, Protocol.RES_StageInfo>(data, NetRecvManager.gsa.ࠆ, null);
	}

	// REQ_StoreList send
	public void RequestStoreList( Protocol.REQ_StoreList data )
	{
		WaitNetworkManager.grw.dcb();
		
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_StoreList, Protocol.RES_StoreList>(data, NetRecvManager.gsa.ࡵ, null);
	}

	// REQ_SentList send
	public void RequestSentList( Protocol.REQ_SentList data )
	{
		WaitNetworkManager.grw.dcb();
		
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_SentList, Protocol.RES_SentList>(data, NetRecvManager.gsa.dfq, null);
	}

	// REQ_Leave send
	public void RequestLeave( Protocol.REQ_Leave data )
	{
		WaitNetworkManager.grw.dcb();
		
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Leave, Protocol.RES_Leave>(data, NetRecvManager.gsa.ࠔ, null);
	}

	// REQ_Proud send
	public void RequestProud( Protocol.REQ_Proud data )
	{
		WaitNetworkManager.grw.dcb();
		
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Proud, Protocol.RES_Proud>(data, NetRecvManager.gsa.dfr, NetRevcFailManager.ࡒ.deq);
	}

	// REQ_GiveCrystal send
	public void RequestGiveCrystal( Protocol.REQ_GiveCrystal data )
	{
		WaitNetworkManager.grw.dcb();
		
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_GiveCrystal, Protocol.RES_GiveCrystal>(data, NetRecvManager.gsa.ࢎ, NetRevcFailManager.ࡒ.ࢌ);
	}

	// REQ_Option send
	public void RequestOption( Protocol.REQ_Option data )
	{
		WaitNetworkManager.grw.dcb();
		
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Option, Protocol.RES_Option>(data, NetRecvManager.gsa.ࡦ, null);
	}

	// REQ_StageRank send
	public void RequestStageRank( Protocol.REQ_StageRank data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_StageRank, Protocol.RES_StageRank>(data, NetRecvManager.gsa.dfs, null);
	}
	
	// REQ_WorldInfo send
	public void RequestWorldInfo( Protocol.REQ_WorldInfo data )
	{
		// WorldInfo makes no WaitNetworkManager call.
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_WorldInfo, Protocol.RES_WorldInfo>(data, NetRecvManager.gsa.dft, null);
	}
	
	// RES_ArtifactUnEquip
	public void RequestArtifactUnEquip( Protocol.REQ_ArtifactUnEquip data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_ArtifactUnEquip, Protocol.RES_ArtifactUnEquip>(data, NetRecvManager.gsa.dfu, null );
	}

	// RES_Coupon
	public void RequestCoupon( Protocol.REQ_Coupon data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Coupon, Protocol.RES_Coupon>(data, NetRecvManager.gsa.dfv, null );
	}

	// RES_Relay
	public void RequestRelay( Protocol.REQ_Relay data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Relay, Protocol.RES_Relay>(data, NetRecvManager.gsa.dfw, NetRevcFailManager.ࡒ.ࠨ );
	}

	// RES_Nick
	public void RequestNick( Protocol.REQ_Nick data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Nick, Protocol.RES_Nick>(data, NetRecvManager.gsa.dfx, NetRevcFailManager.ࡒ.dej);
	}

	// RES_StageSummon
	public void RequestStageSummon( Protocol.REQ_StageSummon data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_StageSummon, Protocol.RES_StageSummon>(data, NetRecvManager.gsa.ࢬ, null);
	}
	// RES_StageSummonItem
	public void RequestStageSummonItem( Protocol.REQ_StageSummonItem data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_StageSummonItem, Protocol.RES_StageSummonItem>(data, NetRecvManager.gsa.dfy, null);
	}
	// REQ_UnlockInfo
	public void RequestStageUnLockInfo( Protocol.REQ_UnlockInfo data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_UnlockInfo, Protocol.RES_UnlockInfo>(data, NetRecvManager.gsa.ࠃ, null);
	}

	public void RequestStageUnLock( Protocol.REQ_UnlockStage data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_UnlockStage, Protocol.RES_UnlockStage>(data, NetRecvManager.gsa.dfz, null);
	}

	public void RequestCallFriend( Protocol.REQ_CallFriend data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_CallFriend, Protocol.RES_CallFriend>(data, NetRecvManager.gsa.dga, NetRevcFailManager.ࡒ.ࢧ);
	}

	// RES_Rank
	public void RequestRank( Protocol.REQ_Rank data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Rank, Protocol.RES_Rank>(data, NetRecvManager.gsa.dgb, null);
	}
	public void RequestRankReward( Protocol.REQ_RankReward data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_RankReward, Protocol.RES_RankReward>(data, NetRecvManager.gsa.dgc, null);
	}

	// RES_Review
	public void RequestReview( Protocol.REQ_Review data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Review, Protocol.RES_Review>(data, NetRecvManager.gsa.ࡶ, null);
	}

	// RES_Check
	public void RequestCheck( Protocol.REQ_Check data )
	{
		// Check makes no WaitNetworkManager call and passes null, so it has no dedicated failure
		// handler.
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Check, Protocol.RES_Check>(data, NetRecvManager.gsa.ࠕ, null);
	}

	// Request Friend
	public void RequestFriendRequest( Protocol.REQ_Request data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Request, Protocol.RES_Request>(data, NetRecvManager.gsa.dgd, null);
	}

	public void RequestRecommend( Protocol.REQ_Recommend data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Recommend, Protocol.RES_Recommend>(data, NetRecvManager.gsa.dge, NetRevcFailManager.ࡒ.ࡍ);
	}

	public void RequestShockReward( Protocol.REQ_ShockReward data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_ShockReward, Protocol.RES_ShockReward>(data, NetRecvManager.gsa.ࢯ, NetRevcFailManager.ࡒ.der );
	}

	public void RequestMaintenance( Protocol.REQ_Maintenance data )
	{
		WaitNetworkManager.grw.dcb();
		NetPlayManager.ࡅ.RequestCommand<Protocol.REQ_Maintenance, Protocol.RES_Maintenance>(data, NetRecvManager.gsa.dgf, null );
	}

	/// <summary>
	/// This forwards to RequestVer unchanged.
	/// </summary>
	public void Sned_Ver( Protocol.REQ_Ver data )
	{
		RequestVer(data);
	}
	
	public void Send_Join( Protocol.REQ_Join data )
	{
		RequestJoin(data);
	}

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

	public void Send_ArtifactEqip( Protocol.REQ_ArtifactEquip data )
	{
		RequestArtifactEquip(data);
	}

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
	/// This forwards to the variant that makes no WaitNetworkManager call. Send_MessageAccept takes
	/// the same argument type but uses the waiting path.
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
	/// This forwards to the variant that makes no WaitNetworkManager call. Send_Heart uses the
	/// waiting one.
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
	/// This forwards to RequestFriendRequest. The Request method's name differs from this one's.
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

	public void Send_Maintenance( Protocol.REQ_Maintenance data )
	{
		RequestMaintenance(data);
	}
}
