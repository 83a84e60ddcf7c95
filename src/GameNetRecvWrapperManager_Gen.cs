/*
 * Applies each server response to the client's shared game state and then informs whichever scene
 * is open. Most Recv methods only hand their response to the Proc method of the same name. That
 * method copies reply values into Global and Global.CurrentPlayerInfo, reruns the matching
 * Set*Info rebuild, saves the goods inventory and calls an update on the lobby, login or game
 * scene when one is found. Login runs as a chain: ProcJoin sends the auth request, ProcAuth the
 * init request, ProcInit the friend request, and ProcFriend moves the login scene on to the lobby.
 * ProcMessageAcceptAll likewise sends one accept request per reply.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Protocol ;
using Newtonsoft.Json ;

/// <summary>
/// 실제 웹서비스 데이터를 처리하는 클래스
/// </summary>
public partial class GameNetRecvWrapperManager : MonoBehaviour
{
    /// <summary>
    /// 기본 버전 정보가 왔을때 처리
    /// </summary>
    /// <param name="res_ver"></param>
    public void RecvVer(RES_Ver res_ver)
    {
        ProcVer( res_ver);
    }

    /// <summary>
    /// Decides whether the game may start. Only a server version strictly newer than the installed
    /// one sends the login scene to NewVersion, and in that case the data and server versions,
    /// patch URL and store notices are not stored. An equal or older server version stores them and
    /// starts the game. For example, server "1.2.0" against local "1.2" compares equal and starts
    /// the game.
    /// </summary>
    public void ProcVer(RES_Ver res_ver)
    {
        // The raw server string is kept here whichever way the comparison below goes; only the
        // copy in strResult is stripped.
        Global.NetWorkClientVersion = res_ver.ClientVersion;// 클라이언트 버전을 가져온다.

        // Strips every character except digits, '.' and '-', so "v1.2" becomes "1.2" before
        // parsing. Each dot-separated part is then read as a whole number; a missing part or one
        // that is not a number counts as 0.
        string strResult = System.Text.RegularExpressions.Regex.Replace(Global.NetWorkClientVersion, "[^0-9.-]", string.Empty);

        string strMyVersion = GameManager.Instance.GetClientVersion();
        string strResult2 = System.Text.RegularExpressions.Regex.Replace(strMyVersion, "[^0-9.-]", string.Empty);
        
        // The comparison goes segment by segment, so "1.10" counts as newer than "1.9", and it
        // does not depend on the culture's decimal separator.
        int iVersionCompare = CompareVersionString(strResult, strResult2);


        // A positive result means the server's version is ahead of the installed one.
        if (iVersionCompare > 0)
        {
            SceneLogin sceneLogin = Global.GetLoginScene();
            if (null != sceneLogin)
            {
                sceneLogin.NewVersion();
            }
        }
        else
        {
            Global.NetWorkDataVersion = res_ver.DataVersion;// 데이터 버전을 가져온다.            
            Global.NetWorkServerVersion = res_ver.ServerVersion;// 서버 버전을 가져온다.
            Global.NetWorkPatchUrl = res_ver.PatchUrl;// 패치 주소를 가져온다.
            // The notice list is stored first and then sorted in place through
            // SortingCharacterStore, so the sort works on the data just received.
            Global.CurrentPlayerInfo.storeNoticeTableList = res_ver.Notices;
            Global.CurrentPlayerInfo.SortingCharacterStore(Global.CurrentPlayerInfo.storeNoticeTableList);
            SceneLogin sceneLogin = Global.GetLoginScene();
            if (null != sceneLogin)
            {
                sceneLogin.StartGame();
            }
        }
    }

    /// <summary>
    /// Returns a negative, zero or positive value like CompareTo. It walks both strings one
    /// dot-separated part at a time up to the longer length and stops at the first part that
    /// differs. Example: "2.3.1" against "2.10" matches on 2, then 3 against 10 returns a negative
    /// value without reading the third part. An empty string splits into one empty part, which
    /// fails to parse and counts as 0, so "" compares equal to "0".
    /// </summary>
    private static int CompareVersionString(string strA, string strB)
    {
        string[] partsA = strA.Split('.');
        string[] partsB = strB.Split('.');
        int count = Math.Max(partsA.Length, partsB.Length);
        for (int i = 0; i < count; i++)
        {
            int valueA = 0;
            int valueB = 0;
            // int.TryParse sets the out value to 0 when it fails, so a part such as "0-", which
            // the regex can leave because it keeps '-', also counts as 0.
            if (i < partsA.Length) int.TryParse(partsA[i], out valueA);
            if (i < partsB.Length) int.TryParse(partsB[i], out valueB);
            // The first differing part decides, so "2.0.9" is still older than "2.1" even though
            // it has more parts.
            if (valueA != valueB) return valueA.CompareTo(valueB);
        }
        return 0;
    }

    /// <summary>
    /// 접속 정보가 왔을때 처리
    /// </summary>
    /// <param name="res_join"></param>
    public void RecvJoin(RES_Join res_join)
    {
        ProcJoin( res_join);
    }

    /// <summary>
    /// Keeps the user ID and session token from the join reply, sets the "SendAuth" flag through
    /// GameDataSerializeManager and sends the auth request at once.
    /// </summary>
    public void ProcJoin(RES_Join res_join)
    {
        Global.CurrentPlayerInfo.kakaoID = res_join.KakaoID;
        // This token is replaced again by ProcAuth with the token from the auth reply.
        NetPlayManager.Instance.token = res_join.Token;

        GameDataSerializeManager.SetBool("SendAuth", true);
        GameNetSendWrapperManager.Instance.SendAuth();
    }

    /// <summary>
    /// 인증답변이 왔을때 처리
    /// </summary>
    /// <param name="res_auth"></param>
    public void RecvAuth(RES_Auth res_auth)
    {
        ProcAuth( res_auth);
    }

    /// <summary>
    /// Replaces the session token with the one from the auth reply and sends the init request with
    /// the player's stored Version, the next step of the login chain.
    /// </summary>
    public void ProcAuth(RES_Auth res_auth)
    {
        NetPlayManager.Instance.token = res_auth.Token;
        GameNetSendWrapperManager.Instance.SendInit(Global.CurrentPlayerInfo.Version);
    }

    /// <summary>
    /// 초기 게임건에 대한 모든 정보 저장
    /// </summary>
    /// <param name="res_init"></param>
    public void RecvInit(RES_Init res_init)
    {
        ProcInit( res_init);
    }

    /// <summary>
    /// Loads the full player snapshot after login. The user, character, pet, weapon, artifact and
    /// option blocks replace the stored ones wholesale. Then the general event settings,
    /// thanks-giving state and summer and character-change event flags are copied into Global.
    /// Afterwards the equipped character decides the attribute record and class. The Set*Info
    /// methods rebuild derived data from the new blocks, the friend request is sent and the goods
    /// inventory saved.
    /// </summary>
    public void ProcInit(RES_Init res_init)
    {
        Global.CurrentPlayerInfo.user = res_init.UserInfoData;
        Global.CurrentPlayerInfo.character = res_init.CharInfoData;
        Global.CurrentPlayerInfo.pet = res_init.PetInfoData;
        Global.CurrentPlayerInfo.weapon = res_init.WeaponInfoData;
        Global.CurrentPlayerInfo.artifact = res_init.ArtifactInfoData;
        Global.CurrentPlayerInfo.option = res_init.OptionInfoData;
        Global.CurrentPlayerInfo.nickName = res_init.UserInfoData.NickName;
        #region 이벤트 설정 { 
        Global.NetWorkHeartSendDelay = res_init.HeartSendDelay;
        // The lobby's heart countdown starts from this until the first tick reply gives the time left.
        Global.NextHeartSec = res_init.HeartSendDelay;
        Global.NetWorkCouponEnable = res_init.CouponEnable;
        Global.NetworkIsPaidUser = res_init.IsPaidUser;
        Global.NetWorkGiftEnable = res_init.GiftEnable;
        Global.NetWorkHeartEnable = res_init.HeartEnable;
        Global.NetWorkInviteEnable = res_init.InviteEnable;
        Global.NetWorkInviteDelay = res_init.InviteDelay;
        Global.CurrentPlayerInfo.AttendanceIndex = res_init.AttendanceIndex;
        Global.DailyEventType = res_init.DailyEvent;
        Global.NetWorkDailyEvent2 = res_init.DailyEvent2;
        Global.NetWorkDailyEvent3 = res_init.DailyEvent3;
        Global.NetWorkDailyEvent4 = res_init.DailyEvent4;
        Global.NetWorkIsDoneDailyEvent = res_init.IsDoneDailyEvent;
        Global.NetWorkIsDoneDailyEvent2 = res_init.IsDoneDailyEvent2;
        Global.NetWorkIsDoneDailyEvent3 = res_init.IsDoneDailyEvent3;
        Global.NetWorkIsDoneDailyEvent4 = res_init.IsDoneDailyEvent4;
        Global.ClearDailyEvents();
        #region 벌에 관한 이벤트 정보 추가
        // The server sends seconds remaining, which become an absolute local end time: 3600
        // received at 10:00 gives 11:00. A negative value gives a time already past.
        DateTime addEventDate = System.DateTime.Now.AddSeconds(res_init.ThanksGivingLeftTime);
        Debug.Log(addEventDate.ToString());
        Global.ThanksGivingEventDate = addEventDate;
        Global.ThanksGivingTotalCount = res_init.ThanksGivingTotalCount;
        List<DBC_ThanksGiving_EventReward> thanksGivingEventRewardList = DBC_ThanksGiving_EventReward.Select();
        // The highest EventCake_Count in the reward table is what the total is compared against.
        // With rows of 10, 20 and 30, a total of 30 or more sets ThanksGivingIsMaxGrade and 25
        // clears it. The maximum starts at 0, so an empty table makes every non-negative total
        // count as max grade.
        int thanksGivingEventRewardMaxValue = 0;
        foreach (DBC_ThanksGiving_EventReward thanksGivingEventReward in thanksGivingEventRewardList)
        {
            if (thanksGivingEventReward.EventCake_Count > thanksGivingEventRewardMaxValue)
            {
                thanksGivingEventRewardMaxValue = thanksGivingEventReward.EventCake_Count;
            }
        }
        if (res_init.ThanksGivingTotalCount >= thanksGivingEventRewardMaxValue)
        {
            Global.ThanksGivingIsMaxGrade = true;
        }
        else
        {
            Global.ThanksGivingIsMaxGrade = false;
        }
        #endregion

        #region 여름이벤트
        Global.SummerEventIsDoneEvent = res_init.IsDoneEvent_Summer;
        Global.SummerEventPlayTimeSec = res_init.Summer_PlayTimeSec;
        Global.SummerEventPlayTimeRewardStep = res_init.Summer_PlayTimeRewardStep;
        #endregion

        #region 캐릭터 체인지 이벤트
        Global.NetWorkEventCharChange = res_init.EventCharChange; // 캐릭터 체인지 이벤트 유무
        Global.NetWorkIsDoneEventCharChange = res_init.IsDoneEventCharChange; // 캐릭터 체인지 이벤트 완료 했는지 유무
        Global.NetWorkIsEventCharChangeFirstReward = res_init.IsEventCharChangeFirstReward; // 캐릭터 체인지 이벤트 첫 보상
        Global.NetWorkIsEventCharChangeSecondReward = res_init.IsEventCharChangeSecondReward; // 캐릭터 체인지 이벤트 두번째 보상
        Global.NetWorkIsEventCharChangeRewardFinish = res_init.IsEventCharChangeRewardFinish; // 캐릭터 체인지 이벤트를 완료 했는지 유무
        #endregion
        #endregion 이벤트 설정 }

        // The attribute record is looked up from the equipped character ID first, because the
        // following lines take equipSelectIndex and equipClass from the same ID and record.
        Global.CurrentPlayerAttribute.Char = DBC_Attribute_Char.GetById(res_init.CharInfoData.EquipCharacterID);
        Global.CurrentPlayerInfo.equipCharSelectIndex = res_init.CharInfoData.EquipCharacterID;
        Global.CurrentPlayerInfo.equipClass = Global.CurrentPlayerAttribute.Char.Class;
        //아이템 기반으로 맵 넘버 갱신
        Global.CurrentPlayerInfo.InitStoryStage();
        //로비 무기 소지 갯수 갱신
        Global.CurrentPlayerInfo.SetCharInfo();
        // SetPetInfo, SetWeaponInfo and SetArtifactInfo rebuild from the blocks assigned at the
        // top of this method; moving them above those assignments would rebuild from the
        // previously stored blocks.
        Global.CurrentPlayerInfo.SetPetInfo();
        Global.CurrentPlayerInfo.SetWeaponInfo();
        Global.CurrentPlayerInfo.SetArtifactInfo();
        // Sending the friend request continues the login chain; ProcFriend is the step that
        // finally calls ReadyLobby on the login scene.
        GameNetSendWrapperManager.Instance.SendFriend();
        // In the lobby (the store's account refresh) the top bar shows the account as it is now.
        GameManager.Instance.SaveGoodsInventory();

        #region 신규유저 종합선물 이벤트
        // The delegate is invoked with a null argument only when a handler has been assigned; with
        // none assigned, nothing happens.
        if (Global.NetworkNewUserGift != null)
        {
            Global.NetworkNewUserGift(null);
        }
        #endregion 신규유저 종합선물 이벤트
    }

    /// <summary>
    /// 친구 요청이 왔을때 처리
    /// 설치하지 않은 치구 정보
    /// </summary>
    /// <param name="res_friend"></param>
    public void RecvFriend(RES_Friend res_friend)
    {
        ProcFriend( res_friend);
    }

    /// <summary>
    /// Rebuilds the friend data from the friend reply during login. DeleteFriend runs first. Then
    /// each returned friend is added under its HelloGhostID, passed for both AddFriend arguments,
    /// and given its server data. A null or empty list adds no friends, but the heart-gift page
    /// list is still rebuilt. If the login scene is open, ReadyLobby is still called.
    /// </summary>
    public void ProcFriend(RES_Friend res_friend)
    {
        GameManager.Instance.DeleteFriend();

        if (res_friend.Friends != null && res_friend.Friends.Count > 0)
        {
            foreach (ServerFriendData data in res_friend.Friends)
            {
                Global.CurrentPlayerInfo.AddFriend(data.HelloGhostID, data.HelloGhostID);
                Global.CurrentPlayerInfo.SetFriendData(data);
            }
        }
        Global.CurrentPlayerInfo.InitHeartGiftFriendPageList();

        SceneLogin loginScene = Global.GetLoginScene();

        if (loginScene != null) //로그인 상태에서 친구 창으로 왔을시
        {
            loginScene.ReadyLobby();
        }
    }

    /// <summary>
    /// 친구 요청이 왔을때 처리
    /// 설치하지 않은 친구 정보 (갱신버전)
    /// </summary>
    /// <param name="res_friend"></param>
    public void RecvFriendRefresh(RES_Friend res_friend)
    {
        ProcFriendRefresh( res_friend);
    }

    /// <summary>
    /// Same rebuild as ProcFriend, but instead of rebuilding the heart-gift pages and moving the
    /// login scene on, it only recomputes the friend ranking data.
    /// </summary>
    public void ProcFriendRefresh(RES_Friend res_friend)
    {
        GameManager.Instance.DeleteFriend();

        if (res_friend.Friends != null && res_friend.Friends.Count > 0)
        {
            foreach (ServerFriendData data in res_friend.Friends)
            {
                Global.CurrentPlayerInfo.AddFriend(data.HelloGhostID, data.HelloGhostID);
                Global.CurrentPlayerInfo.SetFriendData(data);
            }
        }
 
        GamePlayerListManager.Instance.UpdateFriendRankData();
    }

    /// <summary>
    /// 점수 싸움 친구을때 처리
    /// </summary>
    /// <param name="res_score"></param>
    public void RecvScore(RES_Score res_score)
    {
        ProcScore( res_score);
    }

    /// <summary>
    /// Writes each returned friend's score through SetHighScore. Friends absent from the reply keep
    /// their previous score, and a null list leaves every score unchanged before the ranking data
    /// is recomputed.
    /// </summary>
    public void ProcScore(RES_Score res_score)
    {
        if (res_score.Friends != null)
        {
            foreach (ScoreServerData data in res_score.Friends)
            {
                Global.CurrentPlayerInfo.SetHighScore(data.HelloGhostID, data.Score);
            }
        }

        GamePlayerListManager.Instance.UpdateFriendRankData();
    }

    /// <summary>
    /// 시작 이건을 처리
    /// </summary>
    /// <param name="res_start"></param>
    public void RecvStart(RES_Start res_start)
    {
        ProcStart( res_start);
    }

    /// <summary>
    /// Applies the start-of-round reply and switches to the game frame. The equipped character and
    /// pet, crystal, heart and gold are overwritten, the list of items used this round is rebuilt
    /// and the stored item counts replaced. The attribute records are refreshed from the equipped
    /// IDs before ChangeFrame is called.
    /// </summary>
    public void ProcStart(RES_Start res_start)
    {
        Global.CurrentPlayerInfo.character.EquipCharacterID = res_start.CharacterID;
        Global.CurrentPlayerInfo.pet.EquipPetID = res_start.PetID;
        Global.CurrentPlayerInfo.user.Crystal = res_start.Crystal;
        Global.CurrentPlayerInfo.user.Heart = res_start.Heart;
        Global.CurrentPlayerInfo.user.Gold = res_start.Gold;

        // The equipped-item list is cleared and rebuilt, so nothing carries over from the previous
        // round. Each check below adds at most one entry, always with ItemCount 1. Store item
        // record 1 is added when ItemCount_CallFriend is above 0, and records 2 to 5 when Use_HP,
        // Use_FenceUp, Use_Special and Use_Magnetic are above 0. For example, Use_HP = 1 and
        // Use_Magnetic = 3 add two entries, records 2 and 5, each with count 1. A record missing
        // from the table adds nothing.
        Global.CurrentPlayerAttribute.m_EquipItemList.Clear();

        DBC_Attribute_StoreItem storeItemData;

        if (res_start.ItemCount_CallFriend > 0)
        {
            storeItemData = DBC_Attribute_StoreItem.GetById(1);
            if (null != storeItemData)
            {
                EquipItemAttribute equipItem = new EquipItemAttribute();
                equipItem.Attribute = storeItemData;
                equipItem.ItemCount = 1;
                Global.CurrentPlayerAttribute.m_EquipItemList.Add(equipItem);
            }
        }

        if (res_start.Use_HP > 0)
        {
            storeItemData = DBC_Attribute_StoreItem.GetById(2);
            if (null != storeItemData)
            {

                EquipItemAttribute equipItem = new EquipItemAttribute();
                equipItem.Attribute = storeItemData;

                equipItem.ItemCount = 1;
                Global.CurrentPlayerAttribute.m_EquipItemList.Add(equipItem);
            }
        }

        if (res_start.Use_FenceUp > 0)
        {
            storeItemData = DBC_Attribute_StoreItem.GetById(3);
            if (null != storeItemData)
            {
                EquipItemAttribute equipItem = new EquipItemAttribute();
                equipItem.Attribute = storeItemData;

                equipItem.ItemCount = 1;
                Global.CurrentPlayerAttribute.m_EquipItemList.Add(equipItem);
            }
        }

        if (res_start.Use_Special > 0)
        {
            storeItemData = DBC_Attribute_StoreItem.GetById(4);
            if (null != storeItemData)
            {

                EquipItemAttribute equipItem = new EquipItemAttribute();
                equipItem.Attribute = storeItemData;

                equipItem.ItemCount = 1;
                Global.CurrentPlayerAttribute.m_EquipItemList.Add(equipItem);
            }
        }

        if (res_start.Use_Magnetic > 0)
        {
            storeItemData = DBC_Attribute_StoreItem.GetById(5);
            if (null != storeItemData)
            {

                EquipItemAttribute equipItem = new EquipItemAttribute();
                equipItem.Attribute = storeItemData;

                equipItem.ItemCount = 1;
                Global.CurrentPlayerAttribute.m_EquipItemList.Add(equipItem);
            }
        }

        Global.CurrentPlayerInfo.user.ItemCount_CallFriend = res_start.ItemCount_CallFriend;
        Global.CurrentPlayerInfo.user.ItemCount_HP = res_start.ItemCount_HP;
        Global.CurrentPlayerInfo.user.ItemCount_FenceUp = res_start.ItemCount_FenceUp;
        Global.CurrentPlayerInfo.user.ItemCount_Special = res_start.ItemCount_Special;
        Global.CurrentPlayerInfo.user.ItemCount_Magnetic = res_start.ItemCount_Magnetic;
        Global.CurrentPlayerInfo.user.ItemCount_Flare = res_start.ItemCount_Flare;
        Global.CurrentPlayerInfo.isGoldStage = res_start.IsGoldCastle;

        // equipClass and the character and pet attribute records are refreshed only when current
        // weapon data is found. Otherwise they keep their earlier values, although the equipped
        // IDs were just overwritten above.
        ClientWeaponData weaponData = Global.CurrentPlayerInfo.GetCurrentClientWeaponData();
        if (weaponData != null)
        {
            Global.CurrentPlayerInfo.equipClass = weaponData.WeaponClass;
            Global.CurrentPlayerAttribute.Char = DBC_Attribute_Char.GetById(Global.CurrentPlayerInfo.character.EquipCharacterID);
            Global.CurrentPlayerAttribute.Pet = DBC_Attribute_Pet.GetById(Global.CurrentPlayerInfo.pet.EquipPetID);
        }       

        Global.CurrentPlayerInfo.boxGarage = false;

        // The frame switch to the game frame's load scene is requested only after all player state
        // above has been updated.
        GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_GAME, eScene.SCENE_LOAD);
    // 강화 전에 게임을 진행할 시기 게임 처음 다시 시작하고 유가업 메시지 띄우기
        int iCount = GameDataSerializeManager.GetIntUserID("GameConditionUpgradeCount", 0);
        // Counts started rounds per user under "GameConditionUpgradeCount", read as 0 when never
        // written, so the first start stores 1 and the next 2.
        iCount++;
        GameDataSerializeManager.SetIntUserID("GameConditionUpgradeCount", iCount);
	}

    /// <summary>
    /// 악세사리 슬롯 확장이 왔을때 처리
    /// </summary>
    /// <param name="res_artifactslotopen"></param>
    public void RecvArtifactSlotOpen(RES_ArtifactSlotOpen res_artifactslotopen)
    {
        ProcArtifactSlotOpen( res_artifactslotopen);
    }

    /// <summary>
    /// Adds the opened artifact slot only when no slot with that number exists yet. The new slot's
    /// ArtifactID is the NotEmptySlot marker, not a real artifact. The crystal total is taken from
    /// the reply in this branch only, so a reply for a slot already present changes neither slots
    /// nor crystals and does not touch the lobby.
    /// </summary>
    public void ProcArtifactSlotOpen(RES_ArtifactSlotOpen res_artifactslotopen)
    {
        ArtifactSlotData slotData = Global.CurrentPlayerInfo.GetArtifactSlotData(res_artifactslotopen.SlotNum);
        if (slotData == null)
        {
            ArtifactSlotData newSlotData = new ArtifactSlotData();
            newSlotData.SlotNum = res_artifactslotopen.SlotNum;
            newSlotData.ArtifactID = (int)Type_ArtifactActionNumber.NotEmptySlot;

            Global.CurrentPlayerInfo.artifact.SlotList.Add(newSlotData);

            Global.CurrentPlayerInfo.user.Crystal = res_artifactslotopen.Crystal;

            SceneLobby lobbyScene = Global.GetLobbyScene();
            if (lobbyScene != null)
            {
                lobbyScene.ServerArtifactInvenUpdate();
            }
        }
    }

    /// <summary>
    /// 장착유물 저장시 처리
    /// </summary>
    /// <param name="res_artifactequip"></param>
    public void RecvArtifactEquip(RES_ArtifactEquip res_artifactequip)
    {
        ProcArtifactEquip( res_artifactequip);
    }

    /// <summary>
    /// Takes the slot and artifact lists from the reply as they are, replacing the local ones.
    /// SetArtifactInfo rebuilds the derived data before the lobby redraws its artifact inventory
    /// and equip views. ProcArtifactUnEquip performs the same steps in the same order for the
    /// unequip reply.
    /// </summary>
    public void ProcArtifactEquip(RES_ArtifactEquip res_artifactequip)
    {
        Global.CurrentPlayerInfo.artifact.SlotList = res_artifactequip.SlotList;
        Global.CurrentPlayerInfo.artifact.ArtifactDataList = res_artifactequip.ArtifactDataList;
        Global.CurrentPlayerInfo.SetArtifactInfo();
        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            lobbyScene.ServerArtifactInvenUpdate();
            lobbyScene.ServerArtifactEquipUpdate();
        }
    }

    /// <summary>
    /// 장착유물 해제시 처리
    /// </summary>
    /// <param name="res_ArtifactUnEquip"></param>
    public void RecvArtifactUnEquip(RES_ArtifactUnEquip res_ArtifactUnEquip)
    {
        ProcArtifactUnEquip( res_ArtifactUnEquip);
    }

    public void ProcArtifactUnEquip(RES_ArtifactUnEquip res_ArtifactUnEquip)
    {
        Global.CurrentPlayerInfo.artifact.SlotList = res_ArtifactUnEquip.SlotList;
        Global.CurrentPlayerInfo.artifact.ArtifactDataList = res_ArtifactUnEquip.ArtifactDataList;
        Global.CurrentPlayerInfo.SetArtifactInfo();
        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            lobbyScene.ServerArtifactInvenUpdate();
            lobbyScene.ServerArtifactEquipUpdate();
        }
    }

    /// <summary>
    /// 신규무기 장비 장착시
    /// </summary>
    /// <param name="res_weaponequip"></param>
    public void RecvNewWeaponEquip(RES_EquipNewWeapon res_weaponequip)
    {
        ProcNewWeaponEquip( res_weaponequip);
    }

    /// <summary>
    /// Replaces the whole weapon list, then records the equipped weapon's UID on the character
    /// named in the reply. If that character is not in the local data, only the list changes.
    /// SetWeaponInfo runs after both steps, so its derived data includes the new equip before the
    /// lobby redraws.
    /// </summary>
    public void ProcNewWeaponEquip(RES_EquipNewWeapon res_weaponequip)
    {
        Global.CurrentPlayerInfo.weapon.WeaponDetailList = res_weaponequip.WeaponDetailList;

        ClientCharacterData characterData = Global.CurrentPlayerInfo.GetClientCharacterDataID(res_weaponequip.CharacterID);
        if (characterData != null)
        {
            characterData.PacketCharacterData.EquipWeaponDetail = res_weaponequip.WeaponUID;
        }

        Global.CurrentPlayerInfo.SetWeaponInfo();

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (null != lobbyScene)
        {
            lobbyScene.ServerWeaponEquipUpdate();
            lobbyScene.ServerWeaponInvenUpdate();
        }
    }

    /// <summary>
    /// 캐릭터 구매시 처리
    /// </summary>
    /// <param name="res_buycharacter"></param>
    public void RecvBuyCharacter(RES_BuyCharacter res_buycharacter)
    {
        ProcBuyCharacter( res_buycharacter);
    }

    /// <summary>
    /// Applies a character purchase: gold, crystal, the character list and the artifact slot list
    /// come from the reply. A weapon is added only when the reply carries AddWeaponDetail. The
    /// character data is rebuilt and the inventory saved before the artifact data is rebuilt. The
    /// lobby then refreshes its characters and shows the purchase of CharacterID.
    /// </summary>
    public void ProcBuyCharacter(RES_BuyCharacter res_buycharacter)
    {
        Global.CurrentPlayerInfo.user.Gold = res_buycharacter.Gold;
        Global.CurrentPlayerInfo.user.Crystal = res_buycharacter.Crystal;
        Global.CurrentPlayerInfo.character.CharDataList = res_buycharacter.CharDataList;
        Global.CurrentPlayerInfo.artifact.SlotList = res_buycharacter.SlotList;

        if (res_buycharacter.AddWeaponDetail != null)
        {
            Global.CurrentPlayerInfo.AddWeaponData(res_buycharacter.AddWeaponDetail);
        }

        Global.CurrentPlayerInfo.SetCharInfo();
		GameManager.Instance.SaveGoodsInventory();
        Global.CurrentPlayerInfo.SetArtifactInfo();

        SceneLobby lobbyScene = Global.GetLobbyScene();

        #region 캐릭터구매
        if (lobbyScene != null)
        {
            lobbyScene.ServerUpdateCharacter();
            lobbyScene.ServerBuyChar(res_buycharacter.CharacterID);
        }
        #endregion
    }

    /// <summary>
    /// 펫 구매시 처리
    /// </summary>
    /// <param name="res_buypet"></param>
    public void RecvBuyPet(RES_BuyPet res_buypet)
    {
        ProcBuyPet( res_buypet);
    }

    /// <summary>
    /// Applies a pet purchase and any rewards attached to it. After the pet list is rebuilt, a
    /// player with no current pet gets the bought pet equipped through a select-pet request. The
    /// lobby is told about the purchase first. Each reward is then merged into the character,
    /// weapon or artifact data. The rebuilds and grid refreshes further down run only for the kinds
    /// a reward actually added.
    /// </summary>
    public void ProcBuyPet(RES_BuyPet res_buypet)
    {
        Global.CurrentPlayerInfo.user.Gold = res_buypet.Gold;
        Global.CurrentPlayerInfo.pet.PetDataList = res_buypet.PetDataList;
        Global.CurrentPlayerInfo.user.Crystal = res_buypet.Crystal;

		GameManager.Instance.SaveGoodsInventory();

        SceneLobby lobbyScene = Global.GetLobbyScene();

        Global.CurrentPlayerInfo.SetPetInfo();
        if (Global.CurrentPlayerInfo.GetCurrentPet() == null)
        {

            GameNetSendWrapperManager.Instance.SendSelectPet(res_buypet.PetID); // 자동적으로 착용하게
        }

        #region 등장 펫
        if (lobbyScene != null)
        {
            lobbyScene.ServerUpdatePet();
            lobbyScene.ServerBuyPet(res_buypet.PetID, res_buypet.RewardItems);

        }
        #endregion


        bool isCharacterUpdate = false;
        bool isWeaponUpdate = false;
        bool isArtifactUpdate = false;

        // RewardItems is walked by index without a null check, so the reply needs a list, which
        // may be empty. Artifact slot data replaces the whole slot list only when the reward's
        // RewardType is SecondArtifactSlot or ThirdArtifactSlot; slot data on any other reward
        // type is ignored.
        for (int i = 0; i < res_buypet.RewardItems.Count; ++i)
        {
            if (res_buypet.RewardItems[i].RewardCharacterData != null) // 리워드아이디들에 캐릭터 데이터가 있음
            {
                //캐릭터 리스트에 추가
                Global.CurrentPlayerInfo.AddCharecter(res_buypet.RewardItems[i].RewardCharacterId, res_buypet.RewardItems[i].RewardCharacterData);
                isCharacterUpdate = true;
            }
            if (res_buypet.RewardItems[i].RewardWeaponDetail != null)
            {
                Global.CurrentPlayerInfo.AddWeaponData(res_buypet.RewardItems[i].RewardWeaponDetail);
                isWeaponUpdate = true;
            }
            if (res_buypet.RewardItems[i].RewardArtifactData != null)
            {
                Global.CurrentPlayerInfo.AddArtifactData(res_buypet.RewardItems[i].RewardArtifactData);
                isArtifactUpdate = true;
            }
            if (res_buypet.RewardItems[i].ArtifactSlotData != null)
            {
                if ((res_buypet.RewardItems[i].RewardType == ItemRewardType.SecondArtifactSlot) || (res_buypet.RewardItems[i].RewardType == ItemRewardType.ThirdArtifactSlot))
                {
                    Global.CurrentPlayerInfo.artifact.SlotList = res_buypet.RewardItems[i].ArtifactSlotData;
                   
                }
            }
        }

        Global.CurrentPlayerInfo.SetBoxItemReward(res_buypet.RewardItems);
        PopupManager.Instance.ShowPopup();

        // A purchase without rewards leaves all three flags false and skips every rebuild below.
        // Each grid refresh also needs the lobby and the nested list view to exist.
        if (isCharacterUpdate == true)
        {
            Global.CurrentPlayerInfo.SetCharInfo();
            if (lobbyScene != null && null != lobbyScene.UICharacterList.characterListSelect)
            {
                lobbyScene.UICharacterList.characterListSelect.CharacterListSelectListBoxInfo.GetGridHelper().RefreshAll();
            }
        }
        if (isWeaponUpdate == true)
        {
            Global.CurrentPlayerInfo.SetWeaponInfo();
            if (lobbyScene != null && null != lobbyScene.UICharacterList.weaponSelect && null != lobbyScene.UICharacterList.weaponSelect.WeaponInven)
            {
                lobbyScene.UICharacterList.weaponSelect.WeaponInven.WeaponInvenListBox.GetGridHelper().RefreshAll();
            }
        }
        if (isArtifactUpdate == true)
        {
            Global.CurrentPlayerInfo.SetArtifactInfo();
            if (lobbyScene != null && null != lobbyScene.UICharacterList.symbolSelect && null != lobbyScene.UICharacterList.symbolSelect.UISymbolInven)
            {
                lobbyScene.UICharacterList.symbolSelect.UISymbolInven.RefreshAll();
            }
        }
    }

    /// <summary>
    /// 유물 구매시 처리
    /// </summary>
    /// <param name="res_buyartifact"></param>
    public void RecvBuyArtifact(RES_BuyArtifact res_buyartifact)
    {
        ProcBuyArtifact( res_buyartifact);
    }

    /// <summary>
    /// Applies an artifact purchase: currencies and both artifact ticket counts come from the
    /// reply, and the whole artifact list is replaced, rebuilt and saved. In the lobby, the bought
    /// ArtifactID's category is selected and the recall result shown. When the symbol view exists,
    /// its inventory list box is repositioned with 0 and the current symbol inventory page count.
    /// </summary>
    public void ProcBuyArtifact(RES_BuyArtifact res_buyartifact)
    {
        Global.CurrentPlayerInfo.user.Crystal = res_buyartifact.Crystal;
        Global.CurrentPlayerInfo.user.Gold = res_buyartifact.Gold;
        Global.CurrentPlayerInfo.user.NormalArtifactTicket = res_buyartifact.NormalArtifactTicket;
        Global.CurrentPlayerInfo.user.RareArtifactTicket = res_buyartifact.RareArtifactTicket;
        Global.CurrentPlayerInfo.artifact.ArtifactDataList = res_buyartifact.ArtifactDataList;
        Global.CurrentPlayerInfo.SetArtifactInfo();

		GameManager.Instance.SaveGoodsInventory();

        SceneLobby lobbyScene = Global.GetLobbyScene();

        #region 유물
        if (lobbyScene != null)
        {
            lobbyScene.GarageArtifactCategorySelect(res_buyartifact.ArtifactID);
            lobbyScene.OnServerResultSymbolRecall(res_buyartifact.ArtifactID);
            if (lobbyScene.UICharacterList.symbolSelect != null)
            {
                lobbyScene.UICharacterList.symbolSelect.UISymbolInven.SymbolInvenListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetSymbolInvenPageCount());
            }
        }
        #endregion
    }

    /// <summary>
    /// 신규무기 구매시 처리
    /// </summary>
    /// <param name="res_buyweapon"></param>
    public void RecvBuyNewWeapon(RES_BuyNewWeapon res_buyweapon)
    {
        ProcBuyNewWeapon( res_buyweapon);
    }

    /// <summary>
    /// Applies a weapon purchase. The reply's complete list, AllWeaponDeatilList, replaces the
    /// local weapon list. The separate LotteryWeaponDetailList is never stored and is only handed
    /// to the lobby's result display. SetWeaponInfo rebuilds derived data before the save and
    /// before the default weapon list is updated.
    /// </summary>
    public void ProcBuyNewWeapon(RES_BuyNewWeapon res_buyweapon)
    {
        Global.CurrentPlayerInfo.user.Crystal = res_buyweapon.Crystal;
        Global.CurrentPlayerInfo.user.Gold = res_buyweapon.Gold;
        Global.CurrentPlayerInfo.weapon.WeaponDetailList = res_buyweapon.AllWeaponDeatilList;
        Global.CurrentPlayerInfo.user.NormalWeaponTicket = res_buyweapon.NormalWeaponTicket;
        Global.CurrentPlayerInfo.user.RareWeaponTicket = res_buyweapon.RareWeaponTicket;

        Global.CurrentPlayerInfo.SetWeaponInfo();

		GameManager.Instance.SaveGoodsInventory();

        SceneLobby lobbyScene = Global.GetLobbyScene();

        if (lobbyScene != null)
        {
            lobbyScene.OnServerResultNewWeaponRecall(res_buyweapon.LotteryWeaponDetailList);
            if (lobbyScene.UICharacterList.weaponSelect != null)
            {
                lobbyScene.UICharacterList.weaponSelect.WeaponInven.UpdateDefaultWeaponList();
            }
        }
    }

    /// <summary>
    /// 유물 강화시 처리
    /// </summary>
    /// <param name="res_artifactinchant"></param>
    public void RecvArtifactEnchant(RES_ArtifactEnchant res_artifactinchant)
    {
        ProcArtifactEnchant( res_artifactinchant);
    }

    /// <summary>
    /// Applies an artifact enchant reply, whether it succeeded or not. Currencies, tickets and the
    /// artifact list come from the reply and are rebuilt and saved before the lobby shows the
    /// result.
    /// </summary>
    public void ProcArtifactEnchant(RES_ArtifactEnchant res_artifactinchant)
    {
        Global.CurrentPlayerInfo.user.Crystal = res_artifactinchant.Crystal;
        Global.CurrentPlayerInfo.user.Gold = res_artifactinchant.Gold;
        Global.CurrentPlayerInfo.user.NormalArtifactTicket = res_artifactinchant.NormalArtifactTicket;
        Global.CurrentPlayerInfo.user.RareArtifactTicket = res_artifactinchant.RareArtifactTicket;
        Global.CurrentPlayerInfo.artifact.ArtifactDataList = res_artifactinchant.ArtifactDataList;
        Global.CurrentPlayerInfo.SetArtifactInfo();

		GameManager.Instance.SaveGoodsInventory();

        // The OopsPoint gain must be computed before the stored value is overwritten on the next
        // line. With 120 stored and 150 in the reply, 30 is passed to the lobby; a reply with
        // fewer points gives a negative gain.
        int iIncrenseOopsPoint = res_artifactinchant.OopsPoint - Global.CurrentPlayerInfo.user.OopsPoint;
        Global.CurrentPlayerInfo.user.OopsPoint = res_artifactinchant.OopsPoint;

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            lobbyScene.UICharacterList.symbolSelect.UISymbolInven.SymbolInvenListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetSymbolInvenPageCount());
            lobbyScene.OnServerResultSymboInchant(res_artifactinchant.IsSuccess, res_artifactinchant.IsSendTicket, res_artifactinchant.RewardArtifactID, iIncrenseOopsPoint);
        }
    }

    /// <summary>
    /// 신규무기 강화시 처리
    /// </summary>
    /// <param name="res_weaponinchant"></param>
    public void RecvNewWeaponEnchant(RES_NewWeaponEnchant res_weaponinchant)
    {
        ProcNewWeaponEnchant( res_weaponinchant);
    }

    /// <summary>
    /// Applies a weapon enchant. Currencies and the full weapon list come from the reply, and
    /// SetCharInfo runs before SetWeaponInfo, ahead of the save. The lobby shows ResultWeapon and
    /// then redraws the equip and inventory views.
    /// </summary>
    public void ProcNewWeaponEnchant(RES_NewWeaponEnchant res_weaponinchant)
    {
        Global.CurrentPlayerInfo.user.Crystal = res_weaponinchant.Crystal;
        Global.CurrentPlayerInfo.user.Gold = res_weaponinchant.Gold;
        Global.CurrentPlayerInfo.weapon.WeaponDetailList = res_weaponinchant.WeaponDetailList;
        Global.CurrentPlayerInfo.SetCharInfo();
        Global.CurrentPlayerInfo.SetWeaponInfo();

		GameManager.Instance.SaveGoodsInventory();

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            lobbyScene.OnServerResultNewWeaponinchant(res_weaponinchant.ResultWeapon);
            lobbyScene.ServerWeaponEquipUpdate();
            lobbyScene.ServerWeaponInvenUpdate();
        }
    }
    
    /// <summary>
    /// 캐릭터 로운 강화시 처리
    /// </summary>
    /// <param name="res_upgradecharacter"></param>
    public void RecvUpgradeCharacter(RES_UpgradeCharacter res_upgradecharacter)
    {
        ProcUpgradeCharacter( res_upgradecharacter);
    }

    /// <summary>
    /// Applies a character rune upgrade. The whole character block and the artifact slot list are
    /// replaced, and the six rune counts copied, with the reply's BlackRune going into GreyRune. A
    /// reward artifact, when present, is added and the artifact data rebuilt before the character
    /// data is rebuilt and saved. The equipped character's attribute record and class are then
    /// refreshed from the new block, because OldCharID and NewCharID can differ.
    /// </summary>
    public void ProcUpgradeCharacter(RES_UpgradeCharacter res_upgradecharacter)
    {
        Global.CurrentPlayerInfo.character = res_upgradecharacter.InfoData;

        Global.CurrentPlayerInfo.artifact.SlotList = res_upgradecharacter.SlotList;
        Global.CurrentPlayerInfo.user.BlueRune = res_upgradecharacter.BlueRune;
        Global.CurrentPlayerInfo.user.RedRune = res_upgradecharacter.RedRune;
        Global.CurrentPlayerInfo.user.GreenRune = res_upgradecharacter.GreenRune;
        Global.CurrentPlayerInfo.user.PurpleRune = res_upgradecharacter.PurpleRune;
        Global.CurrentPlayerInfo.user.GreyRune = res_upgradecharacter.BlackRune;
        Global.CurrentPlayerInfo.user.GoldRune = res_upgradecharacter.GoldRune;

        if (res_upgradecharacter.RewardArtifact != null)
        {
            Global.CurrentPlayerInfo.AddArtifactData(res_upgradecharacter.RewardArtifact);
            Global.CurrentPlayerInfo.SetArtifactInfo();
        }
        Global.CurrentPlayerInfo.SetCharInfo();
		GameManager.Instance.SaveGoodsInventory();


        Global.CurrentPlayerAttribute.Char = DBC_Attribute_Char.GetById(Global.CurrentPlayerInfo.character.EquipCharacterID);
        Global.CurrentPlayerInfo.equipCharSelectIndex = Global.CurrentPlayerInfo.character.EquipCharacterID;
        Global.CurrentPlayerInfo.equipClass = Global.CurrentPlayerAttribute.Char.Class;

        SceneLobby lobbyScene = Global.GetLobbyScene();

        if (lobbyScene != null)
        {
            if (res_upgradecharacter.RewardArtifact != null)
            {
                if (lobbyScene.UICharacterList.symbolSelect != null && lobbyScene.UICharacterList.symbolSelect.UISymbolInven != null)
                {
                    lobbyScene.UICharacterList.symbolSelect.UISymbolInven.RefreshAll();
                }
            }
            lobbyScene.ServerUpdateRune();
            lobbyScene.ServerUpdateCharacter();
            // ServerUpgradeChar runs only when the upgrade turned the character into another ID.
            // An upgrade that keeps the ID only refreshes the rune and character views.
            if (res_upgradecharacter.OldCharID != res_upgradecharacter.NewCharID)
            {
                lobbyScene.ServerUpgradeChar(res_upgradecharacter.NewCharID, res_upgradecharacter.RewardArtifact);
            }
        }
    }

    /// <summary>
    /// 펫 로운 강화시 처리
    /// </summary>
    /// <param name="res_upgradepet"></param>
    public void RecvUpgradePet(RES_UpgradePet res_upgradepet)
    {
        ProcUpgradePet( res_upgradepet);
    }

    /// <summary>
    /// Pet counterpart of ProcUpgradeCharacter. The pet block and rune counts are replaced, with
    /// BlackRune going into GreyRune, and the pet data rebuilt and saved. The pet attribute record
    /// is refreshed from the equipped pet ID, and ServerUpgradePet runs only when the pet ID
    /// changed.
    /// </summary>
    public void ProcUpgradePet(RES_UpgradePet res_upgradepet)
    {
        Global.CurrentPlayerInfo.pet = res_upgradepet.InfoData;
        Global.CurrentPlayerInfo.user.BlueRune = res_upgradepet.BlueRune;
        Global.CurrentPlayerInfo.user.RedRune = res_upgradepet.RedRune;
        Global.CurrentPlayerInfo.user.GreenRune = res_upgradepet.GreenRune;
        Global.CurrentPlayerInfo.user.PurpleRune = res_upgradepet.PurpleRune;
        Global.CurrentPlayerInfo.user.GreyRune = res_upgradepet.BlackRune;
        Global.CurrentPlayerInfo.user.GoldRune = res_upgradepet.GoldRune;
        Global.CurrentPlayerInfo.SetPetInfo();
		GameManager.Instance.SaveGoodsInventory();


        Global.CurrentPlayerAttribute.Pet = DBC_Attribute_Pet.GetById(Global.CurrentPlayerInfo.pet.EquipPetID);

        SceneLobby lobbyScene = Global.GetLobbyScene();

        if (lobbyScene != null)
        {
            lobbyScene.ServerUpdateRune();
            lobbyScene.ServerUpdatePet();
            if (res_upgradepet.OldPetID != res_upgradepet.NewPetID)
            {
                lobbyScene.ServerUpgradePet(res_upgradepet.NewPetID);
            }
        }

    }

    /// <summary>
    /// 캐릭터 설정 변경시 처리
    /// </summary>
    /// <param name="res_selectcharacter"></param>
    public void RecvSelectCharacter(RES_SelectCharacter res_selectcharacter)
    {
        ProcSelectCharacter( res_selectcharacter);
    }

    /// <summary>
    /// Switches the equipped character. equipClass is first taken from the character's attribute
    /// record. When current weapon data exists, it is then overridden by that weapon's class, so
    /// the weapon's class wins whenever one is found.
    /// </summary>
    public void ProcSelectCharacter(RES_SelectCharacter res_selectcharacter)
    {
        Global.CurrentPlayerInfo.character.EquipCharacterID = res_selectcharacter.EquipCharacterID;
        Global.CurrentPlayerAttribute.Char = DBC_Attribute_Char.GetById(Global.CurrentPlayerInfo.character.EquipCharacterID);
        Global.CurrentPlayerInfo.equipCharSelectIndex = Global.CurrentPlayerInfo.character.EquipCharacterID;
        Global.CurrentPlayerInfo.equipClass = Global.CurrentPlayerAttribute.Char.Class;
        Global.CurrentPlayerInfo.equipClass = Global.CurrentPlayerAttribute.Char.Class;
        ClientWeaponData weaponData = Global.CurrentPlayerInfo.GetCurrentClientWeaponData();
        if (weaponData != null)
        {
            Global.CurrentPlayerInfo.equipClass = weaponData.WeaponClass;
            
        }
        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            lobbyScene.ServerChangeCharacter();
        }
    }

    /// <summary>
    /// 펫 장착 변경시 처리
    /// </summary>
    /// <param name="res_selectpet"></param>
    public void RecvSelectPet(RES_SelectPet res_selectpet)
    {
        ProcSelectPet( res_selectpet);
    }

    /// <summary>
    /// Stores the new equipped pet ID and refreshes the pet attribute record from it before the
    /// lobby is told of the change.
    /// </summary>
    public void ProcSelectPet(RES_SelectPet res_selectpet)
    {
        Global.CurrentPlayerInfo.pet.EquipPetID = res_selectpet.EquipPetID;
        Global.CurrentPlayerAttribute.Pet = DBC_Attribute_Pet.GetById(Global.CurrentPlayerInfo.pet.EquipPetID);

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            lobbyScene.ServerChangePet();
        }
    }

    /// <summary>
    /// 스토어 상품 구매 했을때 처리
    /// </summary>
    /// <param name="res_storeitem"></param>
    public void RecvBuyStoreItem(RES_BuyStoreItem res_storeitem)
    {
        ProcBuyStoreItem( res_storeitem);
    }

    /// <summary>
    /// Applies a store item purchase: currencies and all six item counts come from the reply and
    /// are saved. The lobby is located by the GameObject name "SceneLobby" and its component. Both
    /// checks use Unity's object-to-bool conversion, which is false for a missing or destroyed
    /// object.
    /// </summary>
    public void ProcBuyStoreItem(RES_BuyStoreItem res_storeitem)
    {
        Global.CurrentPlayerInfo.user.Gold = res_storeitem.Gold;
        Global.CurrentPlayerInfo.user.Crystal = res_storeitem.Crystal;
        Global.CurrentPlayerInfo.user.ItemCount_CallFriend = res_storeitem.ItemCount_CallFriend;
        Global.CurrentPlayerInfo.user.ItemCount_HP = res_storeitem.ItemCount_HP;
        Global.CurrentPlayerInfo.user.ItemCount_FenceUp = res_storeitem.ItemCount_FenceUp;
        Global.CurrentPlayerInfo.user.ItemCount_Special = res_storeitem.ItemCount_Special;
        Global.CurrentPlayerInfo.user.ItemCount_Magnetic = res_storeitem.ItemCount_Magnetic;
        Global.CurrentPlayerInfo.user.ItemCount_Flare = res_storeitem.ItemCount_Flare;

		GameManager.Instance.SaveGoodsInventory();

        GameObject obj = GameObject.Find("SceneLobby");
        if (obj)
        {
            SceneLobby lobbyScene = obj.GetComponent<SceneLobby>();
            if (lobbyScene)
            {
                lobbyScene.ServerBuyStoreItem();
            }
        }
    }

    /// <summary>
    /// 유저 능력치를 올리는 항목 결과가 왔을때 처리
    /// </summary>
    /// <param name="res_abillity"></param>
    public void RecvUpgradeAccountAbillity(RES_UpgradeAccountAbillity res_abillity)
    {
        ProcUpgradeAccountAbillity( res_abillity);
    }

    /// <summary>
    /// Only the gold and crystal totals are taken from this reply, followed by a save.
    /// </summary>
    public void ProcUpgradeAccountAbillity(RES_UpgradeAccountAbillity res_abillity)
    {
        Global.CurrentPlayerInfo.user.Gold = res_abillity.Gold;
        Global.CurrentPlayerInfo.user.Crystal = res_abillity.Crystal;

		GameManager.Instance.SaveGoodsInventory();
    }

    /// <summary>
    /// 랭킹에서 유저 자세력을 팝업으로 띄우기(답변)
    /// </summary>
    /// <param name="res_userdetail"></param>
    public void RecvUserDetail(RES_UserDetail res_userdetail)
    {
        ProcUserDetail( res_userdetail);
    }

    public void ProcUserDetail(RES_UserDetail res_userdetail)
    {
        SceneLobby lobby = Global.GetLobbyScene();
        if (null != lobby)
        {
            lobby.ServerUserDetail(res_userdetail);
        }
    }

    /// <summary>
    /// 리플래쉬 답변
    /// </summary>
    /// <param name="res_tick"></param>
    public void RecvTick(RES_Tick res_tick)
    {
        ProcTick( res_tick);
    }

    /// <summary>
    /// Handles the periodic refresh reply. The heart count and the first daily event's type and
    /// done state are updated. Then the lobby heart countdown is restarted and the common scene's
    /// top event markers rechecked.
    /// </summary>
    public void ProcTick(RES_Tick res_tick)
    {
        Global.CurrentPlayerInfo.user.Heart = res_tick.Heart;
        Global.DailyEventType = res_tick.DailyEvent;
        Global.NetWorkIsDoneDailyEvent = res_tick.IsDoneDailyEvent;

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            // A positive NextHeartSec restarts the countdown one second longer than the server's
            // remainder, so 59 becomes 60. Zero or less falls back to the full HeartSendDelay
            // stored at init.
            if (res_tick.NextHeartSec > 0)
            {
                lobbyScene.ServerHeartTick(res_tick.NextHeartSec + 1);
            }
            else
            {
                lobbyScene.ServerHeartTick(Global.NetWorkHeartSendDelay);
            }

            if (lobbyScene.HeartTimer != null)
            {
                lobbyScene.HeartTimer.UpdateTimer();
            }
        }

        SceneLobbyCommon lobbyCommonScene = Global.GetLobbyCommonScene();
        if (lobbyCommonScene != null)
        {
            lobbyCommonScene.UpdateTopEventCheck();
        }
    }

    /// <summary>
    /// 게임이 끝났을때 처리
    /// </summary>
    /// <param name="res_finish"></param>
    public void RecvFinish(RES_Finish res_finish)
    {
        ProcFinish( res_finish);
    }

    /// <summary>
    /// Applies the end-of-round reply. The saved round result is cleared, item counts and
    /// currencies overwritten, this round's per-colour rune gains computed and event state
    /// refreshed. Stage completion is recorded, rewards merged into the character, weapon and
    /// artifact data, and the derived data rebuilt. The clear screen is told only when the current
    /// frame is still the game frame.
    /// </summary>
    public void ProcFinish(RES_Finish res_finish)
    {

        Global.CurrentGameResult.ClearSaveResult();

        Global.CurrentPlayerInfo.user.ItemCount_CallFriend = res_finish.ItemCount_CallFriend;
        Global.CurrentPlayerInfo.user.ItemCount_HP = res_finish.ItemCount_HP;
        Global.CurrentPlayerInfo.user.ItemCount_FenceUp = res_finish.ItemCount_FenceUp;
        Global.CurrentPlayerInfo.user.ItemCount_Special = res_finish.ItemCount_Special;
        Global.CurrentPlayerInfo.user.ItemCount_Magnetic = res_finish.ItemCount_Magnetic;
        Global.CurrentPlayerInfo.user.ItemCount_Flare = res_finish.ItemCount_Flare;

        Global.CurrentPlayerInfo.user.Heart = res_finish.GameLastFinishInfo.Heart;
        Global.CurrentPlayerInfo.user.Gold = res_finish.GameLastFinishInfo.Gold;
        Global.CurrentPlayerInfo.user.Crystal = res_finish.GameLastFinishInfo.Crystal;
        Global.CurrentPlayerInfo.user.HighScoreCharacter = res_finish.GameLastFinishInfo.HighScoreCharacter;

        // Each rune colour's gain is the reply's total minus the stored total, so these six lines
        // must stay before the totals are overwritten below. For example, 10 blue stored and 14 in
        // the reply gives bluestone 4. The red gain goes into recvRuneCount. ProcLotteryRune fills
        // the same six fields with lottery amounts instead.
        Global.CurrentPlayerInfo.bluestone = res_finish.BlueRune - Global.CurrentPlayerInfo.user.BlueRune;
        Global.CurrentPlayerInfo.recvRuneCount = res_finish.RedRune - Global.CurrentPlayerInfo.user.RedRune;
        Global.CurrentPlayerInfo.greenstone = res_finish.GreenRune - Global.CurrentPlayerInfo.user.GreenRune;
        Global.CurrentPlayerInfo.purplestone = res_finish.PurpleRune - Global.CurrentPlayerInfo.user.PurpleRune;
        Global.CurrentPlayerInfo.greystone = res_finish.GreyRune - Global.CurrentPlayerInfo.user.GreyRune;
        Global.CurrentPlayerInfo.goldstone = res_finish.GoldRune - Global.CurrentPlayerInfo.user.GoldRune;

        Global.CurrentPlayerInfo.user.BlueRune = res_finish.BlueRune;
        Global.CurrentPlayerInfo.user.RedRune = res_finish.RedRune;
        Global.CurrentPlayerInfo.user.GreenRune = res_finish.GreenRune;
        Global.CurrentPlayerInfo.user.PurpleRune = res_finish.PurpleRune;
        Global.CurrentPlayerInfo.user.GreyRune = res_finish.GreyRune;
        Global.CurrentPlayerInfo.user.GoldRune = res_finish.GoldRune;
        Global.CurrentPlayerInfo.user.RuneTicket = res_finish.RuneTicket;
        Global.CurrentPlayerInfo.user.NormalArtifactTicket = res_finish.NormalArtifactTicket;
        Global.CurrentPlayerInfo.user.RareArtifactTicket = res_finish.RareArtifactTicket;
        Global.CurrentPlayerInfo.user.NormalWeaponTicket = res_finish.NormalWeaponTicket;
        Global.CurrentPlayerInfo.user.RareWeaponTicket = res_finish.RareWeaponTicket;

		GameManager.Instance.SaveGoodsInventory();

        Global.CurrentPlayerInfo.bMissionCompleted = res_finish.IsStageComplete;
        Global.DailyEventType = res_finish.DailyEvent;
        Global.NetWorkIsDoneDailyEvent = res_finish.IsDoneDailyEvent;
        // Unlike ProcInit and ProcTick, this reply also replaces the whole daily event list.
        Global.DailyEvents = res_finish.DailyEventList;

        #region 벌 이벤트 횟수 초기화
        Global.ThanksGivingTotalCount = res_finish.TotalThanksGivingCount;
        // The total count is always updated. The max-grade flag is recomputed, with the same table
        // maximum as in ProcInit, only when LotteryGoldRune is set; otherwise it keeps its earlier
        // value.
        if (Global.LotteryGoldRune == true)
        {
            List<DBC_ThanksGiving_EventReward> thanksGivingEventRewardList = DBC_ThanksGiving_EventReward.Select();
            int thanksGivingEventRewardMaxValue = 0;
            foreach (DBC_ThanksGiving_EventReward thanksGivingEventReward in thanksGivingEventRewardList)
            {
                if (thanksGivingEventReward.EventCake_Count > thanksGivingEventRewardMaxValue)
                {
                    thanksGivingEventRewardMaxValue = thanksGivingEventReward.EventCake_Count;
                }
            }
            if (res_finish.TotalThanksGivingCount >= thanksGivingEventRewardMaxValue)
            {
                Global.ThanksGivingIsMaxGrade = true;
            }
            else
            {
                Global.ThanksGivingIsMaxGrade = false;
            }
        }
        #endregion 벌 이벤트

        #region 여름이벤트
        Global.SummerEventIsDoneEvent = res_finish.IsDoneEvent_Summer;
        Global.SummerEventPlayTimeSec = res_finish.Summer_PlayTimeSec;
        Global.SummerEventPlayTimeRewardStep = res_finish.Summer_PlayTimeRewardStep;
        #endregion

        #region 캐릭터 체인지 이벤트
        Global.NetWorkEventCharChange = res_finish.EventCharChange; // 캐릭터 체인지 이벤트 유뮤
        Global.NetWorkIsDoneEventCharChange = res_finish.IsDoneEventCharChange; // 캐릭터 체인지 이벤트 완료 했는지 유뮤
        Global.NetWorkIsEventCharChangeFirstReward = res_finish.IsEventCharChangeFirstReward; // 캐릭터 체인지 이벤트 첫 보상
        Global.NetWorkIsEventCharChangeSecondReward = res_finish.IsEventCharChangeSecondReward; // 캐릭터 체인지 이벤트 두번째 보상
        Global.NetWorkIsEventCharChangeRewardFinish = res_finish.IsEventCharChangeRewardFinish; // 캐릭터 체인지 이벤트를 완료 했는지 유뮤
        #endregion


        bool isCurrentStageUpdate = false;
        if (res_finish.IsStageComplete == true)
        {
            // A cleared stage is added only if selectStageID is not already in the list, and only
            // then is isCurrentStageUpdate set for the clear screen. Replaying a stage cleared
            // before leaves its stored score unchanged.
            if (Global.CurrentPlayerInfo.playerSTageList.Find(d => d.StageID == Global.CurrentPlayerInfo.selectStageID) == null)
            {
                StageData stageData = new StageData();
                stageData.StageID = Global.CurrentPlayerInfo.selectStageID;
                stageData.Score = res_finish.GameLastFinishInfo.HighScore;
                Global.CurrentPlayerInfo.playerSTageList.Add(stageData);

                isCurrentStageUpdate = true;
            }

            // The cleared stage ID is saved per world under a key such as "SuccessStage_2" for
            // world index 2, overwriting that world's previous value whether it was higher or
            // lower.
            string successstage = string.Format("SuccessStage_{0}", Global.CurrentPlayerInfo.selectWorldIndex);

            GameDataSerializeManager.SetInt(successstage, Global.CurrentPlayerInfo.selectStageID);

            Global.CurrentPlayerInfo.boxStageShop = false;
        }
        else
        {
            Global.CurrentPlayerInfo.boxStageShop = true;
        }

        #region 강화 전에 게임을 진행할 시기 강제 강화 5회 
        // Random.Range with int arguments excludes the upper bound, so the result is 0 or 1 and
        // boxUpgrade is set on about half of all finished rounds.
        int iRamdom = UnityEngine.Random.Range(0, 2);
        if (iRamdom > 0)
        {
            Global.CurrentPlayerInfo.boxUpgrade = true;
        }
        else
        {
            Global.CurrentPlayerInfo.boxUpgrade = false;
        }
        #endregion 강화 전에 게임을 진행할 시기 강제 강화 5회 


        #region 정보 갱신
        // RewardItems is iterated without a null check. A reward adds a character only with a
        // non-zero ID and data, and may add a weapon and an artifact. Each addition sets a
        // GameDataSerializeManager marker to 1 under "NewCharacter", "NewWeapon" or "NewAritfact".
        // Non-empty slot data replaces the whole artifact slot list, so with several such rewards
        // the last one wins.
        foreach (Protocol.RewardItem reward in res_finish.RewardItems)
        {
            if (reward.RewardCharacterId != 0 && reward.RewardCharacterData != null) // 리워드 아이디들에 캐릭터 데이터가 있으면
            {
                GameDataSerializeManager.SetInt("NewCharacter", 1);
                Global.CurrentPlayerInfo.AddCharecter(reward.RewardCharacterId, reward.RewardCharacterData); // 캐릭터 리스트에 추가
            }
            if (reward.RewardWeaponDetail != null)
            {
                GameDataSerializeManager.SetInt("NewWeapon", 1);
                Global.CurrentPlayerInfo.AddWeaponData(reward.RewardWeaponDetail);
            }
            if (reward.RewardArtifactData != null)
            {
                GameDataSerializeManager.SetInt("NewAritfact", 1);
                Global.CurrentPlayerInfo.AddArtifactData(reward.RewardArtifactData);
            }
            if (reward.ArtifactSlotData != null && reward.ArtifactSlotData.Count > 0)
            {
                Global.CurrentPlayerInfo.artifact.SlotList = reward.ArtifactSlotData;
            }
        }

		// The rebuilds run once, after every reward is merged. Then UpdateWeaponClass gets the
		// current equipClass and SetBoxItemReward the full reward list.
		Global.CurrentPlayerInfo.SetCharInfo();
		Global.CurrentPlayerInfo.SetArtifactInfo();
		Global.CurrentPlayerInfo.SetWeaponInfo();

		Global.CurrentPlayerInfo.UpdateWeaponClass(Global.CurrentPlayerInfo.equipClass);

        Global.CurrentPlayerInfo.SetBoxItemReward(res_finish.RewardItems);
        #endregion

        // A reply arriving after the game frame was left still updates all state above but skips
        // the clear screen.
        if (GameFrameManager.Instance.GetFrameIndex() == eFrame.FRAME_GAME)
        {
            GameClearManager.Instance.Recv_GameFinish(res_finish.AddScore, res_finish.AddGold, isCurrentStageUpdate);
        }
    }

    /// <summary>
    /// 크리스탈 구입후 처리
    /// </summary>
    /// <param name="res_buycrystal"></param>
    public void RecvBuyCrystal(RES_BuyCrystal res_buycrystal)
    {
        ProcBuyCrystal( res_buycrystal);
    }

    /// <summary>
    /// Applies an in-app crystal purchase. Currencies and the rune ticket count come from the
    /// reply, the billing product with StoreID is consumed and the purchase flags set. A non-empty
    /// FriendID takes the friend branch: that friend's SentHeartDate is set to now and a message
    /// naming the friend is shown. Otherwise the store record's up to three items are listed in one
    /// result message with RecvBuyConfirm as its callback. Both paths end with SendErrorPurchse, a
    /// save and a lobby refresh.
    /// </summary>
    public void ProcBuyCrystal(RES_BuyCrystal res_buycrystal)
    {
        Global.CurrentPlayerInfo.user.Crystal = res_buycrystal.Crystal;
        Global.CurrentPlayerInfo.user.Gold = res_buycrystal.Gold;
        Global.CurrentPlayerInfo.user.Heart = res_buycrystal.Heart;
        Global.CurrentPlayerInfo.user.RuneTicket = res_buycrystal.Rune_Ticket;

        // The product is consumed right after the confirmed totals are stored, before either
        // branch runs.
        GameBillingManager.Instance.ConsumeProduct(res_buycrystal.StoreID);

        Global.CurrentPlayerInfo.bBuyCrystal = true;
        Global.CurrentPlayerInfo.BuyCrystalCheck = true;

        DBC_Store_List storeData = DBC_Store_List.GetById(res_buycrystal.StoreID);

        if (!string.IsNullOrEmpty(res_buycrystal.FriendID))
        {
            var resultStory = DBC_Message_KaKao.First(d => d.KakaoMessageType == (int)Type_Kakao.KakaoTalk_Send_HeartBuy_Message);
            string strSendMessage = string.Format(resultStory.Context, Global.CurrentPlayerInfo.GetKakaoNickName());

            ClientFriendData clientFriendData = Global.CurrentPlayerInfo.GetClientFriendData(res_buycrystal.FriendID);
            

            if (null != clientFriendData)
            {

                clientFriendData.SentHeartDate = DateTime.Now;

                // The friend message is shown only when the store record exists, although only the
                // friend's nickname fills it.
                if (storeData != null)
                {
                    string strMessage = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_191), clientFriendData.NickName);
                    UCommonMessageBoxTypeA.Instance.SendMsg(strMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK);
                }
            }
        }
        else
        {
            if (storeData != null)
            {
                string strMessage = string.Empty;

                // Each of the three item slots adds one "name count" part, wrapped in
                // WEAPON_TEXT_11, when its item record exists. With records found for slots 1 and
                // 2 and counts 10 and 5, the message holds two parts joined by ", ". The whole
                // list is then placed into STORE_RESULT_MESSAGE_01.
                DBC_Item singleItem = DBC_Item.GetById(storeData.ItemID01);
                DBC_Item doubleItem = DBC_Item.GetById(storeData.ItemID02);
                DBC_Item tripleItem = DBC_Item.GetById(storeData.ItemID03);
                if( singleItem != null )
                {
                    strMessage = string.Format ( Global.GetUIText( Type_UIText.WEAPON_TEXT_11), singleItem.Item_Name_Eng + " " +storeData.Count01.ToString() );
                }
                if (doubleItem != null)
                {
                    strMessage += ", " + string.Format(Global.GetUIText(Type_UIText.WEAPON_TEXT_11), doubleItem.Item_Name_Eng + " " + storeData.Count02.ToString());
                }
                if (tripleItem != null)
                {
                    strMessage += ", " + string.Format(Global.GetUIText(Type_UIText.WEAPON_TEXT_11), tripleItem.Item_Name_Eng + " " + storeData.Count03.ToString());
                }
                string strResult = string.Format(Global.GetUIText(Type_UIText.STORE_RESULT_MESSAGE_01), strMessage);
                UCommonMessageBoxTypeA.Instance.SendMsg(strResult, UCommonMessageBoxTypeA.eMessageType.Message_OK, RecvBuyConfirm);
                // The event-store flag and IsEventBuy are set only in this branch and only when
                // the store record exists.
                GameDataSerializeManager.SetInt("BuyEventStore", 1);
                Global.CurrentPlayerInfo.IsEventBuy = true;
            }
        }
        // SendErrorPurchse runs after both branches, including when no store record was found.
        GameBillingManager.Instance.SendErrorPurchse();

        GameManager.Instance.SaveGoodsInventory();

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (null != lobbyScene)
        {
            lobbyScene.ServerUpdateBuyCrystal();
            lobbyScene.UIStoreList.RefreshPopup();
        }
    }

    /// <summary>
    /// Callback given to the purchase result message. Only while the game frame is active does it
    /// report the purchase to GameClearManager.
    /// </summary>
    private void RecvBuyConfirm(bool ok)
    {
        if (GameFrameManager.Instance.GetFrameIndex() == eFrame.FRAME_GAME)
        {
            GameClearManager.Instance.OnPurchaseSuccess();
        }
    }

    /// <summary>
    /// 골드구입후 처리
    /// </summary>
    /// <param name="res_buygold"></param>
    public void RecvBuyGold(RES_BuyGold res_buygold)
    {
        ProcBuyGold( res_buygold);
    }

    /// <summary>
    /// Takes gold and crystal from the reply and, when StoreID has a store record, shows the result
    /// message with the record's Name_ENG. ProcBuyHeart follows the same steps and also copies the
    /// heart count.
    /// </summary>
    public void ProcBuyGold(RES_BuyGold res_buygold)
    {
        Global.CurrentPlayerInfo.user.Gold = res_buygold.Gold;
        Global.CurrentPlayerInfo.user.Crystal = res_buygold.Crystal;

        DBC_Store_List storeData = DBC_Store_List.GetById(res_buygold.StoreID);
        if (storeData != null)
        {
            string strMessage = string.Empty;
            strMessage = string.Format(Global.GetUIText(Type_UIText.STORE_RESULT_MESSAGE_01), storeData.Name_ENG);
            UCommonMessageBoxTypeA.Instance.SendMsg(strMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK);
        }

        GameManager.Instance.SaveGoodsInventory();
    }

    /// <summary>
    /// 하트 구입후 처리
    /// </summary>
    /// <param name="res_buyheart"></param>
    public void RecvBuyHeart(RES_BuyHeart res_buyheart)
    {
        ProcBuyHeart( res_buyheart);
    }

    public void ProcBuyHeart(RES_BuyHeart res_buyheart)
    {
        Global.CurrentPlayerInfo.user.Gold = res_buyheart.Gold;
        Global.CurrentPlayerInfo.user.Crystal = res_buyheart.Crystal;
        Global.CurrentPlayerInfo.user.Heart = res_buyheart.Heart;

        DBC_Store_List storeData = DBC_Store_List.GetById(res_buyheart.StoreID);
        if (storeData != null)
        {
            string strMessage = string.Empty;
            strMessage = string.Format(Global.GetUIText(Type_UIText.STORE_RESULT_MESSAGE_01), storeData.Name_ENG);
            UCommonMessageBoxTypeA.Instance.SendMsg(strMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK);
        }

		GameManager.Instance.SaveGoodsInventory();
    }

    /// <summary>
    /// 열쇠 구입후 처리
    /// </summary>
    /// <param name="res_buykey"></param>
    public void RecvBuyKey(RES_BuyKey res_buykey)
    {
        ProcBuyKey( res_buykey);
    }

    /// <summary>
    /// Only gold and crystal are taken from this reply, followed by a save.
    /// </summary>
    public void ProcBuyKey(RES_BuyKey res_buykey)
    {
        Global.CurrentPlayerInfo.user.Gold = res_buykey.Gold;
        Global.CurrentPlayerInfo.user.Crystal = res_buykey.Crystal;

		GameManager.Instance.SaveGoodsInventory();
    }

    /// <summary>
    /// 메세일 리스트를 가져온다
    /// </summary>
    /// <param name="res_message"></param>
    public void RecvMessageList(RES_Message res_message)
    {
        ProcMessageList( res_message);
    }

    /// <summary>
    /// Replaces the whole mail list and sets messageCount from its length. It then rebuilds the
    /// mail view data, saves, and repositions the lobby's mail list box with 0 and the mail page
    /// count.
    /// </summary>
    public void ProcMessageList(RES_Message res_message)
    {
        Global.CurrentPlayerInfo.messageList = res_message.MessageList;
        Global.CurrentPlayerInfo.messageCount = Global.CurrentPlayerInfo.messageList.Count;
        Global.CurrentPlayerInfo.SetMailList();
        GameManager.Instance.SaveGoodsInventory();

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (null != lobbyScene)
        {
            lobbyScene.UIMailList.MailListListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetMessagePageCount());
        }
    }

    /// <summary>
    /// 메세지 갯수
    /// </summary>
    /// <param name="res_messageCount"></param>
    public void RecvMessageCount(RES_MCount res_messageCount)
    {
        ProcMessageCount( res_messageCount);
    }

    /// <summary>
    /// Only the count changes; the stored mail list stays as it was, so the count and the list
    /// length can differ until the next full list arrives.
    /// </summary>
    public void ProcMessageCount(RES_MCount res_messageCount)
    {
        Global.CurrentPlayerInfo.messageCount = res_messageCount.MCount;
        GameManager.Instance.SaveGoodsInventory();
    }

    /// <summary>
    /// 메세지를 클릭하여 아이템 지급
    /// </summary>
    /// <param name="res_accept"></param>
    public void RecvMessageAccept(RES_Accept res_accept)
    {
        ProcMessageAccept( res_accept);
    }

    /// <summary>
    /// Handles accepting a single mail. A non-zero ErrorCode shows the error table entry, or the
    /// bare code when the table has none, and skips the items. A zero code applies the items
    /// through AcceptMessage. Either way the mail is removed from the lobby list, the affected
    /// views are refreshed and the inventory saved.
    /// </summary>
    public void ProcMessageAccept(RES_Accept res_accept)
    {
        if (res_accept.ErrorCode != 0)
        {
            string strMessage;
            DBC_Message_Error errorMessage = DBC_Message_Error.GetById( res_accept.ErrorCode);
            if (null == errorMessage)
            {
                strMessage = res_accept.ErrorCode.ToString();
            }
            else
            {
                // Formatting with "{0}" writes the whole error record through its ToString.
                strMessage = string.Format("{0}", errorMessage);
            }

            UCommonMessageBoxTypeA.Instance.SendMsg(strMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK);
        }
        else
        {
            AcceptMessage(res_accept);
        }

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (null != lobbyScene)
        {

            lobbyScene.DeleteMessage(res_accept.MessageID);
            if ((null != lobbyScene.UICharacterList) && (null != lobbyScene.UICharacterList.weaponSelect) && (null != lobbyScene.UICharacterList.weaponSelect.WeaponInven))
            {
                lobbyScene.UICharacterList.weaponSelect.WeaponInven.UpdateDefaultWeaponList();
            }

            if ((null != lobbyScene.UICharacterList) && (null != lobbyScene.UICharacterList.symbolSelect) && (null != lobbyScene.UICharacterList.symbolSelect.UISymbolInven))
            {
                lobbyScene.UICharacterList.symbolSelect.UISymbolInven.SymbolInvenListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetSymbolInvenPageCount());
            }
            if (null != lobbyScene.UIStoreList)
            {
                lobbyScene.UIStoreList.RefreshPopup();
            }
        }

        GameManager.Instance.SaveGoodsInventory();
    }

    /// <summary>
    /// 메세지 전체 수락
    /// </summary>
    /// <param name="res_accept"></param>
    public void RecvMessageAcceptAll(RES_Accept res_accept)
    {
        ProcMessageAcceptAll( res_accept);
    }

    /// <summary>
    /// Drives accept-all one mail per round trip. g_RecvMessageIndex holds the IDs still to accept.
    /// Each reply removes its own ID, and while IDs remain the first one is requested next, so [a,
    /// b, c] becomes [b, c] and b is sent. A non-zero ErrorCode skips that mail's items without any
    /// message but keeps the loop going. A null list ends handling after the items are applied.
    /// </summary>
    public void ProcMessageAcceptAll(RES_Accept res_accept)
    {

        if (res_accept.ErrorCode != 0)
        {
        }
        else
        {
            AcceptMessage(res_accept);
        }

        SceneLobby lobbyScene = Global.GetLobbyScene();

        List<string> messageIDs = Global.CurrentPlayerInfo.g_RecvMessageIndex;
        if (messageIDs != null)
        {
            // List.Remove returns false without change when the ID is absent, so a reply for an ID
            // not in the list leaves the queue as it is.
            messageIDs.Remove(res_accept.MessageID);

            if (null != lobbyScene)
            {
                lobbyScene.DeleteMessage(res_accept.MessageID);
            }

            // While IDs remain, the next request is sent and nothing is refreshed or saved. The
            // wait indicator, view refreshes and save happen once, on the reply that empties the
            // list.
            if (0 < messageIDs.Count)
            {
                GameNetSendWrapperManager.Instance.SendMessageAcceptAll(Global.CurrentPlayerInfo.g_RecvMessageIndex[0], false);
            }
            else
            {
                WaitNetworkManager.Instance.Hide();

                lobbyScene.DeleteMessage(res_accept.MessageID);
                if ((null != lobbyScene) && (null != lobbyScene.UICharacterList) && (null != lobbyScene.UICharacterList.weaponSelect) && (null != lobbyScene.UICharacterList.weaponSelect.WeaponInven))
                {
                    lobbyScene.UICharacterList.weaponSelect.WeaponInven.UpdateDefaultWeaponList();
                }

                if ((null != lobbyScene) && (null != lobbyScene.UICharacterList) && (null != lobbyScene.UICharacterList.symbolSelect) && (null != lobbyScene.UICharacterList.symbolSelect.UISymbolInven))
                {
                    lobbyScene.UICharacterList.symbolSelect.UISymbolInven.SymbolInvenListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetSymbolInvenPageCount());
                }
                if (null != lobbyScene.UIStoreList)
                {
                    lobbyScene.UIStoreList.RefreshPopup();
                }
                
                GameManager.Instance.SaveGoodsInventory();
            }
        }
    }

    /// <summary>
    /// Applies each item granted by a mail. Each key is an item ID looked up in DBC_Item, and the
    /// record's Item_Type decides how the value string is read. Pets and artifacts arrive as JSON
    /// and are deserialised with Newtonsoft.Json. Every other handled type is read as a whole
    /// number through Convert.ToInt32, which throws FormatException on non-numeric text. Types not
    /// listed in the switch are skipped without effect.
    /// </summary>
    private void AcceptMessage(RES_Accept res_accept)
    {
        if (res_accept.Items != null)
        {
            foreach (KeyValuePair<int, string> kvp in res_accept.Items)
            {
                DBC_Item itemData = DBC_Item.GetById(kvp.Key);
                switch ((Type_Item)itemData.Item_Type)
                {
                    case Type_Item.Pet:
                        {
                            PetData pData = Newtonsoft.Json.JsonConvert.DeserializeObject<PetData>(kvp.Value);
                            Global.CurrentPlayerInfo.AcceptPet(pData, itemData);
                        }
                        break;
                    case Type_Item.Artifact:
                        {
                            ArtifactData pData = Newtonsoft.Json.JsonConvert.DeserializeObject<ArtifactData>(kvp.Value);
                            Global.CurrentPlayerInfo.AcceptArtifact(pData, itemData);
                        }
                        break;
                    case Type_Item.IngameItem:
                        {
                            Global.CurrentPlayerInfo.AcceptIngameItem(Convert.ToInt32(kvp.Value), itemData);
                        }
                        break;
                    case Type_Item.StoreItem:
                        {
                            Global.CurrentPlayerInfo.AcceptStoreItem(Convert.ToInt32(kvp.Value), itemData);
                        }
                        break;
                    case Type_Item.Gold:
                        {
                            Global.CurrentPlayerInfo.AcceptGold(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Crystal:
                        {
                            Global.CurrentPlayerInfo.AcceptCrystal(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Heart:
                        {
                            Global.CurrentPlayerInfo.AcceptHeart(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Cash:
                        {
                            Global.CurrentPlayerInfo.AcceptCash(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.OopsPoint:
                        {
                            Global.CurrentPlayerInfo.AcceptOopsPoint(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Rune_Lottery:
                        {
                            Global.CurrentPlayerInfo.AcceptRune_Lottery(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Normal_Artifact_Summon:
                        {
                            Global.CurrentPlayerInfo.AcceptNormal_Artifact_Summon(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Rare_Artifact_Summon:
                        {
                            Global.CurrentPlayerInfo.AcceptRare_Artifact_Summon(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Rune_Red:
                        {
                            Global.CurrentPlayerInfo.AcceptRune_Red(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Rune_Green:
                        {
                            Global.CurrentPlayerInfo.AcceptRune_Green(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Rune_Blue:
                        {
                            Global.CurrentPlayerInfo.AcceptRune_Blue(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Rune_Grey:
                        {
                            Global.CurrentPlayerInfo.AcceptRune_Grey(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Rune_Purple:
                        {
                            Global.CurrentPlayerInfo.AcceptRune_Purple(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Rune_Gold:
                        {
                            Global.CurrentPlayerInfo.AcceptRune_Gold(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Ticket_4Area:
                        {
                            Global.CurrentPlayerInfo.AcceptTicket_4Area(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Ticket_5Area:
                        {
                            Global.CurrentPlayerInfo.AcceptTicket_5Area(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.ScoreJewel:
                        {
                            Global.CurrentPlayerInfo.AcceptScoreJewel(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.DropBomb:
                        {
                            Global.CurrentPlayerInfo.AcceptDropBomb(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.SpecailBall:
                        {
                            Global.CurrentPlayerInfo.AcceptSpecailBall(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Normal_Weapon_Summon: // 일반 무기해금권
                        {
                            Global.CurrentPlayerInfo.AcceptNormal_Weapon_Summon(Convert.ToInt32(kvp.Value));
                        }
                        break;
                    case Type_Item.Rare_Weapon_Summon: // 희귀무기해금권
                        {
                            Global.CurrentPlayerInfo.AcceptRare_Weapon_Summon(Convert.ToInt32(kvp.Value));
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 체크리리스 데이터가 왓을떄 처리
    /// </summary>
    /// <param name="res_checkin"></param>
    public void RecvCheckIn(RES_CheckIn res_checkin)
    {
        ProcCheckIn( res_checkin);
    }

    /// <summary>
    /// Passes the check-in reply to SceneLobbyCommon when an object of that name with the component
    /// exists, then sends the check request in every case.
    /// </summary>
    public void ProcCheckIn(RES_CheckIn res_checkin)
    {
        GameObject resourceObject = GameObject.Find("SceneLobbyCommon");
        if (resourceObject)
        {
            SceneLobbyCommon lobbyCommonScene = resourceObject.GetComponent<SceneLobbyCommon>();
            if (lobbyCommonScene)
            {
                lobbyCommonScene.ServerResultCheckIn(res_checkin);
            }
        }

        GameNetSendWrapperManager.Instance.SendCheck();
    }

    /// <summary>
    /// 초대를 보낸 리스폰스
    /// </summary>
    /// <param name="res_invite"></param>
    public void RecvInvite(RES_Invite res_invite)
    {
        ProcInvite( res_invite);
    }

    /// <summary>
    /// Applies an invite reply. The call-friend item count and FriendCallStack are updated, and
    /// both cooldowns for that friend start now: the heart one with the reply's NextHeart, the
    /// invite one with the InviteDelay from init. The lobby's sent list and invite list, the common
    /// scene and the rune hold view are refreshed where present, and a check request follows.
    /// </summary>
    public void ProcInvite(RES_Invite res_invite)
    {
        Global.CurrentPlayerInfo.user.ItemCount_CallFriend = res_invite.ItemCount_CallFriend;
        Global.CurrentPlayerInfo.user.FriendCallStack = res_invite.FriendCallStack;
        Global.CurrentPlayerInfo.SetHeartSentTime(res_invite.FriendID, res_invite.NextHeart, DateTime.Now);
        Global.CurrentPlayerInfo.SetInvitedTime(res_invite.FriendID, Global.NetWorkInviteDelay, DateTime.Now);
        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null && lobbyScene.UIFriendInviteList != null)
        {
            lobbyScene.ServerSentList();
            lobbyScene.UIFriendInviteList.SetInfo(res_invite.InviteCount);
        }
        SceneLobbyCommon lobbyCommonScene = Global.GetLobbyCommonScene();
        if (lobbyCommonScene != null)
        {
            lobbyCommonScene.ServerResultInvite(res_invite);
        }
        if (lobbyScene != null && lobbyScene.UIRuneHold != null)
        {
            lobbyScene.UIRuneHold.SetInfo();
        }
        GameNetSendWrapperManager.Instance.SendCheck();
    }

    /// <summary>
    /// 하트를 보낸 리스폰스
    /// </summary>
    /// <param name="res_heart"></param>
    public void RecvHeart(RES_Heart res_heart)
    {
        ProcHeart( res_heart);
    }

    /// <summary>
    /// Applies a heart-gift reply. The item count and FriendCallStack are updated, and the friend's
    /// heart cooldown starts now with the full HeartSendDelay, unlike ProcSentList, which starts it
    /// at the server's SentTime.
    /// </summary>
    public void ProcHeart(RES_Heart res_heart)
    {
        Global.CurrentPlayerInfo.user.ItemCount_CallFriend = res_heart.ItemCount_CallFriend;
        Global.CurrentPlayerInfo.user.FriendCallStack = res_heart.FriendCallStack;
        ClientFriendData player = Global.CurrentPlayerInfo.GetClientFriendData(res_heart.FriendID);

        Global.CurrentPlayerInfo.SetHeartSentTime(res_heart.FriendID, Global.NetWorkHeartSendDelay, DateTime.Now);

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null && lobbyScene.UIHeartGiftFriendList != null)
        {
            lobbyScene.UIHeartGiftFriendList.CallFriendInfoRefresh();
        }
    }

    /// <summary>
    /// 결과값 데이터를 받음
    /// 루니 보따리
    /// </summary>
    /// <param name="res_lotteryrune"></param>
    public void RecvLotteryRune(RES_LotteryRune res_lotteryrune)
    {
        ProcLotteryRune( res_lotteryrune);
    }

    /// <summary>
    /// Applies a rune lottery draw. The totals of the currencies, rune ticket and every rune colour
    /// come from the reply. The six per-colour fields receive only the amounts drawn, the same
    /// fields ProcFinish fills with a round's gains. The lobby is then found by object name and
    /// shown the draw.
    /// </summary>
    public void ProcLotteryRune(RES_LotteryRune res_lotteryrune)
    {
        Global.CurrentPlayerInfo.user.Crystal = res_lotteryrune.Crystal;
        Global.CurrentPlayerInfo.user.Gold = res_lotteryrune.Gold;
        Global.CurrentPlayerInfo.user.RuneTicket = res_lotteryrune.RuneTicket;
        Global.CurrentPlayerInfo.user.BlueRune = res_lotteryrune.BlueRune;
        Global.CurrentPlayerInfo.user.RedRune = res_lotteryrune.RedRune;
        Global.CurrentPlayerInfo.user.GreenRune = res_lotteryrune.GreenRune;
        Global.CurrentPlayerInfo.user.PurpleRune = res_lotteryrune.PurpleRune;
        Global.CurrentPlayerInfo.user.GreyRune = res_lotteryrune.GreyRune;
        Global.CurrentPlayerInfo.user.GoldRune = res_lotteryrune.GoldRune;

        Global.CurrentPlayerInfo.bluestone = res_lotteryrune.LotteryBlueRune;
        Global.CurrentPlayerInfo.recvRuneCount = res_lotteryrune.LotteryRedRune;
        Global.CurrentPlayerInfo.greenstone = res_lotteryrune.LotteryGreenRune;
        Global.CurrentPlayerInfo.purplestone = res_lotteryrune.LotteryPurpleRune;
        Global.CurrentPlayerInfo.greystone = res_lotteryrune.LotteryGreyRune;
        Global.CurrentPlayerInfo.goldstone = res_lotteryrune.LotteryGoldRune;
		GameManager.Instance.SaveGoodsInventory();

        GameObject resourceObject = GameObject.Find("SceneLobby");
        if (resourceObject)
        {
            SceneLobby lobbyScene = resourceObject.GetComponent<SceneLobby>();
            if (lobbyScene)
            {
                lobbyScene.ServerUpdateRune();
                lobbyScene.ServerLotteryRune(res_lotteryrune.LotteryBlueRune, res_lotteryrune.LotteryRedRune, res_lotteryrune.LotteryGreenRune, res_lotteryrune.LotteryPurpleRune, res_lotteryrune.LotteryGreyRune, res_lotteryrune.LotteryGoldRune);
            }
        }
    }

    /// <summary>
    /// 스테이지 상황을 받아옴
    /// </summary>
    /// <param name="res_stage"></param>
    public void RecvStage(RES_StageInfo res_stage)
    {
        ProcStage( res_stage);
    }

    /// <summary>
    /// Each list is replaced only when the reply carries it, so a null StageList or UnlockList
    /// keeps the current one.
    /// </summary>
    public void ProcStage(RES_StageInfo res_stage)
    {
        if (res_stage.StageList != null)
        {
            Global.CurrentPlayerInfo.playerSTageList = res_stage.StageList;
        }

        if (res_stage.UnlockList != null)
        {
            Global.CurrentPlayerInfo.walkThroughModeList = res_stage.UnlockList;
        }
    }

    /// <summary>
    /// 스토어 목록을 받아옴
    /// </summary>
    /// <param name="res_storelist"></param>
    public void RecvStoreList(RES_StoreList res_storelist)
    {
        ProcStoreList( res_storelist);
    }

    /// <summary>
    /// A null StoreList keeps the previous item ID list, but SetStoreList always rebuilds from
    /// whatever list is stored. Afterwards the lobby store popup and the common scene's event
    /// store, beginner set store and top event markers are refreshed.
    /// </summary>
    public void ProcStoreList(RES_StoreList res_storelist)
    {
        if (res_storelist.StoreList != null)
        {
            Global.CurrentPlayerInfo.goldStoreItemIDList = res_storelist.StoreList;
        }

        Global.CurrentPlayerInfo.SetStoreList();

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            lobbyScene.UIStoreList.RefreshPopup();
        }

        SceneLobbyCommon lobbyCommonScene = Global.GetLobbyCommonScene();
        if (lobbyCommonScene != null)
        {
            lobbyCommonScene.UpdateEventStore();
            lobbyCommonScene.UpdateBeginerSetStore();
            lobbyCommonScene.UpdateTopEventCheck();
        }
    }

    /// <summary>
    /// 보낸 초대 리스트 초대한 리스트 응답
    /// </summary>
    /// <param name="res_sentlist"></param>
    public void RecvSentList(RES_SentList res_sentlist)
    {
        ProcSentList( res_sentlist);
    }

    /// <summary>
    /// Restores cooldowns from the server's history. Each heart-sent entry starts the heart
    /// cooldown at its SentTime with the full HeartSendDelay. Each invited entry starts the invite
    /// cooldown at its InvitedDate with InviteDelay. Both lists are read without null checks.
    /// </summary>
    public void ProcSentList(RES_SentList res_sentlist)
    {
        for (int i = 0; i < res_sentlist.HeartSentList.Count; i++)
        {
            Global.CurrentPlayerInfo.SetHeartSentTime(res_sentlist.HeartSentList[i].UserID, Global.NetWorkHeartSendDelay, res_sentlist.HeartSentList[i].SentTime);
        }

        for (int i = 0; i < res_sentlist.InvitedList.Count; i++)
        {
            Global.CurrentPlayerInfo.SetInvitedTime(res_sentlist.InvitedList[i].UserID, Global.NetWorkInviteDelay, res_sentlist.InvitedList[i].InvitedDate);
        }

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            lobbyScene.UIFriendInviteList.SetInfo(res_sentlist.TotalInviteCount);
            lobbyScene.ServerSentList();
        }

    }

    /// <summary>
    /// 게임 중단
    /// </summary>
    /// <param name="res_leave"></param>
    public void RecvLeave(RES_Leave res_leave)
    {
        ProcLeave( res_leave);
    }

    /// <summary>
    /// Any leave reply clears the login state through Global.ClearLoginAndReturn; no field of the
    /// reply is read.
    /// </summary>
    public void ProcLeave(RES_Leave res_leave)
    {
        Global.ClearLoginAndReturn();
    }

    /// <summary>
    /// 하루 한번 내 업적 복사!
    /// </summary>
    /// <param name="res_proud"></param>
    public void RecvProud(RES_Proud res_proud)
    {
        ProcProud( res_proud);
    }

    /// <summary>
    /// Only the gold total is taken from the reply, and a video ad is requested right after.
    /// </summary>
    public void ProcProud(RES_Proud res_proud)
    {
        Global.CurrentPlayerInfo.user.Gold = res_proud.Gold;

        Debug.Log("RecvProud  RecvProud");
        GameAdsManager.Instance.ShowVideoAd();
    }

    public void RecvGiveCrystal(RES_GiveCrystal res_givecrystal)
    {
    }

    public void RecvOption(RES_Option res_option)
    {
    }

    /// <summary>
    /// 스테이지 안에 플레이어 데이터(팝업)
    /// </summary>
    /// <param name="res_stagerank"></param>
    public void RecvStageRank(RES_StageRank res_stagerank)
    {
        ProcStageRank( res_stagerank);
    }

    public void ProcStageRank(RES_StageRank res_stagerank )
    {
        SceneLobby lobbyScene = Global.GetLobbyScene();
        if( null != lobbyScene )
        {
            lobbyScene.ServerStageRank( res_stagerank ); 
        }
    }

    /// <summary>
    /// 월드맵 정보 리퀘스트
    /// </summary>
    /// <param name="res_worldinfo"></param>
    public void RecvWorldInfo(RES_WorldInfo res_worldinfo)
    {
        ProcWorldInfo( res_worldinfo);
    }

    public void ProcWorldInfo(RES_WorldInfo res_worldinfo)
    {
        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (null != lobbyScene)
        {
            lobbyScene.ServerWorldInfo(res_worldinfo);
        }
    }

    /// <summary>
    /// 웹에서 사용
    /// </summary>
    /// <param name="res_coupon"></param>
    public void RecvCoupon(RES_Coupon res_coupon)
    {
        ProcCoupon( res_coupon);
    }

    /// <summary>
    /// No field of the reply is read; the same fixed UI text is shown for every coupon reply.
    /// </summary>
    public void ProcCoupon(RES_Coupon res_coupon)
    {
        string strResult = string.Format(Global.GetUIText(Type_UIText.RECV_COUPON_MESSAGE_01));
        UCommonMessageBoxTypeA.Instance.SendMsg(strResult, UCommonMessageBoxTypeA.eMessageType.Message_OK);
    }

    /// <summary>
    /// 게임끝나고 이공간 복귀
    /// </summary>
    /// <param name="res_relay"></param>
    public void RecvRelay(RES_Relay res_relay)
    {
        ProcRelay( res_relay);
    }

    /// <summary>
    /// Crystal is updated before GameClearManager handles the relay, and the inventory is saved
    /// after.
    /// </summary>
    public void ProcRelay(RES_Relay res_relay)
    {
        Global.CurrentPlayerInfo.user.Crystal = res_relay.Crystal;

        GameClearManager.Instance.Recv_Relay();

        GameManager.Instance.SaveGoodsInventory();
    }

    /// <summary>
    /// 닉네임 중복 변경
    /// </summary>
    /// <param name="res_nick"></param>
    public void RecvNick(RES_Nick res_nick)
    {
        ProcNick( res_nick);
    }

    /// <summary>
    /// The nickname is stored even when the login scene is gone; only the scene notice depends on
    /// finding it.
    /// </summary>
    public void ProcNick(RES_Nick res_nick)
    {
        Global.CurrentPlayerInfo.user.NickName = res_nick.NickName;
        SceneLogin loginScene = Global.GetLoginScene();
        if (loginScene != null)
        {
            loginScene.SuccessNickName(res_nick.NickName);
        }
    }

    /// <summary>
    /// 아이템 소환 결과치 데이터
    /// </summary>
    /// <param name="res_summon"></param>
    public void RecvSummon(RES_StageSummon res_summon)
    {
        ProcSummon( res_summon);
    }

    /// <summary>
    /// Applies a summon result only inside the game. Without an object named "SceneGame" carrying a
    /// SceneGame component, the reply is dropped, including the key use. Otherwise one key is used
    /// from the round result before the summoned items go to the scene.
    /// </summary>
    public void ProcSummon(RES_StageSummon res_summon)
    {
        GameObject resourceObject = GameObject.Find("SceneGame");
        if (null == resourceObject)
        {
            return;
        }

        SceneGame sceneGame = resourceObject.GetComponent<SceneGame>();
        if (null == sceneGame)
        {
            return;
        }

        Global.CurrentGameResult.UseKeyCount(); // 서버 인덱스 하나 줄임
        sceneGame.OnSummonItem(res_summon.SummonItems);
    }

    /// <summary>
    /// 아이템 받기(conf)
    /// </summary>
    /// <param name="res_summonitem"></param>
    public void RecvSummonItem(RES_StageSummonItem res_summonitem)
    {
        ProcSummonItem( res_summonitem);
    }

    /// <summary>
    /// A weapon is added and the weapon data rebuilt only when the reply carries one; the gold and
    /// crystal totals are taken in every case.
    /// </summary>
    public void ProcSummonItem(RES_StageSummonItem res_summonitem)
    {
        if (res_summonitem.WeaponDetail != null)
        {
            Global.CurrentPlayerInfo.AddWeaponData(res_summonitem.WeaponDetail);
            Global.CurrentPlayerInfo.SetWeaponInfo();
        }

        Global.CurrentPlayerInfo.user.Gold = res_summonitem.TotalGold;
        Global.CurrentPlayerInfo.user.Crystal = res_summonitem.TotalCrystal;
    }

    /// <summary>
    /// 해금 정보 응답
    /// </summary>
    /// <param name="res_unlockinfo"></param>
    public void RecvStageUnLockInfo(RES_UnlockInfo res_unlockinfo)
    {
    }

    /// <summary>
    /// 언락 스테이지 버튼 정보 데이터 리퀘스트
    /// </summary>
    /// <param name="res_unlockstage"></param>
    public void RecvStageUnLock(RES_UnlockStage res_unlockstage)
    {
        // The asked friend is kept, so the help list and the friend's profile no longer offer to ask again.
        Global.CurrentPlayerInfo.SendHelpList.Add(res_unlockstage.FriendID);
        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null && lobbyScene.UIHelpFriendList != null)
        {
            lobbyScene.UIHelpFriendList.HelpFriendListListBox.GetGridHelper().RefreshAll();
        }
    }

    /// <summary>
    /// 친구 부르기
    /// </summary>
    /// <param name="res_callfriend"></param>
    public void RecvCallFriend(RES_CallFriend res_callfriend)
    {
        ProcCallFriend( res_callfriend);
    }

    /// <summary>
    /// Stores the crystal total, then shows the friend selection when a game scene is found.
    /// Without a game scene, GameStageManager.InitWave runs instead.
    /// </summary>
    public void ProcCallFriend(RES_CallFriend res_callfriend)
    {
        Global.CurrentPlayerInfo.user.Crystal = res_callfriend.Crystal;

        SceneGame sceneGame = Global.FindGameScene();
        if (null != sceneGame)
        {
            sceneGame.OnFriendSelectUI(res_callfriend.FriendId, res_callfriend.FriendCharId);
        }
        else
        {
            GameStageManager.Instance.InitWave();
        }
    }

    /// <summary>
    /// 월드 랭킹 널짜는 든 정보
    /// </summary>
    /// <param name="res_rank"></param>
    public void RecvRank(RES_Rank res_rank)
    {
        ProcRank( res_rank);
    }

    /// <summary>
    /// Rebuilds the ranking lists from the reply. FriendFromList and friendScoreList are cleared
    /// and refilled in RankList order, each entry keyed by nickname with its profile image and
    /// score. A null RankList leaves both lists empty.
    /// </summary>
    public void ProcRank(RES_Rank res_rank)
    {
        #region 랭킹에 모든 친구 및 유저 데이터 추가
        Global.CurrentPlayerInfo.clientfriendInfo.FriendFromList.Clear();
        Global.CurrentPlayerInfo.friendScoreList.Clear();

        if (res_rank.RankList != null)
        {
            for (int i = 0; i < res_rank.RankList.Count; ++i)
            {
                RankInfo rankInfo = res_rank.RankList[i];
                ClientFriendData friendData = new ClientFriendData();
                friendData.KakaoHello = string.Empty;
                friendData.ProfilURL = rankInfo.CharImg;
                friendData.NickName = rankInfo.NickName;
                friendData.NickName = rankInfo.NickName;
                Global.CurrentPlayerInfo.clientfriendInfo.FriendFromList.Add(friendData.NickName, friendData);

                ClientScoreData clientScoreData = new ClientScoreData();
                clientScoreData.NickName = rankInfo.NickName;
                clientScoreData.Score = rankInfo.Score;
                Global.CurrentPlayerInfo.friendScoreList.Add(clientScoreData);

            }
        }
        #endregion
        
        #region 친구 점수 셋팅 및 리프래쉬
        if (res_rank.FriendList != null)
        {
            // The own high score and every clientScoreList score are reset to 0 before FriendList
            // is applied, so a friend absent from the reply ends at 0. The entry matching the
            // player's own ID sets the own high score, and every other entry goes through
            // SetHighScore.
            Global.CurrentPlayerInfo.user.HighScore = 0;

            // 점수 초기화
            for (int i = 0; i < Global.CurrentPlayerInfo.clientScoreList.Count; ++i)
            {
                Global.CurrentPlayerInfo.clientScoreList[i].Score = 0;
            }

            if (res_rank.FriendList != null)
            {
                for (int i = 0; i < res_rank.FriendList.Count; ++i)
                {
                    if (Global.CurrentPlayerInfo.kakaoID == res_rank.FriendList[i].HelloGhostID)
                    {
                        Global.CurrentPlayerInfo.user.HighScore = res_rank.FriendList[i].Score;
                    }
                    else
                    {
                        Global.CurrentPlayerInfo.SetHighScore(res_rank.FriendList[i].HelloGhostID, res_rank.FriendList[i].Score);
                    }
                }
            }
        }
        #endregion

        #region 스코어 리프래쉬하고 넘김
        GamePlayerListManager.Instance.UpdateFriendRankData();
        GameRankDungeonPlayerListManager.Instance.UpdateFriendRankData();
        #endregion

        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            lobbyScene.RankPopupInfoSet(res_rank.Reward, res_rank.Grade, res_rank.IsOpen, res_rank.EndSecond);
        }

        // The game scene's special result step runs only when this reply arrives while the game
        // frame is active and a game scene is found.
        if( GameFrameManager.Instance.GetFrameIndex() == eFrame.FRAME_GAME )
        {
            SceneGame sceneGame = Global.FindGameScene();
            if( null != sceneGame )
            {
                sceneGame.OnSpecialResultOrder();
            }
        }
    }

    /// <summary>
    /// 랭킹 보상 결과
    /// </summary>
    /// <param name="res_rankreward"></param>
    public void RecvRankReward(Protocol.RES_RankReward res_rankreward)
    {
        ProcRankReward( res_rankreward);
    }

    public void ProcRankReward(Protocol.RES_RankReward res_rankreward)
    {
        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null)
        {
            lobbyScene.OpenRankDungeonReward(res_rankreward.RankPos, res_rankreward.GroupGrade);
        }
    }

    /// <summary>
    /// 앱 리뷰와 보상
    /// </summary>
    /// <param name="res_review"></param>
    public void RecvReview(RES_Review res_review)
    {
        ProcReview( res_review);
    }

    /// <summary>
    /// Shows a message only when the crystal total changed, naming the difference; it must be taken
    /// before the total is overwritten. For example, 100 stored and 150 in the reply shows 50. The
    /// save always runs.
    /// </summary>
    public void ProcReview(RES_Review res_review)
    {
        if (Global.CurrentPlayerInfo.user.Crystal != res_review.Crystal)
        {
            int addcrystal = res_review.Crystal - Global.CurrentPlayerInfo.user.Crystal;
            string message = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_170), addcrystal);
            UCommonMessageBoxTypeA.Instance.SendMsg(message, UCommonMessageBoxTypeA.eMessageType.Message_OK);
            Global.CurrentPlayerInfo.user.Crystal = res_review.Crystal;
        }
        GameManager.Instance.SaveGoodsInventory();
        Global.CurrentPlayerInfo.user.IsRewardReview = true; // 일단 보상을 받았다고 보고 리뷰창을 무조건 꺼버린다.
    }

    /// <summary>
    /// 선물 수락과 거절
    /// </summary>
    /// <param name="res_check"></param>
    public void RecvCheck(RES_Check res_check)
    {
        ProcCheck( res_check);
    }

    /// <summary>
    /// Collects reward data for the popup, but only with the lobby open and a non-null RewardList.
    /// When Global.RewardDataList already holds entries, the new ones are appended. Otherwise the
    /// reply's list object itself becomes Global.RewardDataList. ShowPopup and the save run in
    /// every case.
    /// </summary>
    public void ProcCheck(RES_Check res_check)
    {
        SceneLobby lobbyScene = Global.GetLobbyScene();

        if (lobbyScene != null && res_check.RewardList != null)
        {
            if (Global.RewardDataList != null && Global.RewardDataList.Count > 0) 
            {
                foreach (RewardData rewardData in res_check.RewardList)
                {
                    Global.RewardDataList.Add(rewardData);
                }
            }
            else
            {
                Global.RewardDataList = res_check.RewardList;
            }
           
        }

        if (lobbyScene != null)
        {
            if (lobbyScene.UICharacterList != null && lobbyScene.UICharacterList.weaponSelect != null && lobbyScene.UICharacterList.weaponSelect.WeaponInven != null)
            {
                lobbyScene.UICharacterList.weaponSelect.WeaponInven.UpdateDefaultWeaponList();
            }
            if (lobbyScene.UICharacterList != null && lobbyScene.UICharacterList.symbolSelect != null && lobbyScene.UICharacterList.symbolSelect.UISymbolInven != null)
            {
                lobbyScene.UICharacterList.symbolSelect.UISymbolInven.SymbolInvenListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetSymbolInvenPageCount());
            }

            if (null != lobbyScene.UIStoreList)
            {
                lobbyScene.UIStoreList.RefreshPopup();
            }
        }

        PopupManager.Instance.ShowPopup();
        GameManager.Instance.SaveGoodsInventory();
    }

    /// <summary>
    /// 친구에게 호출 요청
    /// </summary>
    /// <param name="res_request"></param>
    public void RecvRequest(RES_Request res_request)
    {
    }

    /// <summary>
    /// 추천 인물 아이디를 입력함
    /// </summary>
    /// <param name="res_recommend"></param>
    public void RecvRecommend(RES_Recommend res_recommend)
    {
        ProcRecommend( res_recommend);
    }

    public void ProcRecommend(RES_Recommend res_recommend)
    {
        SceneLogin loginScene = Global.GetLoginScene();
        if (loginScene != null)
        {
            loginScene.SuccessRecommendationName();
        }
    }

    /// <summary>
    /// 씰드 충격 업적 보상 타입
    /// </summary>
    /// <param name="res_reward"></param>
    public void RecvShockReward(RES_ShockReward res_reward)
    {
        ProcShockReward( res_reward);
    }

    /// <summary>
    /// The crystal total is replaced, and the amount shown comes from AddCrystal in the reply
    /// rather than from a difference as in ProcReview.
    /// </summary>
    public void ProcShockReward(RES_ShockReward res_reward)
    {
        Global.CurrentPlayerInfo.user.Crystal = res_reward.Crystal;
        string strMeta = string.Format(Global.GetUIText(Type_UIText.UI_TEXT239), res_reward.AddCrystal);
        UCommonMessageBoxTypeA.Instance.SendMsg(strMeta, UCommonMessageBoxTypeA.eMessageType.Message_OK);
        GameManager.Instance.SaveGoodsInventory();
    }

    /// <summary>
    /// 서버 점검 메세지
    /// </summary>
    /// <param name="res_msg"></param>
    public void RecvMaintenance(RES_Maintenance res_msg)
    {
        ProcMaintenance( res_msg);
    }

    /// <summary>
    /// Builds a two-line notice: the server's message, then the maintenance time's day, hour and
    /// minute filled into UI_TEXT_322. Month and year are not shown.
    /// </summary>
    public void ProcMaintenance(RES_Maintenance res_msg)
    {
        string strDate = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_322), res_msg.MaintenanceTime.Day, res_msg.MaintenanceTime.Hour, res_msg.MaintenanceTime.Minute);
        string strMessage = string.Format("{0}\n{1}", res_msg.Message, strDate);

        UCommonMessageBoxTypeA.Instance.SendMsg(strMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK);
    }
}
