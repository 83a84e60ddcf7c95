// The requests the client sends to the game server; each REQ_X goes to the command "X" (see CommandAttribute).
using System.Collections.Generic;

namespace Protocol
{
	/// <summary>
	/// Every request here derives from RequestBase and so also carries HHSD. All members are
	/// properties, which the property-only Hash and IgnoreHash attributes require, and none carries
	/// IgnoreHash. RES_Ver returns its own ClientVersion and DataVersion beside a ServerVersion, a
	/// PatchUrl and notices.
	/// </summary>
	[Command("Ver")]
	public class REQ_Ver : RequestBase
	{
		public string ClientVersion { get; set; }
		public string DataVersion { get; set; }
		public string OSInfo { get; set; }
		public string Country { get; set; }
	}

	/// <summary>
	/// REQ_Join and REQ_Auth are answered by RES_Join and RES_Auth, both with a Token string; Auth
	/// also sends device, app, OS and client details.
	/// </summary>
	[Command("Join")]
	public class REQ_Join : RequestBase
	{
		public string KakaoID { get; set; }
	}

	[Command("Auth")]
	public class REQ_Auth : RequestBase
	{
		public string KakaoID { get; set; }
		public string KakaoToken { get; set; }
		public string DeviceName { get; set; }
		public string AppID { get; set; }
		public string OsInfo { get; set; }
		public string ClientVersion { get; set; }
	}

	[Command("Init")]
	public class REQ_Init : RequestBase
	{
		public string Profile { get; set; }
		public bool WeaponConvert { get; set; }
	}

	[Command("Friend")]
	public class REQ_Friend : RequestBase
	{
		public List<string> AddFriends { get; set; }
		public List<string> DelFreidns { get; set; }
	}

	[Command("Score")]
	public class REQ_Score : RequestBase
	{
		public bool All { get; set; }
	}

	/// <summary>
	/// EquipArtifactList reuses ArtifactSlotData, the slot and artifact pairs of
	/// ArtifactInfo.SlotList, so the start request sends the equipped slots itself.
	/// </summary>
	[Command("Start")]
	public class REQ_Start : RequestBase
	{
		public int CharacterID { get; set; }
		public int PetID { get; set; }
		public int StageID { get; set; }
		public List<ArtifactSlotData> EquipArtifactList { get; set; }
	}

	[Command("ArtifactSlotOpen")]
	public class REQ_ArtifactSlotOpen : RequestBase
	{
		public int SlotNum { get; set; }
	}

	/// <summary>
	/// Equip and unequip send the same slot and artifact pair, and both replies return the two
	/// lists ArtifactInfo holds.
	/// </summary>
	[Command("ArtifactEquip")]
	public class REQ_ArtifactEquip : RequestBase
	{
		public int SlotNum { get; set; }
		public int ArtifactID { get; set; }
	}

	[Command("ArtifactUnEquip")]
	public class REQ_ArtifactUnEquip : RequestBase
	{
		public int SlotNum { get; set; }
		public int ArtifactID { get; set; }
	}

	/// <summary>
	/// Names the weapon by a ulong UID like CharacterData.EquipWeaponDetail; the reply returns the
	/// character, the UID and the whole weapon list.
	/// </summary>
	[Command("EquipNewWeapon")]
	public class REQ_EquipNewWeapon : RequestBase
	{
		public int CharacterID { get; set; }
		public ulong WeaponUID { get; set; }
	}

	[Command("BuyCharacter")]
	public class REQ_BuyCharacter : RequestBase
	{
		public int ItemID { get; set; }
	}

	[Command("BuyPet")]
	public class REQ_BuyPet : RequestBase
	{
		public int ItemID { get; set; }
		public bool IsChangeType { get; set; }
	}

	/// <summary>
	/// Lottery purchases send a LotteryPriceID instead of an item ID, as REQ_LotteryRune does;
	/// BuyNewWeapon also sends the weapon type.
	/// </summary>
	[Command("BuyArtifact")]
	public class REQ_BuyArtifact : RequestBase
	{
		public int LotteryPriceID { get; set; }
	}

	[Command("BuyNewWeapon")]
	public class REQ_BuyNewWeapon : RequestBase
	{
		public Type_WeaponType WeaponType { get; set; }
		public int LotteryPriceID { get; set; }
	}

	/// <summary>
	/// Both artifacts are named by int ID because ArtifactData has no UID.
	/// </summary>
	[Command("ArtifactEnchant")]
	public class REQ_ArtifactEnchant : RequestBase
	{
		public int BaseArfifactID { get; set; }
		public int ElementArtifactID { get; set; }
	}

	/// <summary>
	/// The base weapon and any number of element weapons are named by ulong UID; PowerUpPriceType
	/// is a plain int.
	/// </summary>
	[Command("NewWeaponEnchant")]
	public class REQ_NewWeaponEnchant : RequestBase
	{
		public ulong BaseWeaponUID { get; set; }
		public List<ulong> ElementWeaponUID { get; set; }
		public int PowerUpPriceType { get; set; }
	}

	/// <summary>
	/// The reply names both an OldCharID and a NewCharID, so a handler cannot assume CharID still
	/// names the character afterwards; REQ_UpgradePet and its reply work the same way with pet IDs.
	/// </summary>
	[Command("UpgradeCharacter")]
	public class REQ_UpgradeCharacter : RequestBase
	{
		public int CharID { get; set; }
		public int ItemID { get; set; }
		public int ItemCount { get; set; }
	}

	[Command("UpgradePet")]
	public class REQ_UpgradePet : RequestBase
	{
		public int PetID { get; set; }
		public int ItemID { get; set; }
		public int ItemCount { get; set; }
	}

	[Command("SelectCharacter")]
	public class REQ_SelectCharacter : RequestBase
	{
		public int CharID { get; set; }
	}

	[Command("SelectPet")]
	public class REQ_SelectPet : RequestBase
	{
		public int PetID { get; set; }
	}

	[Command("BuyStoreItem")]
	public class REQ_BuyStoreItem : RequestBase
	{
		public int ItemID { get; set; }
	}

	[Command("UpgradeAccountAbillity")]
	public class REQ_UpgradeAccountAbillity : RequestBase
	{
		public Type_GlobalAbility AbilityType { get; set; }
	}

	[Command("UserDetail")]
	public class REQ_UserDetail : RequestBase
	{
		public string HelloGhostID { get; set; }
	}

	/// <summary>
	/// Carries no properties of its own beyond HHSD, like every request here without a body.
	/// </summary>
	[Command("Tick")]
	public class REQ_Tick : RequestBase
	{
	}

	/// <summary>
	/// Reports one run: stage, character, score, gold, flares used, each of the six rune colours,
	/// kills, boss kills, play time and the thanks-giving count.
	/// </summary>
	[Command("Finish")]
	public class REQ_Finish : RequestBase
	{
		public int StageID { get; set; }
		public int PlayCharacter { get; set; }
		public int PlayScore { get; set; }
		public int PlayGold { get; set; }
		public int UseCountItemFlare { get; set; }
		public bool IsStageComplete { get; set; }
		public int BlueRune { get; set; }
		public int RedRune { get; set; }
		public int GreenRune { get; set; }
		public int PurpleRune { get; set; }
		public int GreyRune { get; set; }
		public int GoldRune { get; set; }
		public bool UseItemTicket { get; set; }
		public string CallFriendID { get; set; }
		public int KillCount { get; set; }
		public int BossKillCount { get; set; }
		public int PlayTime { get; set; }
		public int ThanksGivingCount { get; set; }
	}

	/// <summary>
	/// Price is a double, unlike every other amount in these requests; the receipt travels as
	/// strings in Signature, OriginalJson, ReceiptData and two further JSON properties, beside OS
	/// and IsSandBox.
	/// </summary>
	[Command("BuyCrystal")]
	public class REQ_BuyCrystal : RequestBase
	{
		public Type_OS OS { get; set; }
		public int StoreID { get; set; }
		public double Price { get; set; }
		public string Signature { get; set; }
		public string OriginalJson { get; set; }
		public bool IsSandBox { get; set; }
		public string ReceiptData { get; set; }
		public string FriendID { get; set; }
		public string NIAPResultJson { get; set; }
		public string NIAPExtraValueJson { get; set; }
	}

	/// <summary>
	/// BuyGold, BuyHeart and BuyKey each send only a StoreID, an int like the entries of
	/// RES_StoreList.StoreList.
	/// </summary>
	[Command("BuyGold")]
	public class REQ_BuyGold : RequestBase
	{
		public int StoreID { get; set; }
	}

	[Command("BuyHeart")]
	public class REQ_BuyHeart : RequestBase
	{
		public int StoreID { get; set; }
	}

	[Command("BuyKey")]
	public class REQ_BuyKey : RequestBase
	{
		public int StoreID { get; set; }
	}

	[Command("Message")]
	public class REQ_Message : RequestBase
	{
	}

	[Command("MCount")]
	public class REQ_MCount : RequestBase
	{
	}

	/// <summary>
	/// The message is named by the string Id of a MessageData; Delete is sent with it as a bool.
	/// </summary>
	[Command("Accept")]
	public class REQ_Accept : RequestBase
	{
		public string MessageID { get; set; }
		public bool Delete { get; set; }
	}

	[Command("CheckIn")]
	public class REQ_CheckIn : RequestBase
	{
		public int Choice { get; set; }
	}

	/// <summary>
	/// Invite and Heart each name one friend by a string, under different names: FriendID and
	/// HelloGhostID.
	/// </summary>
	[Command("Invite")]
	public class REQ_Invite : RequestBase
	{
		public string FriendID { get; set; }
	}

	[Command("Heart")]
	public class REQ_Heart : RequestBase
	{
		public string HelloGhostID { get; set; }
	}

	[Command("LotteryRune")]
	public class REQ_LotteryRune : RequestBase
	{
		public int LotteryPriceID { get; set; }
	}

	[Command("StageInfo")]
	public class REQ_StageInfo : RequestBase
	{
	}

	[Command("StoreList")]
	public class REQ_StoreList : RequestBase
	{
	}

	[Command("SentList")]
	public class REQ_SentList : RequestBase
	{
	}

	[Command("Leave")]
	public class REQ_Leave : RequestBase
	{
	}

	/// <summary>
	/// Proud names its friend by HelloGhostID, while Tease and GiveCrystal use FriendID.
	/// </summary>
	[Command("Proud")]
	public class REQ_Proud : RequestBase
	{
		public string HelloGhostID { get; set; }
	}

	[Command("Tease")]
	public class REQ_Tease : RequestBase
	{
		public string FriendID { get; set; }
	}

	[Command("GiveCrystal")]
	public class REQ_GiveCrystal : RequestBase
	{
		public string FriendID { get; set; }
	}

	/// <summary>
	/// Both options are plain bools in one request, so each request states both of them; OptionInfo
	/// in RES_Init returns only ReceiveHeart.
	/// </summary>
	[Command("Option")]
	public class REQ_Option : RequestBase
	{
		public bool PushAlarm { get; set; }
		public bool ReceiveHeart { get; set; }
	}

	[Command("StageRank")]
	public class REQ_StageRank : RequestBase
	{
		public int StageID { get; set; }
	}

	[Command("WorldInfo")]
	public class REQ_WorldInfo : RequestBase
	{
		public int WorldID { get; set; }
	}

	/// <summary>
	/// The coupon goes as a string; RES_Coupon declares no fields.
	/// </summary>
	[Command("Coupon")]
	public class REQ_Coupon : RequestBase
	{
		public string CouponNum { get; set; }
	}

	[Command("Relay")]
	public class REQ_Relay : RequestBase
	{
	}

	/// <summary>
	/// REQ_Recommend sends the same two properties to another command; RES_Nick returns only the
	/// nickname.
	/// </summary>
	[Command("Nick")]
	public class REQ_Nick : RequestBase
	{
		public string NickName { get; set; }
		public string HelloGhostID { get; set; }
	}

	/// <summary>
	/// Both summon requests send only a StageID; one is answered with weapon and gold pairs, the
	/// other with totals and one WeaponDetail.
	/// </summary>
	[Command("StageSummon")]
	public class REQ_StageSummon : RequestBase
	{
		public int StageID { get; set; }
	}

	[Command("StageSummonItem")]
	public class REQ_StageSummonItem : RequestBase
	{
		public int StageID { get; set; }
	}

	[Command("UnlockInfo")]
	public class REQ_UnlockInfo : RequestBase
	{
		public int StageID { get; set; }
	}

	/// <summary>
	/// UnlockType is a plain int, not an enum.
	/// </summary>
	[Command("UnlockStage")]
	public class REQ_UnlockStage : RequestBase
	{
		public int UnlockType { get; set; }
		public int StageID { get; set; }
		public string FriendID { get; set; }
	}

	/// <summary>
	/// Spells StageId and FriendId where the other requests write ID in capitals; the friend's
	/// character and weapon go as ints.
	/// </summary>
	[Command("CallFriend")]
	public class REQ_CallFriend : RequestBase
	{
		public int StageId { get; set; }
		public string FriendId { get; set; }
		public int FriendCharId { get; set; }
		public int FriendWeaponId { get; set; }
	}

	[Command("Rank")]
	public class REQ_Rank : RequestBase
	{
	}

	[Command("RankReward")]
	public class REQ_RankReward : RequestBase
	{
	}

	[Command("Review")]
	public class REQ_Review : RequestBase
	{
	}

	[Command("Check")]
	public class REQ_Check : RequestBase
	{
	}

	[Command("Request")]
	public class REQ_Request : RequestBase
	{
		public string FriendID { get; set; }
	}

	[Command("Recommend")]
	public class REQ_Recommend : RequestBase
	{
		public string NickName { get; set; }
		public string HelloGhostID { get; set; }
	}

	/// <summary>
	/// UserKey and AppKey are strings; the reply carries Crystal and AddCrystal.
	/// </summary>
	[Command("ShockReward")]
	public class REQ_ShockReward : RequestBase
	{
		public string UserKey { get; set; }
		public string AppKey { get; set; }
	}

	[Command("Maintenance")]
	public class REQ_Maintenance : RequestBase
	{
	}
}
