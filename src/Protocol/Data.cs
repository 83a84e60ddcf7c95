// The data the game server's replies carry: the account, its characters, pets, weapons and artifacts, and the list items.
using System;
using System.Collections.Generic;

namespace Protocol
{
	/// <summary>
	/// No field has an initializer, so any count a reply leaves out stays 0 and NickName stays
	/// null; the six rune colours here are the same six that REQ_Finish and RES_Finish carry.
	/// </summary>
	public class UserInfo
	{
		public string NickName;
		public int Gold;
		public int Crystal;
		public int Heart;
		public int OopsPoint;
		public int RuneTicket;
		public int NormalArtifactTicket;
		public int RareArtifactTicket;
		public int NormalWeaponTicket;
		public int RareWeaponTicket;
		public int RedRune;
		public int GreenRune;
		public int BlueRune;
		public int GreyRune;
		public int PurpleRune;
		public int GoldRune;
		public int ItemCount_CallFriend;
		public int ItemCount_HP;
		public int ItemCount_FenceUp;
		public int ItemCount_Special;
		public int ItemCount_Magnetic;
		public int ItemCount_Flare;
		public int FriendCallStack;
		public int HighScore;
		public int HighScoreCharacter;
		public bool IsRewardReview;
	}

	public class CharInfo
	{
		public int EquipCharacterID;
		/// <summary>
		/// RES_BuyCharacter answers with a whole dictionary of this shape, not a single entry.
		/// </summary>
		public Dictionary<int, CharacterData> CharDataList;
	}

	public class CharacterData
	{
		/// <summary>
		/// A ulong, the type of WeaponDetail.UID and of the WeaponUID that REQ_EquipNewWeapon
		/// sends, not the int WeaponDetail.ID.
		/// </summary>
		public ulong EquipWeaponDetail;
		/// <summary>Upgrade points gathered towards DBC_Attribute_Char.Upgrade_Point.</summary>
		public int RunePoint;
	}

	public class PetInfo
	{
		public int EquipPetID;
		public Dictionary<int, PetData> PetDataList;
	}

	public class PetData
	{
		public int ID;
		/// <summary>Upgrade points gathered towards DBC_Attribute_Pet.Upgrade_Point.</summary>
		public int RunePoint;
	}

	public class WeaponInfo
	{
		public List<WeaponDetail> WeaponDetailList;
	}

	public class WeaponDetail
	{
		public int ID;
		/// <summary>
		/// Weapons carry both an int ID and a ulong UID; REQ_EquipNewWeapon and
		/// REQ_NewWeaponEnchant name weapons only by UID.
		/// </summary>
		public ulong UID;
		/// <summary>Enchant points gathered towards DBC_Attribute_Weapon.EnchantSuccessPoint.</summary>
		public int Point;
	}

	public class ArtifactInfo
	{
		public List<ArtifactData> ArtifactDataList;
		public List<ArtifactSlotData> SlotList;
	}

	public class ArtifactData
	{
		public int ID;
		/// <summary>
		/// Artifacts have no UID: equal artifacts share one ID with a Count, and
		/// REQ_ArtifactEnchant names both of its artifacts by ID alone.
		/// </summary>
		public int Count;
	}

	public class ArtifactSlotData
	{
		public int SlotNum;
		/// <summary>
		/// ArtifactID may hold a Type_ArtifactActionNumber value such as NotEmptySlot (0) in place
		/// of an artifact.
		/// </summary>
		public int ArtifactID;
	}

	public class OptionInfo
	{
		public bool ReceiveHeart;
	}

	public class StageData
	{
		public int StageID;
		public int Score;
	}

	public class NoticeInfo
	{
		public int ID;
		public Type_Notice Type;
		public Type_NoticeShow Show;
		public DateTime StartTime;
		public DateTime EndTime;
		public string Message;
	}

	public class MessageData
	{
		/// <summary>
		/// A string, the type REQ_Accept sends as MessageID and RES_Accept returns.
		/// </summary>
		public string Id;
		public string FromUserID;
		public int MsgType;
		public int ItemID;
		public int ItemCount;
		public string Message;
	}

	public class RewardItem
	{
		public ItemRewardType RewardType;
		public int RewardGold;
		public int RewardCrystal;
		public int RewardItemId;
		public int RewardItemCount;
		public int RewardCharacterId;
		public CharacterData RewardCharacterData;
		public WeaponDetail RewardWeaponDetail;
		public ArtifactData RewardArtifactData;
		/// <summary>
		/// Besides RewardType, a reward has its own fields for gold, crystal, an item with a count,
		/// a character with its data, a weapon, an artifact and a slot list.
		/// </summary>
		public List<ArtifactSlotData> ArtifactSlotData;
	}

	public class RewardData
	{
		public int ItemID;
		public int ItemCount;
		public Type_DailyEvent DailyEvent;
	}

	public class RankInfo
	{
		public string NickName;
		public string CharImg;
		public int Score;
	}

	public class ServerFriendData
	{
		public string HelloGhostID;
		/// <summary>The friend's leader hero (Attribute_Char) and its level; the highest stage the friend has cleared (0 for none); whether a boast can reach the friend.</summary>
		public int CharacterID;
		public int Level;
		public int StageID;
		public bool KakaoEnable;
	}

	public class ScoreServerData
	{
		public string HelloGhostID;
		public int Score;
	}

	public class GameStageSummonItem
	{
		public int WeaponID;
		public int Gold;
	}

	public class LimitStoreItem
	{
	}

	public class HeartSentData
	{
		public string UserID;
		public DateTime SentTime;
	}

	public class InvitedData
	{
		public string UserID;
		public DateTime InvitedDate;
	}
}
