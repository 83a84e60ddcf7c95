// The game server's replies: RES_X answers REQ_X, with the fields the client's handlers read.
using System;
using System.Collections.Generic;

namespace Protocol
{
	/// <summary>
	/// Every reply is made of public fields with no initializers, so any field a reply leaves out
	/// stays 0, false or null; no reply derives from RequestBase or carries a hash.
	/// </summary>
	public class RES_Ver
	{
		public string ClientVersion;
		public string DataVersion;
		public string ServerVersion;
		public string PatchUrl;
		public List<NoticeInfo> Notices;
	}

	public class RES_Join
	{
		public string KakaoID;
		public string Token;
	}

	public class RES_Auth
	{
		public string Token;
	}

	/// <summary>
	/// Bundles the UserInfo, CharInfo, PetInfo, WeaponInfo, ArtifactInfo and OptionInfo records
	/// with the account flags, four numbered DailyEvent fields, four IsDoneDailyEvent flags and the
	/// event state.
	/// </summary>
	public class RES_Init
	{
		public UserInfo UserInfoData;
		public CharInfo CharInfoData;
		public PetInfo PetInfoData;
		public WeaponInfo WeaponInfoData;
		public ArtifactInfo ArtifactInfoData;
		public OptionInfo OptionInfoData;
		/// <summary>
		/// HeartSendDelay and InviteDelay are ints with no unit in their names, unlike
		/// ThanksGivingLeftTime and Summer_PlayTimeSec.
		/// </summary>
		public int HeartSendDelay;
		public int InviteDelay;
		public bool CouponEnable;
		public bool GiftEnable;
		public bool HeartEnable;
		public bool InviteEnable;
		/// <summary>Above 0 while today's check-in is due: the card the lobby checks in with.</summary>
		public int AttendanceIndex;
		public bool IsPaidUser;
		public Type_DailyEvent DailyEvent;
		public Type_DailyEvent DailyEvent2;
		public Type_DailyEvent DailyEvent3;
		public Type_DailyEvent DailyEvent4;
		public bool IsDoneDailyEvent;
		public bool IsDoneDailyEvent2;
		public bool IsDoneDailyEvent3;
		public bool IsDoneDailyEvent4;
		/// <summary>Seconds left in the event.</summary>
		public double ThanksGivingLeftTime;
		public int ThanksGivingTotalCount;
		public bool IsDoneEvent_Summer;
		public int Summer_PlayTimeSec;
		public int Summer_PlayTimeRewardStep;
		public bool EventCharChange;
		public bool IsDoneEventCharChange;
		public bool IsEventCharChangeFirstReward;
		public bool IsEventCharChangeSecondReward;
		public bool IsEventCharChangeRewardFinish;
	}

	public class RES_Friend
	{
		public List<ServerFriendData> Friends;
	}

	public class RES_Score
	{
		public List<ScoreServerData> Friends;
	}

	/// <summary>
	/// Counts come twice: ItemCount_ fields for six items and Use_ fields for four, with none for
	/// CallFriend or Flare.
	/// </summary>
	public class RES_Start
	{
		public int CharacterID;
		public int PetID;
		public int Crystal;
		public int Heart;
		public int Gold;
		public bool IsGoldCastle;
		public int ItemCount_CallFriend;
		public int ItemCount_HP;
		public int ItemCount_FenceUp;
		public int ItemCount_Special;
		public int ItemCount_Magnetic;
		public int ItemCount_Flare;
		public int Use_HP;
		public int Use_FenceUp;
		public int Use_Special;
		public int Use_Magnetic;
	}

	public class RES_ArtifactSlotOpen
	{
		public int SlotNum;
		public int Crystal;
	}

	/// <summary>
	/// Has the same two lists as ArtifactInfo, as RES_ArtifactUnEquip does.
	/// </summary>
	public class RES_ArtifactEquip
	{
		public List<ArtifactData> ArtifactDataList;
		public List<ArtifactSlotData> SlotList;
	}

	public class RES_ArtifactUnEquip
	{
		public List<ArtifactData> ArtifactDataList;
		public List<ArtifactSlotData> SlotList;
	}

	/// <summary>
	/// Returns the weapon list in the shape WeaponInfo holds.
	/// </summary>
	public class RES_EquipNewWeapon
	{
		public int CharacterID;
		public ulong WeaponUID;
		public List<WeaponDetail> WeaponDetailList;
	}

	/// <summary>
	/// Carries a whole CharDataList as CharInfo does, the slot list, and the one new weapon in
	/// AddWeaponDetail.
	/// </summary>
	public class RES_BuyCharacter
	{
		public int CharacterID;
		public Dictionary<int, CharacterData> CharDataList;
		public List<ArtifactSlotData> SlotList;
		public WeaponDetail AddWeaponDetail;
		public int Crystal;
		public int Gold;
	}

	/// <summary>
	/// RewardItems is the list type RES_Finish also returns.
	/// </summary>
	public class RES_BuyPet
	{
		public int PetID;
		public Dictionary<int, PetData> PetDataList;
		public List<RewardItem> RewardItems;
		public int Crystal;
		public int Gold;
	}

	public class RES_BuyArtifact
	{
		public int ArtifactID;
		public List<ArtifactData> ArtifactDataList;
		public int Crystal;
		public int Gold;
		public int NormalArtifactTicket;
		public int RareArtifactTicket;
	}

	public class RES_BuyNewWeapon
	{
		public List<WeaponDetail> AllWeaponDeatilList;
		public List<WeaponDetail> LotteryWeaponDetailList;
		public int Crystal;
		public int Gold;
		public int NormalWeaponTicket;
		public int RareWeaponTicket;
	}

	/// <summary>
	/// IsSuccess and IsSendTicket are separate flags; the whole ArtifactDataList comes back with
	/// the currencies and both ticket counts.
	/// </summary>
	public class RES_ArtifactEnchant
	{
		public bool IsSuccess;
		public bool IsSendTicket;
		public int RewardArtifactID;
		public List<ArtifactData> ArtifactDataList;
		public int Crystal;
		public int Gold;
		public int OopsPoint;
		public int NormalArtifactTicket;
		public int RareArtifactTicket;
	}

	/// <summary>
	/// ResultWeapon is a single WeaponDetail beside the full list.
	/// </summary>
	public class RES_NewWeaponEnchant
	{
		public WeaponDetail ResultWeapon;
		public List<WeaponDetail> WeaponDetailList;
		public int Crystal;
		public int Gold;
	}

	/// <summary>
	/// InfoData is a whole CharInfo; RewardArtifact and SlotList come back beside it, and the rune
	/// fields are Red, Green, Blue, Purple, Gold and Black.
	/// </summary>
	public class RES_UpgradeCharacter
	{
		public CharInfo InfoData;
		public int OldCharID;
		public int NewCharID;
		public ArtifactData RewardArtifact;
		public List<ArtifactSlotData> SlotList;
		public int RedRune;
		public int GreenRune;
		public int BlueRune;
		public int PurpleRune;
		public int GoldRune;
		public int BlackRune;
	}

	/// <summary>
	/// Follows RES_UpgradeCharacter for pets, with a whole PetInfo and no artifact or slot fields.
	/// </summary>
	public class RES_UpgradePet
	{
		public PetInfo InfoData;
		public int OldPetID;
		public int NewPetID;
		public int RedRune;
		public int GreenRune;
		public int BlueRune;
		public int PurpleRune;
		public int GoldRune;
		public int BlackRune;
	}

	public class RES_SelectCharacter
	{
		public int EquipCharacterID;
	}

	public class RES_SelectPet
	{
		public int EquipPetID;
	}

	public class RES_BuyStoreItem
	{
		public int ItemID;
		public int Crystal;
		public int Gold;
		public int ItemCount_CallFriend;
		public int ItemCount_HP;
		public int ItemCount_FenceUp;
		public int ItemCount_Special;
		public int ItemCount_Magnetic;
		public int ItemCount_Flare;
	}

	public class RES_UpgradeAccountAbillity
	{
		public int Crystal;
		public int Gold;
	}

	public class RES_UserDetail
	{
		public string HelloGhostID;
		public int CharacterCount;
		public int HighScore;
		public bool GiftCrystal;
	}

	/// <summary>
	/// Carries one DailyEvent with its done flag, where RES_Init carries four, and NextHeartSec as
	/// an int.
	/// </summary>
	public class RES_Tick
	{
		public int Heart;
		public Type_DailyEvent DailyEvent;
		public bool IsDoneDailyEvent;
		public int NextHeartSec;
	}

	/// <summary>
	/// Beyond GameLastFinishInfo, it repeats rune, ticket and item counts as top-level fields, plus
	/// RewardItems and DailyEventList.
	/// </summary>
	public class RES_Finish
	{
		public bool IsStageComplete;
		public int AddGold;
		public int AddScore;
		/// <summary>The account after the stage: Heart, Gold, Crystal, HighScore, HighScoreCharacter.</summary>
		public UserInfo GameLastFinishInfo;
		public int RedRune;
		public int GreenRune;
		public int BlueRune;
		public int GreyRune;
		public int PurpleRune;
		public int GoldRune;
		public int RuneTicket;
		public int NormalArtifactTicket;
		public int RareArtifactTicket;
		public int NormalWeaponTicket;
		public int RareWeaponTicket;
		public int ItemCount_CallFriend;
		public int ItemCount_HP;
		public int ItemCount_FenceUp;
		public int ItemCount_Special;
		public int ItemCount_Magnetic;
		public int ItemCount_Flare;
		public List<RewardItem> RewardItems;
		public Type_DailyEvent DailyEvent;
		public bool IsDoneDailyEvent;
		/// <summary>
		/// A list of pairs, not a dictionary, so nothing keeps one entry per Type_DailyEvent, and
		/// reading one event takes a scan.
		/// </summary>
		public List<KeyValuePair<Type_DailyEvent, int>> DailyEventList;
		public int TotalThanksGivingCount;
		public bool IsDoneEvent_Summer;
		public int Summer_PlayTimeSec;
		public int Summer_PlayTimeRewardStep;
		public bool EventCharChange;
		public bool IsDoneEventCharChange;
		public bool IsEventCharChangeFirstReward;
		public bool IsEventCharChangeSecondReward;
		public bool IsEventCharChangeRewardFinish;
	}

	/// <summary>
	/// Rune_Ticket has an underscore, unlike UserInfo.RuneTicket, and FriendID is a string as in
	/// REQ_BuyCrystal.
	/// </summary>
	public class RES_BuyCrystal
	{
		public int StoreID;
		public int Crystal;
		public int Gold;
		public int Heart;
		public int Rune_Ticket;
		public string FriendID;
	}

	public class RES_BuyGold
	{
		public int StoreID;
		public int Crystal;
		public int Gold;
	}

	public class RES_BuyHeart
	{
		public int StoreID;
		public int Crystal;
		public int Gold;
		public int Heart;
	}

	public class RES_BuyKey
	{
		public int Crystal;
		public int Gold;
	}

	public class RES_Message
	{
		public List<MessageData> MessageList;
	}

	public class RES_MCount
	{
		public int MCount;
	}

	public class RES_Accept
	{
		/// <summary>Checked even on a 200 reply; 0 means the message was accepted.</summary>
		public int ErrorCode;
		public string MessageID;
		public int ItemType;
		/// <summary>Item ID → a JSON PetData or ArtifactData for pets and artifacts, else the count.</summary>
		public Dictionary<int, string> Items;
	}

	public class RES_CheckIn
	{
		public int CheckInResult;
		public int CheckInKeep;
	}

	public class RES_Invite
	{
		public string FriendID;
		public int InviteCount;
		public int NextHeart;
		public int FriendCallStack;
		public int ItemCount_CallFriend;
	}

	/// <summary>
	/// Returns FriendCallStack and ItemCount_CallFriend as RES_Invite does; UserInfo also holds
	/// both.
	/// </summary>
	public class RES_Heart
	{
		public string FriendID;
		public int FriendCallStack;
		public int ItemCount_CallFriend;
	}

	/// <summary>
	/// Each of the six rune colours appears twice, as a plain field and a Lottery-prefixed one, so
	/// a handler must read the set it means.
	/// </summary>
	public class RES_LotteryRune
	{
		public int Crystal;
		public int Gold;
		public int RuneTicket;
		public int RedRune;
		public int GreenRune;
		public int BlueRune;
		public int GreyRune;
		public int PurpleRune;
		public int GoldRune;
		public int LotteryRedRune;
		public int LotteryGreenRune;
		public int LotteryBlueRune;
		public int LotteryGreyRune;
		public int LotteryPurpleRune;
		public int LotteryGoldRune;
	}

	/// <summary>
	/// StageList pairs stage IDs with scores; UnlockList is a bare list of int IDs.
	/// </summary>
	public class RES_StageInfo
	{
		public List<StageData> StageList;
		public List<int> UnlockList;
	}

	public class RES_StoreList
	{
		/// <summary>The store IDs on sale (DBC_Store_List).</summary>
		public List<int> StoreList;
	}

	/// <summary>
	/// TotalInviteCount is sent apart from InvitedList, so nothing ties it to the list's length.
	/// </summary>
	public class RES_SentList
	{
		public List<HeartSentData> HeartSentList;
		public List<InvitedData> InvitedList;
		public int TotalInviteCount;
	}

	/// <summary>
	/// RES_Leave, RES_Option, RES_Coupon, RES_UnlockInfo, RES_Request and RES_Recommend declare no
	/// fields.
	/// </summary>
	public class RES_Leave
	{
	}

	public class RES_Proud
	{
		public int Gold;
	}

	public class RES_Tease
	{
		public string FriendID;
	}

	public class RES_GiveCrystal
	{
		public int StoreID;
	}

	public class RES_Option
	{
	}

	public class RES_StageRank
	{
		public List<ScoreServerData> Scores;
	}

	/// <summary>
	/// Like RES_Finish.DailyEventList, this is a list of pairs, so nothing stops one user ID from
	/// appearing twice.
	/// </summary>
	public class RES_WorldInfo
	{
		/// <summary>User ID → the world that user has reached.</summary>
		public List<KeyValuePair<string, int>> WorldInfo;
	}

	public class RES_Coupon
	{
	}

	public class RES_Relay
	{
		public int Crystal;
	}

	public class RES_Nick
	{
		public string NickName;
	}

	/// <summary>
	/// Each GameStageSummonItem pairs a weapon ID with a gold amount.
	/// </summary>
	public class RES_StageSummon
	{
		public List<GameStageSummonItem> SummonItems;
	}

	/// <summary>
	/// TotalGold and TotalCrystal stand beside one WeaponDetail, which has both an ID and a UID.
	/// </summary>
	public class RES_StageSummonItem
	{
		public int TotalGold;
		public int TotalCrystal;
		public WeaponDetail WeaponDetail;
	}

	public class RES_UnlockInfo
	{
	}

	public class RES_UnlockStage
	{
		public string FriendID;
	}

	/// <summary>
	/// Uses the same Id spelling as REQ_CallFriend, plus a Crystal count.
	/// </summary>
	public class RES_CallFriend
	{
		public string FriendId;
		public int FriendCharId;
		public int Crystal;
	}

	/// <summary>
	/// RankList holds RankInfo entries, while FriendList reuses ScoreServerData; Reward and Grade
	/// are ints, IsOpen is a flag and EndSecond is an int.
	/// </summary>
	public class RES_Rank
	{
		public List<RankInfo> RankList;
		public List<ScoreServerData> FriendList;
		public int Reward;
		public int Grade;
		public bool IsOpen;
		public int EndSecond;
	}

	/// <summary>
	/// Only the two ints RankPos and GroupGrade come back.
	/// </summary>
	public class RES_RankReward
	{
		public int RankPos;
		public int GroupGrade;
	}

	public class RES_Review
	{
		public int Crystal;
	}

	/// <summary>
	/// Each RewardData pairs an item and count with a Type_DailyEvent.
	/// </summary>
	public class RES_Check
	{
		public List<RewardData> RewardList;
	}

	public class RES_Request
	{
	}

	public class RES_Recommend
	{
	}

	public class RES_ShockReward
	{
		public int Crystal;
		public int AddCrystal;
	}

	/// <summary>
	/// MaintenanceTime is one DateTime, with no end time beside it.
	/// </summary>
	public class RES_Maintenance
	{
		public DateTime MaintenanceTime;
		public string Message;
	}
}
