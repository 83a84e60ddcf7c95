/*
 * Routes each decoded server reply to the game's receive logic and, for many replies, reports
 * analytics events. Each public Recv_ method passes its reply object unchanged to the matching
 * Handle method. That method usually hides the network wait indicator, hands the reply to
 * GameNetRecvWrapperManager.Instance and then sends ADBrixManager events. The analytics steps run
 * after the wrapper call and read Global.CurrentPlayerInfo, so they see player state as the
 * wrapper left it. All calls go through the one object returned by Instance, and the class keeps
 * no state besides that reference.
 */
using UnityEngine;

public class NetRecvManager
{
  /// <summary>
  /// Holds the shared object; it stays null until Instance is first read and is never set back to
  /// null in this class.
  /// </summary>
  private static NetRecvManager instance;

  /// <summary>
  /// Creates the object on the first read and returns that same object on every later read, so all
  /// Recv_ callers share one dispatcher.
  /// </summary>
  public static NetRecvManager Instance
  {
    get
    {
      if (instance == null)
      {
        instance = new NetRecvManager();
      }
      return instance;
    }
  }

  /// <summary>
  /// Unlike most handlers here, this one does not call WaitNetworkManager.Instance.Hide, so the
  /// wait indicator is left as it is when the version reply arrives.
  /// </summary>
  public void HandleVer(Protocol.RES_Ver res_ver)
  {
    GameNetRecvWrapperManager.Instance.RecvVer(res_ver);
  }

  /// <summary>
  /// Shows the pattern most handlers follow: Hide runs first, then the wrapper call. The wait
  /// indicator is therefore already hidden when the wrapper's receive method starts.
  /// </summary>
  public void HandleJoin(Protocol.RES_Join res_join)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvJoin(res_join);
  }

  /// <summary>
  /// Hides the indicator, lets the wrapper process the reply, and then reports the player's ID in
  /// that order.
  /// </summary>
  public void HandleAuth(Protocol.RES_Auth res_auth)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvAuth(res_auth);
    // Sent after RecvAuth has handled the auth reply, so it reports kakaoID as RecvAuth leaves it.
    ADBrixManager.GetInstance().SendUserId(Global.CurrentPlayerInfo.kakaoID);
  }

  public void HandleInit(Protocol.RES_Init res_init)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvInit(res_init);
  }

  /// <summary>
  /// HandleFriend and HandleFriendRefresh take the same RES_Friend type but reach different wrapper
  /// methods. Which path runs is chosen only by which Recv_ entry point the caller uses, not by
  /// anything in the reply.
  /// </summary>
  public void HandleFriend(Protocol.RES_Friend res_friend)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvFriend(res_friend);
  }

  /// <summary>
  /// Refresh path for the same friend reply type; it differs from HandleFriend only in the wrapper
  /// method it calls.
  /// </summary>
  public void HandleFriendRefresh(Protocol.RES_Friend res_friend)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvFriendRefresh(res_friend);
  }

  public void HandleScore(Protocol.RES_Score res_score)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvScore(res_score);
  }

  /// <summary>
  /// The stage start retention event is sent after the wrapper call, with the stage ID turned into
  /// a string by ToString.
  /// </summary>
  public void HandleStart(Protocol.RES_Start res_start)
  {
    WaitNetworkManager.Instance.Hide();
    // Both the wrapper call and the stage start event use the stage start reply; the event reads
    // selectStageID only after RecvStart has run.
    GameNetRecvWrapperManager.Instance.RecvStart(res_start);

    //----adbrix----
    ADBrixManager.GetInstance().SendRetention("StageStart", Global.CurrentPlayerInfo.selectStageID.ToString());
    //----adbrix----
  }

  /// <summary>
  /// After the wrapper runs, the player's crystal count is compared with the reply's Crystal field.
  /// The one-time crystal slot-open event is sent only when they differ. For example, a player
  /// count of 50 with a reply of 40 sends it, while 50 and 50 sends nothing. Unlike the purchase
  /// handlers below, there is no fallback event when the values match.
  /// </summary>
  public void HandleArtifactSlotOpen(Protocol.RES_ArtifactSlotOpen res_artifactslotopen)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvArtifactSlotOpen(res_artifactslotopen);

    //-------adbrix---------
    if (Global.CurrentPlayerInfo.user.Crystal != res_artifactslotopen.Crystal)
    {
      ADBrixManager.GetInstance().SendUA("OneTimeSlotOpenCrystal", string.Empty);
    }
    //-------adbrix---------
  }

  public void HandleArtifactEquip(Protocol.RES_ArtifactEquip res_artifactequip)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvArtifactEquip(res_artifactequip);
  }

  public void HandleNewWeaponEquip(Protocol.RES_EquipNewWeapon res_weaponequip)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvNewWeaponEquip(res_weaponequip);
  }

  /// <summary>
  /// Sends the one-time character purchase event every time this reply is handled; nothing in the
  /// reply is checked first.
  /// </summary>
  public void HandleBuyCharacter(Protocol.RES_BuyCharacter res_buycharacter)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvBuyCharacter(res_buycharacter);

    //-------adbrix---------
    ADBrixManager.GetInstance().SendUA("OneTimeBuyCharacter", string.Empty);
    //-------adbrix---------
  }

  /// <summary>
  /// Same shape as the character purchase: an unconditional one-time pet purchase event after the
  /// wrapper call.
  /// </summary>
  public void HandleBuyPet(Protocol.RES_BuyPet res_buypet)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvBuyPet(res_buypet);

    //-------adbrix---------
    ADBrixManager.GetInstance().SendUA("OneTimeBuyPet", string.Empty);
    //-------adbrix---------
  }

  /// <summary>
  /// Picks one of two events by comparing crystal counts after the wrapper has run. If the player's
  /// Crystal differs from the reply's Crystal, the crystal variant is sent; otherwise the plain one
  /// is. With 120 held and 100 in the reply, "OneTimeBuyArtifactCrystal" goes out; with 100 and
  /// 100, "OneTimeBuyArtifact" does. Exactly one of the two is sent per reply.
  /// </summary>
  public void HandleBuyArtifact(Protocol.RES_BuyArtifact res_symbol)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvBuyArtifact(res_symbol);

    //-------adbrix---------
    if (Global.CurrentPlayerInfo.user.Crystal != res_symbol.Crystal)
    {
      ADBrixManager.GetInstance().SendUA("OneTimeBuyArtifactCrystal", string.Empty);
    }
    else
    {
      ADBrixManager.GetInstance().SendUA("OneTimeBuyArtifact", string.Empty);
    }
    //-------adbrix---------
  }

  /// <summary>
  /// Uses the same two-way crystal comparison as the artifact purchase, but with the weapon event
  /// names; exactly one event is sent per reply.
  /// </summary>
  public void HandleBuyNewWeapon(Protocol.RES_BuyNewWeapon res_weapon)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvBuyNewWeapon(res_weapon);

    //-------adbrix---------
    if (Global.CurrentPlayerInfo.user.Crystal != res_weapon.Crystal)
    {
      ADBrixManager.GetInstance().SendUA("OneTimeBuyWeaponCrystal", string.Empty);
    }
    else
    {
      ADBrixManager.GetInstance().SendUA("OneTimeBuyWeapon", string.Empty);
    }
    //-------adbrix---------
  }

  /// <summary>
  /// Artifact enchant sends a single event with no crystal comparison, unlike the weapon enchant
  /// handler that follows.
  /// </summary>
  public void HandleArtifactEnchant(Protocol.RES_ArtifactEnchant res_artifactinchant)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvArtifactEnchant(res_artifactinchant);

    //-------adbrix---------
    ADBrixManager.GetInstance().SendUA("OneTimeEnchantArtifact", string.Empty);
    //-------adbrix---------
  }

  /// <summary>
  /// The comparison lists its operands in the opposite order to the purchase handlers, but it is
  /// the same inequality. A difference sends the crystal upgrade event, and equality sends the
  /// plain upgrade event.
  /// </summary>
  public void HandleNewWeaponEnchant(Protocol.RES_NewWeaponEnchant res_weaponinchant)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvNewWeaponEnchant(res_weaponinchant);

    //-------adbrix---------
    if (res_weaponinchant.Crystal != Global.CurrentPlayerInfo.user.Crystal)
    {
      ADBrixManager.GetInstance().SendUA("OneTimeUpgradeWeaponCrystal", string.Empty);
    }
    else
    {
      ADBrixManager.GetInstance().SendUA("OneTimeUpgradeWeapon", string.Empty);
    }
    //-------adbrix---------
  }

  /// <summary>
  /// Sends two events after the wrapper. The retention event's label is OldCharID taken from the
  /// reply itself, not from Global.CurrentPlayerInfo.
  /// </summary>
  public void HandleUpgradeCharacter(Protocol.RES_UpgradeCharacter res_upgradecharacter)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvUpgradeCharacter(res_upgradecharacter);

    //-------adbrix---------
    ADBrixManager.GetInstance().SendUA("OneTimeUpgradeCharacter", string.Empty);
    ADBrixManager.GetInstance().SendRetention("CharacterUpgrade", res_upgradecharacter.OldCharID.ToString());
    //-------adbrix---------
  }

  /// <summary>
  /// Mirrors the character upgrade: a one-time event, then a retention event labelled with the
  /// reply's OldPetID converted by ToString.
  /// </summary>
  public void HandleUpgradePet(Protocol.RES_UpgradePet res_upgradepet)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvUpgradePet(res_upgradepet);

    //-------adbrix---------
    ADBrixManager.GetInstance().SendUA("OneTimeUpgradePet", string.Empty);
    ADBrixManager.GetInstance().SendRetention("PetUpgrade", res_upgradepet.OldPetID.ToString());
    //-------adbrix---------
  }

  public void HandleSelectCharacter(Protocol.RES_SelectCharacter res_selectcharacter)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvSelectCharacter(res_selectcharacter);
  }

  public void HandleSelectPet(Protocol.RES_SelectPet res_selectpet)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvSelectPet(res_selectpet);
  }

  /// <summary>
  /// The retention label is the purchased ItemID taken from the reply, sent after the one-time
  /// store purchase event.
  /// </summary>
  public void HandleBuyStoreItem(Protocol.RES_BuyStoreItem res_buystoreitem)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvBuyStoreItem(res_buystoreitem);

    //-------adbrix---------
    ADBrixManager.GetInstance().SendUA("OneTimeBuyStoreItem", string.Empty);
    ADBrixManager.GetInstance().SendRetention("ItemBuyStoreItem", res_buystoreitem.ItemID.ToString());
    //-------adbrix---------
  }

  public void HandleUpgradeAccountAbillity(Protocol.RES_UpgradeAccountAbillity res_abillity)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvUpgradeAccountAbillity(res_abillity);
  }

  public void HandleUserDetail(Protocol.RES_UserDetail res_userdetail)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvUserDetail(res_userdetail);
  }

  /// <summary>
  /// Does not hide the wait indicator. The tick reply goes straight to the wrapper, so receiving it
  /// does not affect any wait indicator shown for another request.
  /// </summary>
  public void HandleTick(Protocol.RES_Tick res_tick)
  {
    GameNetRecvWrapperManager.Instance.RecvTick(res_tick);
  }

  /// <summary>
  /// Branches on the reply's IsStageComplete after the wrapper has run. On true it sends a
  /// stage-clear event and a "StageEnd" retention event, two calls in all. On false it sends only
  /// "StageFail". Both branches label the event with selectStageID read from
  /// Global.CurrentPlayerInfo at that moment.
  /// </summary>
  public void HandleFinish(Protocol.RES_Finish res_finish)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvFinish(res_finish);

    //----adbrix----
    if (res_finish.IsStageComplete)
    {
      ADBrixManager.GetInstance().SendStageClear(Global.CurrentPlayerInfo.selectStageID);
      ADBrixManager.GetInstance().SendRetention("StageEnd", Global.CurrentPlayerInfo.selectStageID.ToString());
    }
    else
    {
      ADBrixManager.GetInstance().SendRetention("StageFail", Global.CurrentPlayerInfo.selectStageID.ToString());
    }
    //----adbrix----
  }

  /// <summary>
  /// The wrapper call runs first and is unaffected by the lookup. The store row is found by the
  /// reply's StoreID. When GetById returns null, neither the one-time event nor the purchase event
  /// is sent. When a row is found, the purchase event uses its Name_ENG field as the product name.
  /// </summary>
  public void HandleBuyCrystal(Protocol.RES_BuyCrystal res_buycrystal)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvBuyCrystal(res_buycrystal);
    DBC_Store_List dBC_Store_List = DBC_Store_List.GetById(res_buycrystal.StoreID);

    //---adbrix---
    if (dBC_Store_List != null)
    {
      ADBrixManager.GetInstance().SendUA("OneTimeBuyCrystal", string.Empty);
      ADBrixManager.GetInstance().SendPurchase(dBC_Store_List.Name_ENG, string.Empty);
    }
    //---adbrix---
  }

  /// <summary>
  /// The retention label here is the reply's StoreID, not an item ID. Both events are sent whatever
  /// the reply contains.
  /// </summary>
  public void HandleBuyGold(Protocol.RES_BuyGold res_buygold)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvBuyGold(res_buygold);

    //---------adbrix----------
    ADBrixManager.GetInstance().SendUA("OneTimeBuyGold", string.Empty);
    ADBrixManager.GetInstance().SendRetention("ItemGoldBuy", res_buygold.StoreID.ToString());
    //---------adbrix----------
  }

  /// <summary>
  /// Same shape as the gold purchase: a one-time event plus a retention event labelled with the
  /// reply's StoreID.
  /// </summary>
  public void HandleBuyHeart(Protocol.RES_BuyHeart res_buyheart)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvBuyHeart(res_buyheart);

    //-----------adbrix----------
    ADBrixManager.GetInstance().SendUA("OnetimeBuyHeart", string.Empty);
    ADBrixManager.GetInstance().SendRetention("ItemHeartBuy", res_buyheart.StoreID.ToString());
    //-----------adbrix----------
  }

  /// <summary>
  /// Key purchases are forwarded with no analytics events, unlike the gold and heart purchases
  /// above.
  /// </summary>
  public void HandleBuyKey(Protocol.RES_BuyKey res_buykey)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvBuyKey(res_buykey);
  }

  public void HandleMessageList(Protocol.RES_Message res_message)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvMessageList(res_message);
  }

  public void HandleMessageCount(Protocol.RES_MCount res_messageCount)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvMessageCount(res_messageCount);
  }

  /// <summary>
  /// Labels the retention event with the reply's ItemType converted by ToString, after the wrapper
  /// has processed the accepted message.
  /// </summary>
  public void HandleMessageAccept(Protocol.RES_Accept res_accept)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvMessageAccept(res_accept);

    //----adbrix----
    ADBrixManager.GetInstance().SendRetention("MailObtain", res_accept.ItemType.ToString());
    //----adbrix----
  }

  /// <summary>
  /// Shares RES_Accept with the single-accept handler but skips Hide. It reports one retention
  /// event with an empty label instead of an item type.
  /// </summary>
  public void HandleMessageAcceptAll(Protocol.RES_Accept res_accept)
  {
    GameNetRecvWrapperManager.Instance.RecvMessageAcceptAll(res_accept);

    //----adbrix----
    ADBrixManager.GetInstance().SendRetention("MailObtainAll", string.Empty);
    //----adbrix----
  }

  /// <summary>
  /// After the wrapper, sends a check-in retention event with an empty label, so no detail from the
  /// reply is reported.
  /// </summary>
  public void HandleCheckIn(Protocol.RES_CheckIn res_checkin)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvCheckIn(res_checkin);

    //-----adbrix-----
    ADBrixManager.GetInstance().SendRetention("CheckIn", string.Empty);
    //-----adbrix-----
  }

  /// <summary>
  /// Sends two events per invite reply, a one-time event and then a retention event, both with
  /// empty labels.
  /// </summary>
  public void HandleInvite(Protocol.RES_Invite res_invite)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvInvite(res_invite);

    //------adbrix-----
    ADBrixManager.GetInstance().SendUA("OneTimeInvite", string.Empty);
    ADBrixManager.GetInstance().SendRetention("KakaoInvite", string.Empty);
    //------adbrix-----
  }

  /// <summary>
  /// Both heart handlers call the same wrapper method, RecvHeart. This variant neither hides the
  /// wait indicator nor sends any analytics, so it changes nothing beyond what the wrapper does.
  /// </summary>
  public void HandleHeartNotWait(Protocol.RES_Heart res_heart)
  {
    GameNetRecvWrapperManager.Instance.RecvHeart(res_heart);
  }

  /// <summary>
  /// The waiting variant of the heart reply: it hides the indicator, forwards, then sends the two
  /// heart events.
  /// </summary>
  public void HandleHeart(Protocol.RES_Heart res_heart)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvHeart(res_heart);

    //-------adbrix---------
    ADBrixManager.GetInstance().SendUA("OneTimeHeart", string.Empty);
    ADBrixManager.GetInstance().SendRetention("HeartSend", string.Empty);
    //-------adbrix---------
  }

  /// <summary>
  /// Uses the same crystal comparison as the weapon purchase. A differing count after the wrapper
  /// sends the crystal lottery event; equal counts send the plain lottery event.
  /// </summary>
  public void HandleLotteryRune(Protocol.RES_LotteryRune res_lotteryrune)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvLotteryRune(res_lotteryrune);

    //-------adbrix-------
    if (res_lotteryrune.Crystal != Global.CurrentPlayerInfo.user.Crystal)
    {
      ADBrixManager.GetInstance().SendUA("OneTimeLotteryRuneCrystal", string.Empty);
    }
    else
    {
      ADBrixManager.GetInstance().SendUA("OneTimeLotteryRune", string.Empty);
    }
    //-------adbrix-------
  }

  public void HandleStage(Protocol.RES_StageInfo res_stage)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvStage(res_stage);
  }

  public void HandleStoreList(Protocol.RES_StoreList res_storelist)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvStoreList(res_storelist);
  }

  public void HandleSentList(Protocol.RES_SentList res_sentlist)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvSentList(res_sentlist);
  }

  public void HandleLeave(Protocol.RES_Leave res_leave)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvLeave(res_leave);
  }

  public void HandleProud(Protocol.RES_Proud res_proud)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvProud(res_proud);
  }

  // The tease has reached the friend; the profile closed when it was sent.
  public void HandleTease(Protocol.RES_Tease res_tease)
  {
    WaitNetworkManager.Instance.Hide();
  }

  /// <summary>
  /// Looks up the store row by the reply's StoreID as HandleBuyCrystal does. When a row is found it
  /// sends only the purchase event, with no one-time event. A null lookup sends nothing.
  /// </summary>
  public void HandleGiveCrystal(Protocol.RES_GiveCrystal res_giveCrystal)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvGiveCrystal(res_giveCrystal);

    DBC_Store_List dBC_Store_List = DBC_Store_List.GetById(res_giveCrystal.StoreID);

    //---adbrix---
    if (dBC_Store_List != null)
    {
      ADBrixManager.GetInstance().SendPurchase(dBC_Store_List.Name_ENG, string.Empty);
    }
    //---adbrix---
  }

  public void HandleOption(Protocol.RES_Option res_option)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvOption(res_option);
  }

  public void HandleStageRank(Protocol.RES_StageRank res_stagerank)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvStageRank(res_stagerank);
  }

  /// <summary>
  /// One of the handlers that leave the wait indicator alone; the world info reply goes straight to
  /// the wrapper.
  /// </summary>
  public void HandleWorldInfo(Protocol.RES_WorldInfo res_worldinfo)
  {
    GameNetRecvWrapperManager.Instance.RecvWorldInfo(res_worldinfo);
  }

  public void HandleArtifactUnEquip(Protocol.RES_ArtifactUnEquip res_ArtifactUnEquip)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvArtifactUnEquip(res_ArtifactUnEquip);
  }

  /// <summary>
  /// Sends the one-time coupon event every time after the wrapper call, whatever the reply holds.
  /// </summary>
  public void HandleCoupon(Protocol.RES_Coupon res_coupon)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvCoupon(res_coupon);

    //-------adbrix--------
    ADBrixManager.GetInstance().SendUA("OneTimeCoupon", string.Empty);
    //-------adbrix--------
  }

  public void HandleRelay(Protocol.RES_Relay res_relay)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvRelay(res_relay);
  }

  public void HandleNick(Protocol.RES_Nick res_nick)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvNick(res_nick);
  }

  /// <summary>
  /// Passes the reply to the wrapper's RecvSummon, whose name does not repeat the stage prefix. No
  /// analytics are sent for this reply.
  /// </summary>
  public void HandleStageSummon(Protocol.RES_StageSummon res_summon)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvSummon(res_summon);
  }

  /// <summary>
  /// Unlike HandleStageSummon, this summon-item path sends a "StageSummon" retention event with an
  /// empty label after the wrapper call.
  /// </summary>
  public void HandleStageSummonItem(Protocol.RES_StageSummonItem res_summonitem)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvSummonItem(res_summonitem);


    //----------adbrix-------
    ADBrixManager.GetInstance().SendRetention("StageSummon", string.Empty);
    //----------adbrix-------
  }

  public void HandleStageUnLockInfo(Protocol.RES_UnlockInfo res_unlockinfo)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvStageUnLockInfo(res_unlockinfo);
  }

  /// <summary>
  /// Only the stage unlock reply is reported; the unlock info reply above is forwarded without
  /// events.
  /// </summary>
  public void HandleStageUnLock(Protocol.RES_UnlockStage res_unlockstage)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvStageUnLock(res_unlockstage);

    //-----adbrix-----
    ADBrixManager.GetInstance().SendUA("OneTimeStageUnlock", string.Empty);
    //-----adbrix-----
  }

  /// <summary>
  /// Sends the one-time call-friend event unconditionally after the wrapper has handled the reply.
  /// </summary>
  public void HandleCallFriend(Protocol.RES_CallFriend res_callfriend)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvCallFriend(res_callfriend);

    //-----adbrix----
    ADBrixManager.GetInstance().SendUA("OneTimeCallFriend", string.Empty);
    //-----adbrix----
  }

  public void HandleRank(Protocol.RES_Rank res_rank)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvRank(res_rank);
  }

  public void HandleRankReward(Protocol.RES_RankReward res_rankreward)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvRankReward(res_rankreward);
  }

  public void HandleReview(Protocol.RES_Review res_review)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvReview(res_review);
  }

  /// <summary>
  /// Does not hide the wait indicator; the check reply is forwarded directly.
  /// </summary>
  public void HandleCheck(Protocol.RES_Check res_check)
  {
    GameNetRecvWrapperManager.Instance.RecvCheck(res_check);
  }

  public void HandleRequest(Protocol.RES_Request res_request)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvRequest(res_request);
  }

  public void HandleRecommend(Protocol.RES_Recommend res_recommend)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvRecommend(res_recommend);
  }

  public void HandleShockReward(Protocol.RES_ShockReward res_reward)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvShockReward(res_reward);
  }

  /// <summary>
  /// Hides the indicator before the wrapper handles the maintenance reply, as most handlers do.
  /// </summary>
  public void HandleMaintenance(Protocol.RES_Maintenance res_msg)
  {
    WaitNetworkManager.Instance.Hide();
    GameNetRecvWrapperManager.Instance.RecvMaintenance(res_msg);
  }



  /// <summary>
  /// Entry points for received replies. Each Recv_ method makes exactly one call to a Handle method
  /// with the same argument and adds nothing of its own, so all behaviour, including Hide and
  /// analytics, lives in the Handle methods.
  /// </summary>
  public void Recv_Ver(Protocol.RES_Ver res_ver)
  {
    this.HandleVer(res_ver);
  }

  public void Recv_Join(Protocol.RES_Join res_join)
  {
    this.HandleJoin(res_join);
  }

  public void Recv_Auth(Protocol.RES_Auth res_auth)
  {
    this.HandleAuth(res_auth);
  }

  public void Recv_Init(Protocol.RES_Init res_init)
  {
    this.HandleInit(res_init);
  }

  public void Recv_Friend(Protocol.RES_Friend res_friend)
  {
    this.HandleFriend(res_friend);
  }

  public void Recv_FriendRefresh(Protocol.RES_Friend res_friend)
  {
    this.HandleFriendRefresh(res_friend);
  }

  public void Recv_Score(Protocol.RES_Score res_score)
  {
    this.HandleScore(res_score);
  }

  public void Recv_Start(Protocol.RES_Start res_start)
  {
    this.HandleStart(res_start);
  }

  public void Recv_ArtifactSlotOpen(Protocol.RES_ArtifactSlotOpen res_artifactslotopen)
  {
    this.HandleArtifactSlotOpen(res_artifactslotopen);
  }

  public void Recv_ArtifactEquip(Protocol.RES_ArtifactEquip res_artifactequip)
  {
    this.HandleArtifactEquip(res_artifactequip);
  }

  public void Recv_NewWeaponEquip(Protocol.RES_EquipNewWeapon res_weaponequip)
  {
    this.HandleNewWeaponEquip(res_weaponequip);
  }

  public void Recv_BuyCharacter(Protocol.RES_BuyCharacter res_buycharacter)
  {
    this.HandleBuyCharacter(res_buycharacter);
  }

  public void Recv_BuyPet(Protocol.RES_BuyPet res_buypet)
  {
    this.HandleBuyPet(res_buypet);
  }

  public void Recv_BuyArtifact(Protocol.RES_BuyArtifact res_symbol)
  {
    this.HandleBuyArtifact(res_symbol);
  }

  public void Recv_BuyNewWeapon(Protocol.RES_BuyNewWeapon res_weapon)
  {
    this.HandleBuyNewWeapon(res_weapon);
  }

  /// <summary>
  /// Forwards to HandleArtifactEnchant even though the two method names differ, so this pair cannot
  /// be matched by name alone.
  /// </summary>
  public void Recv_SymbolInchant(Protocol.RES_ArtifactEnchant res_artifactinchant)
  {
    this.HandleArtifactEnchant(res_artifactinchant);
  }

  /// <summary>
  /// Forwards to HandleNewWeaponEnchant; the entry name uses a different spelling from the
  /// handler's.
  /// </summary>
  public void Recv_NewWeaponInchant(Protocol.RES_NewWeaponEnchant res_weaponinchant)
  {
    this.HandleNewWeaponEnchant(res_weaponinchant);
  }

  public void Recv_UpgradeCharacter(Protocol.RES_UpgradeCharacter res_upgradecharacter)
  {
    this.HandleUpgradeCharacter(res_upgradecharacter);
  }

  public void Recv_UpgradePet(Protocol.RES_UpgradePet res_upgradepet)
  {
    this.HandleUpgradePet(res_upgradepet);
  }

  public void Recv_SelectCharacter(Protocol.RES_SelectCharacter res_selectcharacter)
  {
    this.HandleSelectCharacter(res_selectcharacter);
  }

  public void Recv_SelectPet(Protocol.RES_SelectPet res_selectpet)
  {
    this.HandleSelectPet(res_selectpet);
  }

  public void Recv_BuyStoreItem(Protocol.RES_BuyStoreItem res_buystoreitem)
  {
    this.HandleBuyStoreItem(res_buystoreitem);
  }

  public void Recv_UpgradeAccountAbillity(Protocol.RES_UpgradeAccountAbillity res_abillity)
  {
    this.HandleUpgradeAccountAbillity(res_abillity);
  }

  public void Recv_UserDetail(Protocol.RES_UserDetail res_userdetail)
  {
    this.HandleUserDetail(res_userdetail);
  }

  /// <summary>
  /// Goes to the tick handler, which skips Hide.
  /// </summary>
  public void Recv_Tick(Protocol.RES_Tick res_tick)
  {
      this.HandleTick(res_tick);
  }

  public void Recv_Finish(Protocol.RES_Finish res_finish)
  {
    this.HandleFinish(res_finish);
  }

  public void Recv_BuyCrystal(Protocol.RES_BuyCrystal res_buycrystal)
  {
    this.HandleBuyCrystal(res_buycrystal);
  }

  public void Recv_BuyGold(Protocol.RES_BuyGold res_buygold)
  {
    this.HandleBuyGold(res_buygold);
  }

  public void Recv_BuyHeart(Protocol.RES_BuyHeart res_buyheart)
  {
    this.HandleBuyHeart(res_buyheart);
  }

  public void Recv_BuyKey(Protocol.RES_BuyKey res_buykey)
  {
    this.HandleBuyKey(res_buykey);
  }

  public void Recv_MessageList(Protocol.RES_Message res_message)
  {
    this.HandleMessageList(res_message);
  }

  public void Recv_MessageCount(Protocol.RES_MCount res_messageCount)
  {
    this.HandleMessageCount(res_messageCount);
  }

  public void Recv_MessageAccept(Protocol.RES_Accept res_accept)
  {
    this.HandleMessageAccept(res_accept);
  }

  public void Recv_MessageAcceptAll(Protocol.RES_Accept res_accept)
  {
    this.HandleMessageAcceptAll(res_accept);
  }

  public void Recv_CheckIn(Protocol.RES_CheckIn res_checkin)
  {
    this.HandleCheckIn(res_checkin);
  }

  public void Recv_Invite(Protocol.RES_Invite res_invite)
  {
    this.HandleInvite(res_invite);
  }

  /// <summary>
  /// Reaches the heart handler that sends no events and leaves the wait indicator alone. Recv_Heart
  /// is the entry point for the other behaviour.
  /// </summary>
  public void Recv_HeartNotWait(Protocol.RES_Heart res_heart)
  {
    this.HandleHeartNotWait(res_heart);
  }

  /// <summary>
  /// Reaches HandleHeart, which hides the indicator and sends two analytics events after the shared
  /// RecvHeart call.
  /// </summary>
  public void Recv_Heart(Protocol.RES_Heart res_heart)
  {
      this.HandleHeart(res_heart);
  }

  public void Recv_LotteryRune(Protocol.RES_LotteryRune res_lotteryrune)
  {
    this.HandleLotteryRune(res_lotteryrune);
  }

  public void Recv_Stage(Protocol.RES_StageInfo res_stage)
  {
    this.HandleStage(res_stage);
  }

  public void Recv_StoreList(Protocol.RES_StoreList res_storelist)
  {
    this.HandleStoreList(res_storelist);
  }


  public void Recv_SentList(Protocol.RES_SentList res_sentlist)
  {
    this.HandleSentList(res_sentlist);
  }

  public void Recv_Leave(Protocol.RES_Leave res_leave)
  {
    this.HandleLeave(res_leave);
  }

  public void Recv_Proud(Protocol.RES_Proud res_proud)
  {
    this.HandleProud(res_proud);
  }

  public void Recv_GiveCrystal(Protocol.RES_GiveCrystal res_giveCrystal)
  {
    this.HandleGiveCrystal(res_giveCrystal);
  }

  public void Recv_Option(Protocol.RES_Option res_option)
  {
    this.HandleOption(res_option);
  }

  public void Recv_StageRank(Protocol.RES_StageRank res_stagerank)
  {
    this.HandleStageRank(res_stagerank);
  }

  public void Recv_WorldInfo(Protocol.RES_WorldInfo res_worldinfo)
  {
    this.HandleWorldInfo(res_worldinfo);
  }

  public void Recv_ArtifactUnEquip(Protocol.RES_ArtifactUnEquip res_ArtifactUnEquip)
  {
    this.HandleArtifactUnEquip(res_ArtifactUnEquip);
  }

  public void Recv_Coupon(Protocol.RES_Coupon res_coupon)
  {
    this.HandleCoupon(res_coupon);
  }

  public void Recv_Relay(Protocol.RES_Relay res_relay)
  {
    this.HandleRelay(res_relay);
  }

  public void Recv_Nick(Protocol.RES_Nick res_nick)
  {
    this.HandleNick(res_nick);
  }

  public void Recv_StageSummon(Protocol.RES_StageSummon res_summon)
  {
    this.HandleStageSummon(res_summon);
  }

  public void Recv_StageSummonItem(Protocol.RES_StageSummonItem res_summonitem)
  {
    this.HandleStageSummonItem(res_summonitem);
  }

  public void Recv_StageUnLockInfo(Protocol.RES_UnlockInfo res_unlockinfo)
  {
    this.HandleStageUnLockInfo(res_unlockinfo);
  }

  public void Recv_StageUnLock(Protocol.RES_UnlockStage res_unlockstage)
  {
    this.HandleStageUnLock(res_unlockstage);
  }

  public void Recv_CallFriend(Protocol.RES_CallFriend res_callfriend)
  {
    this.HandleCallFriend(res_callfriend);
  }

  public void Recv_Rank(Protocol.RES_Rank res_rank)
  {
    this.HandleRank(res_rank);
  }

  public void Recv_RankReward(Protocol.RES_RankReward res_rankreward)
  {
    this.HandleRankReward(res_rankreward);
  }

  public void Recv_Review(Protocol.RES_Review res_review)
  {
    this.HandleReview(res_review);
  }

  public void Recv_Check(Protocol.RES_Check res_check)
  {
    this.HandleCheck(res_check);
  }

  public void Recv_Request(Protocol.RES_Request res_request)
  {
      this.HandleRequest(res_request);
  }

  public void Recv_Recommend(Protocol.RES_Recommend res_recommend)
  {
    this.HandleRecommend(res_recommend);
  }

  public void Recv_ShockReward(Protocol.RES_ShockReward res_reward)
  {
    this.HandleShockReward(res_reward);
  }

  /// <summary>
  /// Last entry point; it forwards the maintenance reply to HandleMaintenance unchanged.
  /// </summary>
  public void Recv_Maintenance(Protocol.RES_Maintenance res_msg)
  {
    this.HandleMaintenance(res_msg);
  }
}
