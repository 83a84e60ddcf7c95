using TelvoRio.Net;
using TelvoRio.Net.OpCode;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Single shared receiver for server replies. Each Recv_ method forwards to the Handle method of
/// the same name; most Handle methods close the network wait indicator first, then pass the reply
/// to the wrapper, then report analytics.
/// </summary>
public class NetRecvManager
{
  /// <summary>
  /// Created on first access through Instance and reused afterwards; there is no locking around
  /// creation.
  /// </summary>
  private static NetRecvManager instance;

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
  /// The version reply does not close the wait indicator, unlike the login steps that follow it.
  /// </summary>
  public void HandleVer(Protocol.RES_Ver res_ver)
  {
    GameNetRecvWrapperManager.grd.csb(res_ver);
  }

  public void HandleJoin(Protocol.RES_Join res_join)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csc(res_join);
  }

  public void HandleAuth(Protocol.RES_Auth res_auth)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࢷ(res_auth);
    // Sent after ࢷ has handled the auth reply, so it reports gpm as ࢷ leaves it.
    ADBrixManager.__n4c549fc886831de6030e6859().__nc2af1c7f4bb596d6643f855e(Global.gno.gpm);
  }

  public void HandleInit(Protocol.RES_Init res_init)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csd(res_init);
  }

  public void HandleFriend(Protocol.RES_Friend res_friend)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.cse(res_friend);
  }

  public void HandleFriendRefresh(Protocol.RES_Friend res_friend)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࣇ(res_friend);
  }

  public void HandleScore(Protocol.RES_Score res_score)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csf(res_score);
  }

  public void HandleStart(Protocol.RES_Start res_start)
  {
    WaitNetworkManager.grw.ࡳ();
    // Both the wrapper call and the stage start event use the stage start reply; the event reads
    // gpt only after ࢱ has run.
    GameNetRecvWrapperManager.grd.ࢱ(res_start);

    //----adbrix----
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("StageStart", Global.gno.gpt.ToString());
    //----adbrix----
  }

  public void HandleArtifactSlotOpen(Protocol.RES_ArtifactSlotOpen res_artifactslotopen)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csg(res_artifactslotopen);

    //-------adbrix---------
    if (Global.gno.gpo.Crystal != res_artifactslotopen.Crystal)
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeSlotOpenCrystal", string.Empty);
    }
    //-------adbrix---------
  }

  public void HandleArtifactEquip(Protocol.RES_ArtifactEquip res_artifactequip)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csh(res_artifactequip);
  }

  public void HandleNewWeaponEquip(Protocol.RES_EquipNewWeapon res_weaponequip)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csj(res_weaponequip);
  }

  public void HandleBuyCharacter(Protocol.RES_BuyCharacter res_buycharacter)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࡣ(res_buycharacter);

    //-------adbrix---------
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeBuyCharacter", string.Empty);
    //-------adbrix---------
  }

  public void HandleBuyPet(Protocol.RES_BuyPet res_buypet)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csk(res_buypet);

    //-------adbrix---------
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeBuyPet", string.Empty);
    //-------adbrix---------
  }

  public void HandleBuyArtifact(Protocol.RES_BuyArtifact res_symbol)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࣅ(res_symbol);

    //-------adbrix---------
    if (Global.gno.gpo.Crystal != res_symbol.Crystal)
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeBuyArtifactCrystal", string.Empty);
    }
    else
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeBuyArtifact", string.Empty);
    }
    //-------adbrix---------
  }

  public void HandleBuyNewWeapon(Protocol.RES_BuyNewWeapon res_weapon)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csl(res_weapon);

    //-------adbrix---------
    if (Global.gno.gpo.Crystal != res_weapon.Crystal)
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeBuyWeaponCrystal", string.Empty);
    }
    else
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeBuyWeapon", string.Empty);
    }
    //-------adbrix---------
  }

  public void HandleArtifactEnchant(Protocol.RES_ArtifactEnchant res_artifactinchant)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csm(res_artifactinchant);

    //-------adbrix---------
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeEnchantArtifact", string.Empty);
    //-------adbrix---------
  }

  public void HandleNewWeaponEnchant(Protocol.RES_NewWeaponEnchant res_weaponinchant)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csn(res_weaponinchant);

    //-------adbrix---------
    if (res_weaponinchant.Crystal != Global.gno.gpo.Crystal)
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeUpgradeWeaponCrystal", string.Empty);
    }
    else
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeUpgradeWeapon", string.Empty);
    }
    //-------adbrix---------
  }

  public void HandleUpgradeCharacter(Protocol.RES_UpgradeCharacter res_upgradecharacter)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࡁ(res_upgradecharacter);

    //-------adbrix---------
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeUpgradeCharacter", string.Empty);
    // Reports the ID from before the upgrade (OldCharID), not the resulting character.
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("CharacterUpgrade", res_upgradecharacter.OldCharID.ToString());
    //-------adbrix---------
  }

  public void HandleUpgradePet(Protocol.RES_UpgradePet res_upgradepet)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.cso(res_upgradepet);

    //-------adbrix---------
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeUpgradePet", string.Empty);
    // Reports the ID from before the upgrade (OldPetID), not the resulting pet.
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("PetUpgrade", res_upgradepet.OldPetID.ToString());
    //-------adbrix---------
  }

  public void HandleSelectCharacter(Protocol.RES_SelectCharacter res_selectcharacter)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࢋ(res_selectcharacter);
  }

  public void HandleSelectPet(Protocol.RES_SelectPet res_selectpet)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࢢ(res_selectpet);
  }

  public void HandleBuyStoreItem(Protocol.RES_BuyStoreItem res_buystoreitem)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csp(res_buystoreitem);

    //-------adbrix---------
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeBuyStoreItem", string.Empty);
    // Both events fire on every store item reply, without checking the reply; ItemID is sent as
    // its numeric text.
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("ItemBuyStoreItem", res_buystoreitem.ItemID.ToString());
    //-------adbrix---------
  }

  public void HandleUpgradeAccountAbillity(Protocol.RES_UpgradeAccountAbillity res_abillity)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csq(res_abillity);
  }

  public void HandleUserDetail(Protocol.RES_UserDetail res_userdetail)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csr(res_userdetail);
  }

  /// <summary>
  /// Leaves the wait indicator untouched, so periodic tick replies cannot close a wait that belongs
  /// to another request.
  /// </summary>
  public void HandleTick(Protocol.RES_Tick res_tick)
  {
    GameNetRecvWrapperManager.grd.ࠕ(res_tick);
  }

  public void HandleFinish(Protocol.RES_Finish res_finish)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.css(res_finish);

    //----adbrix----
    if (res_finish.IsStageComplete)
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__nd896684e87382922e4162b89(Global.gno.gpt);
      ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("StageEnd", Global.gno.gpt.ToString());
    }
    else
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("StageFail", Global.gno.gpt.ToString());
    }
    //----adbrix----
  }

  public void HandleBuyCrystal(Protocol.RES_BuyCrystal res_buycrystal)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.cst(res_buycrystal);
    DBC_Store_List dBC_Store_List = DBC_Store_List.GetById(res_buycrystal.StoreID);

    //---adbrix---
    if (dBC_Store_List != null)
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeBuyCrystal", string.Empty);
      ADBrixManager.__n4c549fc886831de6030e6859().__nd9d1623e9b9586f34cff0ea2(dBC_Store_List.Name_ENG, string.Empty);
    }
    //---adbrix---
  }

  public void HandleBuyGold(Protocol.RES_BuyGold res_buygold)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࡷ(res_buygold);

    //---------adbrix----------
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeBuyGold", string.Empty);
    // The StoreID is sent as raw numeric text, with no store list lookup here, unlike
    // HandleBuyCrystal.
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("ItemGoldBuy", res_buygold.StoreID.ToString());
    //---------adbrix----------
  }

  public void HandleBuyHeart(Protocol.RES_BuyHeart res_buyheart)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csv(res_buyheart);

    //-----------adbrix----------
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OnetimeBuyHeart", string.Empty);
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("ItemHeartBuy", res_buyheart.StoreID.ToString());
    //-----------adbrix----------
  }

  public void HandleBuyKey(Protocol.RES_BuyKey res_buykey)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csw(res_buykey);
  }

  public void HandleMessageList(Protocol.RES_Message res_message)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࠃ(res_message);
  }

  public void HandleMessageCount(Protocol.RES_MCount res_messageCount)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࡄ(res_messageCount);
  }

  public void HandleMessageAccept(Protocol.RES_Accept res_accept)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csx(res_accept);

    //----adbrix----
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("MailObtain", res_accept.ItemType.ToString());
    //----adbrix----
  }

  /// <summary>
  /// Leaves the wait indicator as it is, unlike HandleMessageAccept. Whatever opened the wait must
  /// close it elsewhere, or it stays up after this reply.
  /// </summary>
  public void HandleMessageAcceptAll(Protocol.RES_Accept res_accept)
  {
    GameNetRecvWrapperManager.grd.ࡽ(res_accept);

    //----adbrix----
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("MailObtainAll", string.Empty);
    //----adbrix----
  }

  public void HandleCheckIn(Protocol.RES_CheckIn res_checkin)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࡩ(res_checkin);

    //-----adbrix-----
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("CheckIn", string.Empty);
    //-----adbrix-----
  }

  public void HandleInvite(Protocol.RES_Invite res_invite)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csz(res_invite);

    //------adbrix-----
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeInvite", string.Empty);
    // The one-time and per-action invite events are both sent on every invite reply.
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("KakaoInvite", string.Empty);
    //------adbrix-----
  }

  /// <summary>
  /// Same wrapper call as HandleHeart, but it leaves the wait indicator untouched and sends no
  /// analytics. It is for heart replies that no waiting request started.
  /// </summary>
  public void HandleHeartNotWait(Protocol.RES_Heart res_heart)
  {
    GameNetRecvWrapperManager.grd.cta(res_heart);
  }

  public void HandleHeart(Protocol.RES_Heart res_heart)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.cta(res_heart);

    //-------adbrix---------
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeHeart", string.Empty);
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("HeartSend", string.Empty);
    //-------adbrix---------
  }

  public void HandleLotteryRune(Protocol.RES_LotteryRune res_lotteryrune)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࠨ(res_lotteryrune);

    //-------adbrix-------
    if (res_lotteryrune.Crystal != Global.gno.gpo.Crystal)
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeLotteryRuneCrystal", string.Empty);
    }
    else
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeLotteryRune", string.Empty);
    }
    //-------adbrix-------
  }

  public void HandleStage(Protocol.RES_StageInfo res_stage)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ctb(res_stage);
  }

  public void HandleStoreList(Protocol.RES_StoreList res_storelist)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ctc(res_storelist);
  }

  public void HandleSentList(Protocol.RES_SentList res_sentlist)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࡎ(res_sentlist);
  }

  public void HandleLeave(Protocol.RES_Leave res_leave)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࢅ(res_leave);
  }

  public void HandleProud(Protocol.RES_Proud res_proud)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ctd(res_proud);
  }

  public void HandleGiveCrystal(Protocol.RES_GiveCrystal res_giveCrystal)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.RecvGiveCrystal(res_giveCrystal);

    // Same lookup as HandleBuyCrystal. Only the named-item event is sent here, with no
    // OneTimeBuyCrystal event, so gifted crystals are reported apart from purchases.
    DBC_Store_List dBC_Store_List = DBC_Store_List.GetById(res_giveCrystal.StoreID);

    //---adbrix---
    if (dBC_Store_List != null)
    {
      ADBrixManager.__n4c549fc886831de6030e6859().__nd9d1623e9b9586f34cff0ea2(dBC_Store_List.Name_ENG, string.Empty);
    }
    //---adbrix---
  }

  public void HandleOption(Protocol.RES_Option res_option)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.RecvOption(res_option);
  }

  public void HandleStageRank(Protocol.RES_StageRank res_stagerank)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࢎ(res_stagerank);
  }

  /// <summary>
  /// Leaves the wait indicator untouched; this reply is handled without closing the wait.
  /// </summary>
  public void HandleWorldInfo(Protocol.RES_WorldInfo res_worldinfo)
  {
    GameNetRecvWrapperManager.grd.ࠔ(res_worldinfo);
  }

  public void HandleArtifactUnEquip(Protocol.RES_ArtifactUnEquip res_ArtifactUnEquip)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.csi(res_ArtifactUnEquip);
  }

  public void HandleCoupon(Protocol.RES_Coupon res_coupon)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࠤ(res_coupon);

    //-------adbrix--------
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeCoupon", string.Empty);
    //-------adbrix--------
  }

  public void HandleRelay(Protocol.RES_Relay res_relay)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.cte(res_relay);
  }

  public void HandleNick(Protocol.RES_Nick res_nick)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࡇ(res_nick);
  }

  public void HandleStageSummon(Protocol.RES_StageSummon res_summon)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ctf(res_summon);
  }

  public void HandleStageSummonItem(Protocol.RES_StageSummonItem res_summonitem)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ctg(res_summonitem);


    //----------adbrix-------
    ADBrixManager.__n4c549fc886831de6030e6859().__nf299791cddd3d6664f667084("StageSummon", string.Empty);
    //----------adbrix-------
  }

  public void HandleStageUnLockInfo(Protocol.RES_UnlockInfo res_unlockinfo)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.RecvStageUnLockInfo(res_unlockinfo);
  }

  public void HandleStageUnLock(Protocol.RES_UnlockStage res_unlockstage)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.RecvStageUnLock(res_unlockstage);

    //-----adbrix-----
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeStageUnlock", string.Empty);
    //-----adbrix-----
  }

  public void HandleCallFriend(Protocol.RES_CallFriend res_callfriend)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࢇ(res_callfriend);

    //-----adbrix----
    ADBrixManager.__n4c549fc886831de6030e6859().__n01ba4719c80b6fe911b091a7("OneTimeCallFriend", string.Empty);
    //-----adbrix----
  }

  public void HandleRank(Protocol.RES_Rank res_rank)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.cth(res_rank);
  }

  public void HandleRankReward(Protocol.RES_RankReward res_rankreward)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.cti(res_rankreward);
  }

  public void HandleReview(Protocol.RES_Review res_review)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࡘ(res_review);
  }

  /// <summary>
  /// Leaves the wait indicator untouched, like the tick and world info replies.
  /// </summary>
  public void HandleCheck(Protocol.RES_Check res_check)
  {
    GameNetRecvWrapperManager.grd.ctj(res_check);
  }

  public void HandleRequest(Protocol.RES_Request res_request)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.RecvRequest(res_request);
  }

  public void HandleRecommend(Protocol.RES_Recommend res_recommend)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࠎ(res_recommend);
  }

  public void HandleShockReward(Protocol.RES_ShockReward res_reward)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ctk(res_reward);
  }

  public void HandleMaintenance(Protocol.RES_Maintenance res_msg)
  {
    WaitNetworkManager.grw.ࡳ();
    GameNetRecvWrapperManager.grd.ࢣ(res_msg);
  }



  /// <summary>
  /// Entry points called with decoded replies; each does nothing beyond calling its Handle method.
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

  public void Recv_SymbolInchant(Protocol.RES_ArtifactEnchant res_artifactinchant)
  {
    this.HandleArtifactEnchant(res_artifactinchant);
  }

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

  public void Recv_HeartNotWait(Protocol.RES_Heart res_heart)
  {
    this.HandleHeartNotWait(res_heart);
  }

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

  public void Recv_Maintenance(Protocol.RES_Maintenance res_msg)
  {
    this.HandleMaintenance(res_msg);
  }
}
