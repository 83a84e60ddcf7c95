/*
 * Turns game actions into protocol request objects and passes each one to a matching
 * NetSendManager.Instance method, with one public method per server call. Most methods copy their
 * arguments into a new REQ_ object. Some read shared state at call time from
 * Global.CurrentPlayerInfo, GameManager.Instance, Global or SystemInfo, so what gets sent is
 * whatever that state holds when the method runs. No reply is read here, and the only state kept
 * between calls is the lazily created singleton. SendFriendRefresh and SendFriend can skip the
 * request entirely, and SendFinish hands off to Global.CurrentGameResult; every other method
 * always calls NetSendManager.
 */
using UnityEngine;
using System.Linq;
using Protocol;

/// <summary>
/// Thin wrapper that builds one request object per server call and hands it to NetSendManager.Instance.
/// Each Send method only fills fields; the transport and reply handling live behind the per-request
/// send methods.
/// </summary>
public class GameNetSendWrapperManager : MonoBehaviour {
    
	/// <summary>
	/// Stops other code from writing new GameNetSendWrapperManager(); the Instance getter gets the
	/// component through AddComponent instead.
	/// </summary>
	private GameNetSendWrapperManager() {}

	/// <summary>
	/// Holds the single component that Instance creates; it stays null until the first access.
	/// </summary>
	private static GameNetSendWrapperManager sInstance_ = null;

    /// <summary>
    /// Lazily creates a hidden GameObject on first access and keeps it across scene loads, so every
    /// scene shares the same instance. An instance placed in a scene by hand is not looked up here,
    /// unlike GameParticleManager.Instance.
    /// </summary>
    public static GameNetSendWrapperManager Instance {

        get {
			// The comparison goes through UnityEngine.Object's equality, so a component that has
			// been destroyed also counts as missing, and a new GameObject is made on the next
			// access.
			if (null == sInstance_) {

                GameObject go = new GameObject("GameNetSendWrapperManager");
                sInstance_ = go.AddComponent<GameNetSendWrapperManager>();
                DontDestroyOnLoad(go);
            }

            return sInstance_;
        }
    }

    #region send

    /// <summary>
    /// The client version comes from GameManager, and the OS string comes from Unity's SystemInfo;
    /// the data version "1.0" and the country "kor" are fixed strings, and the caller supplies none
    /// of these values.
    /// </summary>
    public void SendVersion() {
        REQ_Ver req = new REQ_Ver();
        req.ClientVersion = GameManager.Instance.GetClientVersion();
        req.DataVersion = "1.0";
        req.OSInfo = SystemInfo.operatingSystem;
        req.Country = "kor";

        NetSendManager.Instance.RequestVer(req);
    }

    /// <summary>
    /// The given ID goes into KakaoID exactly as passed, with no check for null or empty.
    /// </summary>
    public void SendJoin(string ID) {
        REQ_Join req = new REQ_Join();
        req.KakaoID = ID;

        NetSendManager.Instance.RequestJoin(req);
    }

    public void SendAuth() {
        // Runs before the fields below are read, so any account or token state it prepares is in
        // place when the request copies kakaoID and KakaoToken.
        Global.CurrentPlayerInfo.Init();

        REQ_Auth req = new REQ_Auth();
        req.KakaoID = Global.CurrentPlayerInfo.kakaoID;
        req.KakaoToken = Global.CurrentPlayerInfo.KakaoToken;
        // DeviceName and OsInfo describe the running device; AppID carries whatever
        // GameManager.GetPushToken returns.
        req.DeviceName = SystemInfo.deviceModel;
        req.AppID = GameManager.Instance.GetPushToken();
        req.OsInfo = SystemInfo.operatingSystem;
        req.ClientVersion = GameManager.Instance.GetClientVersion();

        NetSendManager.Instance.RequestAuth(req);
    }

    public void SendInit(string profile) {
        REQ_Init req = new REQ_Init();
        req.Profile = profile;
        // WeaponConvert is always true, so only the profile string differs between calls.
        req.WeaponConvert = true;

        NetSendManager.Instance.RequestInit(req);
    }

    #region 친구 갱신은 전투후 돈걷는다
    /// <summary>
    /// Calls GameManager.ReflashFriendClient(false) first, so the counts below are read after it
    /// runs. A request goes out only if AddFriends or DelFreidns has entries; when both are empty
    /// nothing is sent and nothing else happens, unlike SendFriend. ToList builds new lists, so
    /// later edits to GameManager's collections do not reach the request.
    /// </summary>
    public void SendFriendRefresh()
    {
        GameManager.Instance.ReflashFriendClient(false);

        if (GameManager.Instance.AddFriends.Count > 0 || GameManager.Instance.DelFreidns.Count > 0)
        {
            REQ_Friend req = new REQ_Friend();
            req.AddFriends = GameManager.Instance.AddFriends.ToList();
            req.DelFreidns = GameManager.Instance.DelFreidns.ToList();

            NetSendManager.Instance.RequestFriendRefresh(req);
        }
    }
    #endregion

    #region 친구 갱신은 로비에서만
    /// <summary>
    /// Uses the same change check as SendFriendRefresh but sends through RequestFriend. When there
    /// is nothing to add or remove, it skips the server and calls ReadyLobby on the login scene
    /// directly. If Global.FindLoginScene returns null in that case, the method does nothing.
    /// </summary>
    public void SendFriend()
    {
        GameManager.Instance.ReflashFriendClient(false);

        if (GameManager.Instance.AddFriends.Count > 0 || GameManager.Instance.DelFreidns.Count > 0)
        {
            REQ_Friend req = new REQ_Friend();
            req.AddFriends = GameManager.Instance.AddFriends.ToList();
            req.DelFreidns = GameManager.Instance.DelFreidns.ToList();

            NetSendManager.Instance.RequestFriend(req);
        }
        else
        {
            SceneLogin var = Global.FindLoginScene();
            if (var != null)
            {
                var.ReadyLobby();
            }
        }
    }
    #endregion

    public void SendScore(bool all) {
        REQ_Score req = new REQ_Score();
        // The caller's flag goes into All unchanged.
        req.All = all;

        NetSendManager.Instance.RequestScore(req);
    }

    public void SendStart() {
        REQ_Start req = new REQ_Start();
        // Character, pet, stage and artifact slots are read from the current Global.CurrentPlayerInfo state at
        // call time, so equipment must be settled before starting.
        req.CharacterID = Global.CurrentPlayerInfo.character.EquipCharacterID;
        req.PetID = Global.CurrentPlayerInfo.pet.EquipPetID;
        req.StageID = Global.CurrentPlayerInfo.selectStageID;
        req.EquipArtifactList = Global.CurrentPlayerInfo.artifact.SlotList;

        NetSendManager.Instance.RequestStart(req);
    }

    public void SendArtifactSlotOpen(int slotIndex) {
        REQ_ArtifactSlotOpen req = new REQ_ArtifactSlotOpen();
        req.SlotNum = slotIndex;

        NetSendManager.Instance.RequestArtifactSlotOpen(req);
    }

    public void SendArtifactEquip(int slotIndex, int id) {
        REQ_ArtifactEquip req = new REQ_ArtifactEquip();
        req.SlotNum = slotIndex;
        req.ArtifactID = id;

        NetSendManager.Instance.RequestArtifactEquip(req);
    }

    /// <summary>
    /// Weapons are identified by a ulong unique id, while characters, pets and artifacts use int
    /// ids.
    /// </summary>
    public void SendNewWeaponEquip(int charID, ulong id) {
        REQ_EquipNewWeapon req = new REQ_EquipNewWeapon();
        req.CharacterID = charID;
        req.WeaponUID = id;

        NetSendManager.Instance.RequestEquipNewWeapon(req);
    }

    public void SendBuyCharacter(int id) {
        REQ_BuyCharacter req = new REQ_BuyCharacter();
        req.ItemID = id;

        NetSendManager.Instance.RequestBuyCharacter(req);
    }

    public void SendBuyPet(int id,bool changeBuy) {
        REQ_BuyPet req = new REQ_BuyPet();
        req.ItemID = id;
        // changeBuy travels as IsChangeType alongside the pet's item id.
        req.IsChangeType = changeBuy;
        

        NetSendManager.Instance.RequestBuyPet(req);
    }

    public void SendBuyArtifact(int priceID) {
        REQ_BuyArtifact req = new REQ_BuyArtifact();
        req.LotteryPriceID = priceID;

        NetSendManager.Instance.RequestBuyArtifact(req);
    }

    public void SendBuyNewWeapon(int type, int priceID) {
        REQ_BuyNewWeapon req = new REQ_BuyNewWeapon();
        // The int is cast to Type_WeaponType with no range check, because C# enum casts accept any
        // int value, so an out-of-range number still reaches the request.
        req.WeaponType = (Type_WeaponType)type;
        req.LotteryPriceID = priceID;

        NetSendManager.Instance.RequestBuyNewWeapon(req);
    }

    public void SendArtifactEnchant(int baseSymboID, int elementArtifactID) {
        REQ_ArtifactEnchant req = new REQ_ArtifactEnchant();
        // baseSymboID fills BaseArfifactID and the second argument fills ElementArtifactID, in
        // that order.
        req.BaseArfifactID = baseSymboID;
        req.ElementArtifactID = elementArtifactID;

        NetSendManager.Instance.RequestArtifactEnchant(req);
    }

    /// <summary>
    /// Takes one base weapon uid, a list of element weapon uids and an int price type, which is
    /// sent as PowerUpPriceType.
    /// </summary>
    public void SendNewWeaponEnchant(ulong baseId, System.Collections.Generic.List<ulong> elementId, int powUpPriceType) {
        REQ_NewWeaponEnchant req = new REQ_NewWeaponEnchant();
        req.BaseWeaponUID = baseId;
        req.ElementWeaponUID = elementId;
        req.PowerUpPriceType = powUpPriceType;

        NetSendManager.Instance.RequestNewWeaponEnchant(req);
    }

    /// <summary>
    /// Character and pet upgrades share the same shape: the target id, an item id and an item
    /// count, all passed through unchanged.
    /// </summary>
    public void SendUpgradeCharacter(int charID, int itemID, int itemCount) {
        REQ_UpgradeCharacter req = new REQ_UpgradeCharacter();
        req.CharID = charID;
        req.ItemID = itemID;
        req.ItemCount = itemCount;

        NetSendManager.Instance.RequestUpgradeCharacter(req);
    }

    public void SendSelectCharacter(int ID) {
        REQ_SelectCharacter req = new REQ_SelectCharacter();
        req.CharID = ID;

        NetSendManager.Instance.RequestSelectCharacter(req);
    }

    public void SendUpgradePet(int petID, int itemID, int itemCount) {
        REQ_UpgradePet req = new REQ_UpgradePet();
        req.PetID = petID;
        req.ItemID = itemID;
        req.ItemCount = itemCount;

        NetSendManager.Instance.RequestUpgradePet(req);
    }

    public void SendSelectPet(int ID) {
        REQ_SelectPet req = new REQ_SelectPet();
        req.PetID = ID;

        NetSendManager.Instance.RequestSelectPet(req);
    }

    public void SendBuyStoreItem(int ID) {
        REQ_BuyStoreItem req = new REQ_BuyStoreItem();
        req.ItemID = ID;

        NetSendManager.Instance.RequestBuyStoreItem(req);
    }

    public void SendUpgradeAccountAbillity(Type_GlobalAbility type) {
        REQ_UpgradeAccountAbillity req = new REQ_UpgradeAccountAbillity();
        req.AbilityType = type;

        NetSendManager.Instance.RequestUpgradeAccountAbillity(req);
    }

    /// <summary>
    /// The given ID travels in the HelloGhostID field, the same field SendHeart and SendProud use.
    /// </summary>
    public void SendUserDetail(string ID) {
        REQ_UserDetail req = new REQ_UserDetail();
        req.HelloGhostID = ID;

        NetSendManager.Instance.RequestUserDetail(req);
    }

    /// <summary>
    /// This request carries no fields, and neither do the requests for the message list and count,
    /// stage, store list, sent list, leave, relay, rank, rank reward, review, check and
    /// maintenance; for these, the choice of NetSendManager method alone selects the call.
    /// </summary>
    public void SendTick() {
        REQ_Tick req = new REQ_Tick();
        NetSendManager.Instance.RequestTick(req);
    }

    public void SendFinish(bool waveComplete) {
		// Finishing a stage goes through Global.CurrentGameResult rather than building a request here.
		Global.CurrentGameResult.SendFinish(waveComplete);
    }

    public void SendBuyCrystal(int storeID, double price, string signature, string json, bool sandBox, string purchasedItemJson, string friendID,string niapResultJson,string niapExtraValueJson)
    {
        REQ_BuyCrystal req = new REQ_BuyCrystal();
        // OS is always Type_OS.AOS, whatever platform is running. Everything else is copied from
        // the caller: json goes into OriginalJson and purchasedItemJson into ReceiptData, while
        // friendID and the two NIAP strings pass straight through.
        req.OS = Type_OS.AOS;
        req.StoreID = storeID;
        req.Price = price;
        req.Signature = signature;
        req.OriginalJson = json;
        req.IsSandBox = sandBox;
        req.ReceiptData = purchasedItemJson;
        req.FriendID = friendID;
        req.NIAPResultJson = niapResultJson;
        req.NIAPExtraValueJson = niapExtraValueJson;
        NetSendManager.Instance.RequestBuyCrystal(req);
    }

    /// <summary>
    /// Gold, heart and key purchases each send only the caller's index, as StoreID.
    /// </summary>
    public void SendBuyGold(int index)
    {
        REQ_BuyGold req = new REQ_BuyGold();
        req.StoreID = index;

        NetSendManager.Instance.RequestBuyGold(req);
    }

    public void SendBuyHeart(int index)
    {
        REQ_BuyHeart req = new REQ_BuyHeart();
        req.StoreID = index;

        NetSendManager.Instance.RequestBuyHeart(req);
    }

    public void SendBuyKey(int index)
    {
        REQ_BuyKey req = new REQ_BuyKey();
        req.StoreID = index;

        NetSendManager.Instance.RequestBuyKey(req);
    }

    public void SendMessageList() {
        REQ_Message req = new REQ_Message();

        NetSendManager.Instance.RequestMessageList(req);
    }

    public void SendMessageCount() {
        REQ_MCount req = new REQ_MCount();

        NetSendManager.Instance.RequestMessageCount(req);
    }

    public void SendMessageAccept(string messageID, bool delete) {
        REQ_Accept req = new REQ_Accept();
        req.MessageID = messageID;
        req.Delete = delete;

        NetSendManager.Instance.RequestMessageAccept(req);
    }

    /// <summary>
    /// Builds exactly the same REQ_Accept as SendMessageAccept; only the NetSendManager method that
    /// receives it differs.
    /// </summary>
    public void SendMessageAcceptAll(string messageID, bool delete) {
        REQ_Accept req = new REQ_Accept();
        req.MessageID = messageID;
        req.Delete = delete;

        NetSendManager.Instance.RequestMessageAcceptAll(req);
    }

    public void SendCheckIn(int choice) {
        REQ_CheckIn req = new REQ_CheckIn();
        // choice goes into Choice unchanged.
        req.Choice = choice;

        NetSendManager.Instance.RequestCheckIn(req);
    }

    public void SendInvite(string kakaoID) {
        REQ_Invite req = new REQ_Invite();
        req.FriendID = kakaoID;

        NetSendManager.Instance.RequestInvite(req);

        // The log line runs after RequestInvite returns, so it only shows that the hand-off was
        // made.
        Debug.Log("SendInvite");
    }

    /// <summary>
    /// Builds the same REQ_Heart as SendHeart; the only difference is that it goes to
    /// RequestHeartNotWait instead of RequestHeart.
    /// </summary>
    public void SendHeartNotWait(string kakaoID)
    {
        REQ_Heart req = new REQ_Heart();
        req.HelloGhostID = kakaoID;

        NetSendManager.Instance.RequestHeartNotWait(req);
    }

    public void SendHeart(string kakaoID) {
        REQ_Heart req = new REQ_Heart();
        req.HelloGhostID = kakaoID;

        NetSendManager.Instance.RequestHeart(req);
    }

    public void SendLotteryRune(int typeID) {
        REQ_LotteryRune req = new REQ_LotteryRune();
        // The lottery type id is sent in the LotteryPriceID field.
        req.LotteryPriceID = typeID;

        NetSendManager.Instance.RequestLotteryRune(req);
    }

    public void SendStage() {
        REQ_StageInfo req = new REQ_StageInfo();

        NetSendManager.Instance.RequestStage(req);
    }

    public void SendStoreList() {
        REQ_StoreList req = new REQ_StoreList();

        NetSendManager.Instance.RequestStoreList(req);
    }

    public void SendSentList() {
        REQ_SentList req = new REQ_SentList();

        NetSendManager.Instance.RequestSentList(req);
    }

    public void SendLeave() {
        REQ_Leave req = new REQ_Leave();

        NetSendManager.Instance.RequestLeave(req);
    }

    /// <summary>
    /// Proud addresses its target by HelloGhostID, while Tease and GiveCrystal use FriendID.
    /// </summary>
    public void SendProud(string userID) {
        REQ_Proud req = new REQ_Proud();
        req.HelloGhostID = userID;

        NetSendManager.Instance.RequestProud(req);
    }

    public void SendTease(string friendID) {
        REQ_Tease req = new REQ_Tease();
        req.FriendID = friendID;

        NetSendManager.Instance.RequestTease(req);
    }

    public void SendGiveCrystal(string userID) {
        REQ_GiveCrystal req = new REQ_GiveCrystal();
        req.FriendID = userID;

        NetSendManager.Instance.RequestGiveCrystal(req);
    }

    public void SendOption() {
        REQ_Option req = new REQ_Option();
        // PushAlarm copies Global.bPushAllow as it stands at call time.
        req.PushAlarm = Global.bPushAllow;

        // When Global.bTemporaryUser is set, ReceiveHeart is forced to false; otherwise the stored
        // option.ReceiveHeart setting is sent.
        bool receiveHeart = false;
        if (Global.bTemporaryUser) {
            receiveHeart = false;
        }
        else {
            receiveHeart = Global.CurrentPlayerInfo.option.ReceiveHeart;
        }
        req.ReceiveHeart = receiveHeart;

        NetSendManager.Instance.RequestOption(req);
    }

    public void SendStageRank(int stageID) {
        REQ_StageRank req = new REQ_StageRank();
        req.StageID = stageID;

        NetSendManager.Instance.RequestStageRank(req);
    }

    public void SendWorldInfo(int actID) {

        REQ_WorldInfo req = new REQ_WorldInfo();
        // actID is sent as WorldID.
        req.WorldID = actID;

        NetSendManager.Instance.RequestWorldInfo(req);
    }

    public void SendArtifactUnEquip(int slotNum, int id)
    {
        REQ_ArtifactUnEquip req = new REQ_ArtifactUnEquip();
        req.SlotNum = slotNum;
        req.ArtifactID = id;

        NetSendManager.Instance.RequestArtifactUnEquip(req);
    }

    public void SendCoupon(string number) {

        REQ_Coupon req = new REQ_Coupon();
        req.CouponNum = number;

        NetSendManager.Instance.RequestCoupon(req);
    }

    public void SendRelay() {
        REQ_Relay req = new REQ_Relay();
        NetSendManager.Instance.RequestRelay(req);
    }

    public void SendNick(string nickName) {
        REQ_Nick req = new REQ_Nick();
        req.NickName = nickName;
        // Nick and Recommend both attach the local user's id from Global.CurrentPlayerInfo.kakaoID in addition to
        // the nickname.
        req.HelloGhostID = Global.CurrentPlayerInfo.kakaoID;

        NetSendManager.Instance.RequestNick(req);
    }

    public void SendStageSummon(int stageID)
    {
        REQ_StageSummon req = new REQ_StageSummon();
        req.StageID = stageID;

        NetSendManager.Instance.RequestStageSummon(req);
    }

    public void SendStageSummonItem(int stageID)
    {
        REQ_StageSummonItem req = new REQ_StageSummonItem();
        req.StageID = stageID;

        NetSendManager.Instance.RequestStageSummonItem(req);
    }

    public void SendStageUnLockInfo(int stageID)
    {
        REQ_UnlockInfo req = new REQ_UnlockInfo();
        req.StageID = stageID;

        NetSendManager.Instance.RequestStageUnLockInfo(req);
    }

    public void SendStageUnLock(int unLockType, int stageID, string friendID)
    {
        REQ_UnlockStage req = new REQ_UnlockStage();
        // The unlock type is a plain int sent unchanged, together with the stage and the friend
        // id.
        req.UnlockType = unLockType;
        req.StageID = stageID;
        req.FriendID = friendID;

        NetSendManager.Instance.RequestStageUnLock(req);
    }

    public void SendCallFriend(int stageId, string friendId, int friendCharId, int friendWeaponId)
    {
        // Carries the stage plus the friend's id, character id and weapon id, each taken from the
        // caller.
        REQ_CallFriend req = new REQ_CallFriend();
        req.StageId = stageId;
        req.FriendId = friendId;
        req.FriendCharId = friendCharId;
        req.FriendWeaponId = friendWeaponId;

        NetSendManager.Instance.RequestCallFriend(req);
    }

    public void SendRank() {
        REQ_Rank req = new REQ_Rank();
        NetSendManager.Instance.RequestRank(req);
    }

    public void SendRankReward() {
        REQ_RankReward req = new REQ_RankReward();
        NetSendManager.Instance.RequestRankReward(req);
    }

    public void SendReview() {
        REQ_Review req = new REQ_Review();
        NetSendManager.Instance.RequestReview(req);
    }

    public void SendCheck() {
        REQ_Check req = new REQ_Check();
        NetSendManager.Instance.RequestCheck(req);
    }

    public void SendRequest(string kakaoID) {
        REQ_Request req = new REQ_Request();
        req.FriendID = kakaoID;
        // Goes through RequestFriendRequest, not RequestFriend, even though it carries only a
        // friend id.
        NetSendManager.Instance.RequestFriendRequest(req);
    }

    public void SendRecommend(string nickName) {
        REQ_Recommend req = new REQ_Recommend();
        req.NickName = nickName;
        req.HelloGhostID = Global.CurrentPlayerInfo.kakaoID;

        NetSendManager.Instance.RequestRecommend(req);
    }

    public void SendShockReward() {
        REQ_ShockReward req = new REQ_ShockReward();
        // Takes no arguments: UserKey comes from Global.Text1 and AppKey from Global.Code at call
        // time.
        req.UserKey = Global.Text1;
        req.AppKey = Global.Code;

        NetSendManager.Instance.RequestShockReward(req);
    }

    public void SendMaintenance() {
        REQ_Maintenance req = new REQ_Maintenance();

        NetSendManager.Instance.RequestMaintenance(req);
    }

    #endregion
}
