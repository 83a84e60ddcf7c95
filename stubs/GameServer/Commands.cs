// Stands in for the game's server: one Do overload per command, changing the account plainly and filling what the client reads.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Protocol;

public partial class GameServer
{
	// ---- login ----

	/// <summary>Settings a test may change: the client version the server asks for (null: the client's own) and the notices of the version reply.</summary>
	public static string LatestClientVersion;
	public static readonly List<NoticeInfo> Notices = new List<NoticeInfo>();
	/// <summary>How far the server's clock for heart refills runs ahead of the machine's (a test moves it on).</summary>
	public static TimeSpan ClockAhead;

	RES_Ver Do(Account a, REQ_Ver q)
	{
		// The client updates itself when this version is above its own, so by default its own version is echoed.
		return new RES_Ver { ClientVersion = LatestClientVersion ?? q.ClientVersion, DataVersion = q.DataVersion, ServerVersion = "1.0", PatchUrl = string.Empty, Notices = new List<NoticeInfo>(Notices) };
	}

	RES_Join Do(Account a, REQ_Join q)
	{
		a = Login(q.KakaoID);
		return new RES_Join { KakaoID = a.ID, Token = a.Token };
	}

	RES_Auth Do(Account a, REQ_Auth q)
	{
		// An account without a nickname is asked for one (REQ_Nick, with the token of its Join) before it may log in.
		if (q.KakaoID != null && accounts.TryGetValue(q.KakaoID, out a) && string.IsNullOrEmpty(a.User.NickName))
			throw new Fail((int)eResultCode.GD_LOGIN_FAIL_NOT_YET_NICK, "No nickname yet", 403);
		return new RES_Auth { Token = Login(q.KakaoID).Token };
	}

	RES_Init Do(Account a, REQ_Init q)
	{
		Refill(a);
		return new RES_Init
		{
			UserInfoData = a.User, CharInfoData = a.Chars, PetInfoData = a.Pets, WeaponInfoData = a.Weapons, ArtifactInfoData = a.Artifacts, OptionInfoData = a.Option,
			HeartSendDelay = HeartSendDelay, InviteDelay = InviteDelay, CouponEnable = true, GiftEnable = true, HeartEnable = true, InviteEnable = true,
			AttendanceIndex = a.CheckInDay == DateTime.Today ? 0 : 1
		};
	}

	RES_Nick Do(Account a, REQ_Nick q)
	{
		if (string.IsNullOrEmpty(q.NickName))
			throw new Fail(BadRequest, "No nickname");
		// Nicknames are unique: the client keys the ranking by them.
		if (accounts.Values.Any(x => x != a && x.User.NickName == q.NickName))
			throw new Fail(NickTaken, "Nickname taken", 409);
		a.User.NickName = q.NickName;
		return new RES_Nick { NickName = q.NickName };
	}

	RES_Recommend Do(Account a, REQ_Recommend q)
	{
		// 601 is the code the client answers with its own text (UI_TEXT_196) rather than the error table.
		if (!accounts.Values.Any(x => x != a && x.User.NickName == q.NickName))
			throw new Fail(601, "No user named " + q.NickName, 404);
		return new RES_Recommend();
	}

	RES_Leave Do(Account a, REQ_Leave q)
	{
		accounts.Remove(a.ID);
		tokens.Remove(a.Token);
		return new RES_Leave();
	}

	RES_Maintenance Do(Account a, REQ_Maintenance q)
	{
		return new RES_Maintenance { MaintenanceTime = DateTime.Now, Message = string.Empty };
	}

	// ---- lobby ----

	RES_Tick Do(Account a, REQ_Tick q)
	{
		int next = Refill(a);
		return new RES_Tick { Heart = a.User.Heart, NextHeartSec = next };
	}

	RES_Option Do(Account a, REQ_Option q)
	{
		a.Option.ReceiveHeart = q.ReceiveHeart;
		return new RES_Option();
	}

	RES_StageInfo Do(Account a, REQ_StageInfo q)
	{
		return new RES_StageInfo { StageList = a.Stages, UnlockList = a.Unlocked };
	}

	RES_UnlockInfo Do(Account a, REQ_UnlockInfo q)
	{
		return new RES_UnlockInfo();
	}

	RES_UnlockStage Do(Account a, REQ_UnlockStage q)
	{
		if (!a.Unlocked.Contains(q.StageID))
			a.Unlocked.Add(q.StageID);
		return new RES_UnlockStage { FriendID = q.FriendID };
	}

	/// <summary>The once-only rows (OnlyoneFlag) that each account has bought: its store list leaves them out.</summary>
	readonly HashSet<(Account, int)> boughtOnce = new HashSet<(Account, int)>();

	RES_StoreList Do(Account a, REQ_StoreList q)
	{
		return new RES_StoreList { StoreList = db.Table<DBC_Store_List>().ToList().Where(s => !boughtOnce.Contains((a, s.ID))).Select(s => s.ID).ToList() };
	}

	RES_CheckIn Do(Account a, REQ_CheckIn q)
	{
		// 610 is the code the client takes quietly: checked in already today.
		if (a.CheckInDay == DateTime.Today)
			throw new Fail(610, "Checked in today", 409);
		a.CheckInKeep = a.CheckInDay == DateTime.Today.AddDays(-1) ? a.CheckInKeep + 1 : 1;
		a.CheckInDay = DateTime.Today;
		// The streak's present for the card (choice 1 Cupid = card type 2, else Cat = 1) is given now and listed by the next Check.
		int card = q.Choice == 1 ? 2 : 1, day = a.CheckInKeep;
		DBC_Daily_Present present = Row<DBC_Daily_Present>(p => p.CardType == card && p.Daily_Count == day);
		if (present != null)
		{
			foreach (int[] item in new[] { new[] { present.ItemID01, present.Count01 }, new[] { present.ItemID02, present.Count02 } })
			{
				if (item[0] == 0)
					continue;
				Give(a, item[0], item[1]);
				a.Rewards.Add(new RewardData { ItemID = item[0], ItemCount = item[1] });
			}
		}
		return new RES_CheckIn { CheckInResult = q.Choice, CheckInKeep = a.CheckInKeep };
	}

	/// <summary>Rewards given since the last check (the check-in presents), listed once.</summary>
	RES_Check Do(Account a, REQ_Check q)
	{
		var res = new RES_Check { RewardList = a.Rewards };
		a.Rewards = new List<RewardData>();
		return res;
	}

	RES_Review Do(Account a, REQ_Review q)
	{
		a.User.IsRewardReview = true;
		return new RES_Review { Crystal = a.User.Crystal };
	}

	RES_Coupon Do(Account a, REQ_Coupon q)
	{
		if (string.IsNullOrEmpty(q.CouponNum))
			throw new Fail(BadRequest, "No coupon number");
		// A number the account has used already is refused; the client shows Message_Error's text for the code.
		if (!a.Coupons.Add(q.CouponNum))
			throw new Fail(CouponUsed, "Coupon used already", 409);
		return new RES_Coupon();
	}

	RES_ShockReward Do(Account a, REQ_ShockReward q)
	{
		return new RES_ShockReward { Crystal = a.User.Crystal };
	}

	RES_UpgradeAccountAbillity Do(Account a, REQ_UpgradeAccountAbillity q)
	{
		return Fill(a.User, new RES_UpgradeAccountAbillity());
	}

	// ---- mail ----

	RES_Message Do(Account a, REQ_Message q)
	{
		return new RES_Message { MessageList = a.Mail };
	}

	RES_MCount Do(Account a, REQ_MCount q)
	{
		return new RES_MCount { MCount = a.Mail.Count };
	}

	/// <summary>Takes the message's item (unless only deleting) and removes the message.</summary>
	RES_Accept Do(Account a, REQ_Accept q)
	{
		MessageData m = a.Mail.Find(x => x.Id == q.MessageID);
		if (m == null)
			throw new Fail(Unknown, "Unknown message " + q.MessageID);
		a.Mail.Remove(m);
		var res = new RES_Accept { MessageID = m.Id, Items = new Dictionary<int, string>() };
		if (q.Delete || m.ItemID == 0)
			return res;
		DBC_Item item = Item(m.ItemID);
		Give(a, m.ItemID, m.ItemCount);
		res.ItemType = item.Item_Type;
		if ((Type_Item)item.Item_Type == Type_Item.Pet)
			res.Items[m.ItemID] = JsonConvert.SerializeObject(a.Pets.PetDataList[item.RefID]);
		else if ((Type_Item)item.Item_Type == Type_Item.Artifact)
			res.Items[m.ItemID] = JsonConvert.SerializeObject(a.Artifacts.ArtifactDataList.Find(x => x.ID == item.RefID));
		else
			res.Items[m.ItemID] = Count(a.User, item).ToString(); // the client sets its count to the new total
		return res;
	}

	// ---- friends ----

	RES_Friend Do(Account a, REQ_Friend q)
	{
		a.Friends = a.Friends.Union(q.AddFriends ?? new List<string>()).Except(q.DelFreidns ?? new List<string>()).ToList();
		return new RES_Friend { Friends = a.Friends.Select(FriendData).ToList() };
	}

	/// <summary>A friend as the client reads it, from the friend's account when the friend plays here: its leader hero and level, its highest cleared stage, and that a boast reaches it.</summary>
	ServerFriendData FriendData(string id)
	{
		Account o;
		if (!accounts.TryGetValue(id, out o))
			return new ServerFriendData { HelloGhostID = id };
		int leader = o.Chars.EquipCharacterID;
		DBC_Attribute_Char hero = Row<DBC_Attribute_Char>(c => c.ID == leader);
		return new ServerFriendData { HelloGhostID = id, CharacterID = hero.ID, Level = hero.Level, StageID = o.Stages.Count == 0 ? 0 : o.Stages.Max(d => d.StageID), KakaoEnable = true };
	}

	RES_Score Do(Account a, REQ_Score q)
	{
		IEnumerable<Account> who = q.All ? accounts.Values : Circle(a);
		return new RES_Score { Friends = who.Select(x => new ScoreServerData { HelloGhostID = x.ID, Score = x.User.HighScore }).ToList() };
	}

	RES_UserDetail Do(Account a, REQ_UserDetail q)
	{
		Account o = Other(q.HelloGhostID);
		return new RES_UserDetail { HelloGhostID = o.ID, CharacterCount = o.Chars.CharDataList.Count, HighScore = o.User.HighScore };
	}

	/// <summary>A heart goes to the friend's mail when the friend has an account here.</summary>
	RES_Heart Do(Account a, REQ_Heart q)
	{
		if (string.IsNullOrEmpty(q.HelloGhostID))
			throw new Fail(BadRequest, "No friend ID");
		Account o;
		DBC_Item heart = Row<DBC_Item>(i => i.Item_Type == (int)Type_Item.Heart);
		if (accounts.TryGetValue(q.HelloGhostID, out o) && heart != null)
			o.Mail.Add(new MessageData { Id = (nextMessage++).ToString(), FromUserID = a.ID, ItemID = heart.ID, ItemCount = 1, Message = string.Empty });
		a.HeartsSent.RemoveAll(x => x.UserID == q.HelloGhostID);
		a.HeartsSent.Add(new HeartSentData { UserID = q.HelloGhostID, SentTime = DateTime.Now });
		return Fill(a.User, new RES_Heart { FriendID = q.HelloGhostID });
	}

	RES_Invite Do(Account a, REQ_Invite q)
	{
		if (string.IsNullOrEmpty(q.FriendID))
			throw new Fail(BadRequest, "No friend ID");
		a.Invited.RemoveAll(x => x.UserID == q.FriendID);
		a.Invited.Add(new InvitedData { UserID = q.FriendID, InvitedDate = DateTime.Now });
		// Reaching an invitation count of Invitation_Reward gives its items now; the client's next Check lists them.
		int count = a.Invited.Count;
		DBC_Invitation_Reward reward = Row<DBC_Invitation_Reward>(r => r.Invitation_Count == count);
		if (reward != null)
		{
			foreach (int[] item in new[] { new[] { reward.ItemID01, reward.Item_Count01 }, new[] { reward.ItemID02, reward.Item_Count02 }, new[] { reward.ItemID03, reward.Item_Count03 } })
			{
				if (item[0] == 0)
					continue;
				Give(a, item[0], item[1]);
				a.Rewards.Add(new RewardData { ItemID = item[0], ItemCount = item[1] });
			}
		}
		return Fill(a.User, new RES_Invite { FriendID = q.FriendID, InviteCount = a.Invited.Count, NextHeart = HeartSendDelay });
	}

	RES_SentList Do(Account a, REQ_SentList q)
	{
		return new RES_SentList { HeartSentList = a.HeartsSent, InvitedList = a.Invited, TotalInviteCount = a.Invited.Count };
	}

	RES_Request Do(Account a, REQ_Request q)
	{
		return new RES_Request();
	}

	RES_Proud Do(Account a, REQ_Proud q)
	{
		return new RES_Proud { Gold = a.User.Gold };
	}

	/// <summary>A tease reaches the friend's mail as a message without an item when the friend has an account here.</summary>
	RES_Tease Do(Account a, REQ_Tease q)
	{
		if (string.IsNullOrEmpty(q.FriendID))
			throw new Fail(BadRequest, "No friend ID");
		Account o;
		if (accounts.TryGetValue(q.FriendID, out o))
			o.Mail.Add(new MessageData { Id = (nextMessage++).ToString(), FromUserID = a.ID, Message = string.Empty });
		return new RES_Tease { FriendID = q.FriendID };
	}

	RES_GiveCrystal Do(Account a, REQ_GiveCrystal q)
	{
		return new RES_GiveCrystal();
	}

	RES_Rank Do(Account a, REQ_Rank q)
	{
		return new RES_Rank
		{
			// An account without a nickname yet (a platform sign-in that has not chosen one) is not ranked.
			RankList = accounts.Values.Where(x => x.User.NickName != null).OrderByDescending(x => x.User.HighScore).Select(x => new RankInfo { NickName = x.User.NickName, CharImg = string.Empty, Score = x.User.HighScore }).ToList(),
			FriendList = Circle(a).Select(x => new ScoreServerData { HelloGhostID = x.ID, Score = x.User.HighScore }).ToList(),
			// Last period's reward is due (ranking group 1) until the account takes it.
			Reward = a.RankRewardTaken ? 0 : 1, Grade = 1,
			IsOpen = true
		};
	}

	/// <summary>Gives the Ranking_Reward row of group 1 for the account's place, once.</summary>
	RES_RankReward Do(Account a, REQ_RankReward q)
	{
		int place = accounts.Values.Count(x => x.User.HighScore > a.User.HighScore) + 1;
		DBC_Ranking_Reward reward = Row<DBC_Ranking_Reward>(r => r.RankingGroup == 1 && r.Rank_Max <= place && r.Rank_Min >= place);
		if (reward != null && !a.RankRewardTaken)
			Give(a, reward.Rank_Reward, reward.RewardCount);
		a.RankRewardTaken = true;
		return new RES_RankReward { RankPos = place, GroupGrade = 1 };
	}

	RES_StageRank Do(Account a, REQ_StageRank q)
	{
		var scores = new List<ScoreServerData>();
		foreach (Account x in Circle(a))
		{
			StageData s = x.Stages.Find(d => d.StageID == q.StageID);
			if (s != null)
				scores.Add(new ScoreServerData { HelloGhostID = x.ID, Score = s.Score });
		}
		return new RES_StageRank { Scores = scores };
	}

	/// <summary>For the account and each friend, the world of the highest stage cleared (0 for none).</summary>
	RES_WorldInfo Do(Account a, REQ_WorldInfo q)
	{
		var worlds = new List<KeyValuePair<string, int>>();
		foreach (Account x in Circle(a))
		{
			int stage = x.Stages.Count == 0 ? 0 : x.Stages.Max(d => d.StageID);
			DBC_Attribute_Stage row = stage == 0 ? null : Row<DBC_Attribute_Stage>(s => s.ID == stage);
			worlds.Add(new KeyValuePair<string, int>(x.ID, row == null ? 0 : row.WorldID));
		}
		return new RES_WorldInfo { WorldInfo = worlds };
	}

	// ---- stages ----

	/// <summary>
	/// A stage costs one heart and uses one of each battle item owned (HP, Chance, Special, Magnet: the ready
	/// screen's); it turns into the gold castle by the stage's GoldCastle_Chance (of 100000, as the client's chances).
	/// </summary>
	RES_Start Do(Account a, REQ_Start q)
	{
		if (!a.Chars.CharDataList.ContainsKey(q.CharacterID) || !a.Pets.PetDataList.ContainsKey(q.PetID))
			throw new Fail(Unknown, "Character or pet not owned");
		Refill(a);
		if (a.User.Heart < 1)
			throw new Fail(NotEnough, "No heart");
		a.User.Heart--;
		a.Chars.EquipCharacterID = q.CharacterID;
		a.Pets.EquipPetID = q.PetID;
		DBC_Attribute_Stage stage = Row<DBC_Attribute_Stage>(s => s.ID == q.StageID);
		UserInfo u = a.User;
		return Fill(u, new RES_Start { CharacterID = q.CharacterID, PetID = q.PetID, IsGoldCastle = stage != null && random.Next(100000) < stage.GoldCastle_Chance,
			Use_HP = Use(ref u.ItemCount_HP), Use_FenceUp = Use(ref u.ItemCount_FenceUp), Use_Special = Use(ref u.ItemCount_Special), Use_Magnetic = Use(ref u.ItemCount_Magnetic) });
	}

	static int Use(ref int count)
	{
		if (count < 1)
			return 0;
		count--;
		return 1;
	}

	RES_Finish Do(Account a, REQ_Finish q)
	{
		UserInfo u = a.User;
		u.Gold += q.PlayGold;
		u.BlueRune += q.BlueRune;
		u.RedRune += q.RedRune;
		u.GreenRune += q.GreenRune;
		u.PurpleRune += q.PurpleRune;
		u.GreyRune += q.GreyRune;
		u.GoldRune += q.GoldRune;
		u.ItemCount_Flare = Math.Max(0, u.ItemCount_Flare - q.UseCountItemFlare);
		// A friend called into the stage spends one Friend Help.
		if (!string.IsNullOrEmpty(q.CallFriendID))
			u.ItemCount_CallFriend = Math.Max(0, u.ItemCount_CallFriend - 1);
		if (q.PlayScore > u.HighScore)
		{
			u.HighScore = q.PlayScore;
			u.HighScoreCharacter = q.PlayCharacter;
		}
		if (q.IsStageComplete)
		{
			StageData s = a.Stages.Find(d => d.StageID == q.StageID);
			if (s == null)
				a.Stages.Add(new StageData { StageID = q.StageID, Score = q.PlayScore });
			else
				s.Score = Math.Max(s.Score, q.PlayScore);
		}
		// AddGold and AddScore are an event's bonus, which the client adds to the result; no event runs here.
		return Fill(u, new RES_Finish
		{
			IsStageComplete = q.IsStageComplete, GameLastFinishInfo = u,
			RewardItems = new List<RewardItem>(), DailyEventList = new List<KeyValuePair<Type_DailyEvent, int>>()
		});
	}

	/// <summary>A continue costs 4 crystals, the price the client's continue prompt names.</summary>
	RES_Relay Do(Account a, REQ_Relay q)
	{
		if (a.User.Crystal < 4)
			throw new Fail(NotEnough, "Not enough crystals");
		a.User.Crystal -= 4;
		return new RES_Relay { Crystal = a.User.Crystal };
	}

	RES_CallFriend Do(Account a, REQ_CallFriend q)
	{
		return new RES_CallFriend { FriendId = q.FriendId, FriendCharId = q.FriendCharId, Crystal = a.User.Crystal };
	}

	/// <summary>The key draw after a clear: a weapon card and two gold cards, one per box; StageSummonItem then takes the first.</summary>
	RES_StageSummon Do(Account a, REQ_StageSummon q)
	{
		a.Summon = new List<GameStageSummonItem> { new GameStageSummonItem { WeaponID = Pick(db.Table<DBC_Attribute_Weapon>().ToList()).ID },
			new GameStageSummonItem { Gold = 100 }, new GameStageSummonItem { Gold = 200 } };
		return new RES_StageSummon { SummonItems = a.Summon };
	}

	RES_StageSummonItem Do(Account a, REQ_StageSummonItem q)
	{
		if (a.Summon.Count == 0)
			throw new Fail(BadRequest, "Nothing drawn");
		// A box after the first of a draw (of three) costs the 5 crystals that the client's re-summon asks for.
		if (a.Summon.Count < 3)
		{
			if (a.User.Crystal < 5)
				throw new Fail(NotEnough, "Not enough crystals");
			a.User.Crystal -= 5;
		}
		GameStageSummonItem card = a.Summon[0];
		a.Summon.RemoveAt(0);
		a.User.Gold += card.Gold;
		return new RES_StageSummonItem { WeaponDetail = card.WeaponID != 0 ? AddWeapon(a, card.WeaponID) : null, TotalGold = a.User.Gold, TotalCrystal = a.User.Crystal };
	}

	// ---- characters, pets, weapons, artifacts ----

	RES_SelectCharacter Do(Account a, REQ_SelectCharacter q)
	{
		if (!a.Chars.CharDataList.ContainsKey(q.CharID))
			throw new Fail(Unknown, "Character " + q.CharID + " not owned");
		a.Chars.EquipCharacterID = q.CharID;
		return new RES_SelectCharacter { EquipCharacterID = q.CharID };
	}

	RES_SelectPet Do(Account a, REQ_SelectPet q)
	{
		if (!a.Pets.PetDataList.ContainsKey(q.PetID))
			throw new Fail(Unknown, "Pet " + q.PetID + " not owned");
		a.Pets.EquipPetID = q.PetID;
		return new RES_SelectPet { EquipPetID = q.PetID };
	}

	/// <summary>ItemID is the Buy_Char of the character's row; its PriceType/Price are paid. The character comes with its
	/// BasicWeapon equipped (the buy result shows it), handed over as AddWeaponDetail.</summary>
	RES_BuyCharacter Do(Account a, REQ_BuyCharacter q)
	{
		DBC_Attribute_Char c = Need<DBC_Attribute_Char>(x => x.Buy_Char == q.ItemID && x.Buy_Char != 0, q.ItemID);
		if (a.Chars.CharDataList.ContainsKey(c.ID))
			throw new Fail(BadRequest, "Character " + c.ID + " owned already");
		Spend(a, c.PriceType, c.Price);
		WeaponDetail weapon = AddWeapon(a, c.BasicWeapon);
		a.Chars.CharDataList[c.ID] = new CharacterData { EquipWeaponDetail = weapon.UID };
		return Fill(a.User, new RES_BuyCharacter { CharacterID = c.ID, CharDataList = a.Chars.CharDataList, SlotList = a.Artifacts.SlotList, AddWeaponDetail = weapon });
	}

	/// <summary>ItemID names the pet's Item row (RefID = the pet); the pet's PriceType/Price, or its Change price, are paid.</summary>
	RES_BuyPet Do(Account a, REQ_BuyPet q)
	{
		DBC_Item item = Item(q.ItemID);
		int petID = item.RefID;
		if ((Type_Item)item.Item_Type != Type_Item.Pet)
			throw new Fail(Unknown, "Item " + q.ItemID + " is no pet");
		DBC_Attribute_Pet p = Need<DBC_Attribute_Pet>(x => x.ID == petID, petID);
		if (a.Pets.PetDataList.ContainsKey(p.ID))
			throw new Fail(BadRequest, "Pet " + p.ID + " owned already");
		if (q.IsChangeType)
			Spend(a, p.ChangePriceType, p.ChangePrice);
		else
			Spend(a, p.PriceType, p.Price);
		a.Pets.PetDataList[p.ID] = new PetData { ID = p.ID };
		return Fill(a.User, new RES_BuyPet { PetID = p.ID, PetDataList = a.Pets.PetDataList, RewardItems = new List<RewardItem>() });
	}

	/// <summary>ItemCount runes of the item ItemID add to RunePoint; at the row's Upgrade_Point the character becomes its Upgrade_ID.</summary>
	RES_UpgradeCharacter Do(Account a, REQ_UpgradeCharacter q)
	{
		CharacterData data;
		if (!a.Chars.CharDataList.TryGetValue(q.CharID, out data))
			throw new Fail(Unknown, "Character " + q.CharID + " not owned");
		DBC_Attribute_Char c = Need<DBC_Attribute_Char>(x => x.ID == q.CharID, q.CharID);
		Spend(a, q.ItemID, q.ItemCount);
		data.RunePoint += q.ItemCount;
		int newID = c.ID;
		if (c.Upgrade_ID != 0 && data.RunePoint >= c.Upgrade_Point)
		{
			newID = c.Upgrade_ID;
			data.RunePoint = 0;
			a.Chars.CharDataList.Remove(c.ID);
			a.Chars.CharDataList[newID] = data;
			if (a.Chars.EquipCharacterID == c.ID)
				a.Chars.EquipCharacterID = newID;
		}
		return Fill(a.User, new RES_UpgradeCharacter { InfoData = a.Chars, OldCharID = c.ID, NewCharID = newID, SlotList = a.Artifacts.SlotList, BlackRune = a.User.GreyRune });
	}

	RES_UpgradePet Do(Account a, REQ_UpgradePet q)
	{
		PetData data;
		if (!a.Pets.PetDataList.TryGetValue(q.PetID, out data))
			throw new Fail(Unknown, "Pet " + q.PetID + " not owned");
		DBC_Attribute_Pet p = Need<DBC_Attribute_Pet>(x => x.ID == q.PetID, q.PetID);
		Spend(a, q.ItemID, q.ItemCount);
		data.RunePoint += q.ItemCount;
		if (p.Upgrade_ID != 0 && data.RunePoint >= p.Upgrade_Point)
		{
			a.Pets.PetDataList.Remove(p.ID);
			a.Pets.PetDataList[p.Upgrade_ID] = data = new PetData { ID = p.Upgrade_ID };
			if (a.Pets.EquipPetID == p.ID)
				a.Pets.EquipPetID = data.ID;
		}
		return Fill(a.User, new RES_UpgradePet { InfoData = a.Pets, OldPetID = p.ID, NewPetID = data.ID, BlackRune = a.User.GreyRune });
	}

	RES_EquipNewWeapon Do(Account a, REQ_EquipNewWeapon q)
	{
		CharacterData c;
		if (!a.Chars.CharDataList.TryGetValue(q.CharacterID, out c))
			throw new Fail(Unknown, "Character " + q.CharacterID + " not owned");
		c.EquipWeaponDetail = Weapon(a, q.WeaponUID).UID;
		return new RES_EquipNewWeapon { CharacterID = q.CharacterID, WeaponUID = q.WeaponUID, WeaponDetailList = a.Weapons.WeaponDetailList };
	}

	/// <summary>Draws a weapon of the asked type (any weapon when the table has none of it) for the Lottery_Price row.</summary>
	RES_BuyNewWeapon Do(Account a, REQ_BuyNewWeapon q)
	{
		DBC_Lottery_Price price = Need<DBC_Lottery_Price>(x => x.ID == q.LotteryPriceID, q.LotteryPriceID);
		int type = (int)q.WeaponType;
		List<DBC_Attribute_Weapon> rows = db.Table<DBC_Attribute_Weapon>().Where(w => w.WeaponType == type).ToList();
		if (rows.Count == 0)
			rows = db.Table<DBC_Attribute_Weapon>().ToList();
		DBC_Attribute_Weapon drawn = Pick(rows);
		Spend(a, price.PriceType, price.Price);
		return Fill(a.User, new RES_BuyNewWeapon { LotteryWeaponDetailList = new List<WeaponDetail> { AddWeapon(a, drawn.ID) }, AllWeaponDeatilList = a.Weapons.WeaponDetailList });
	}

	/// <summary>
	/// The materials are used up, their power-up prices paid and their EnchantPoint added to the weapon's Point; at its
	/// EnchantSuccessPoint the weapon becomes its Powerup_Result_ID.
	/// </summary>
	RES_NewWeaponEnchant Do(Account a, REQ_NewWeaponEnchant q)
	{
		WeaponDetail target = Weapon(a, q.BaseWeaponUID);
		List<WeaponDetail> materials = (q.ElementWeaponUID ?? new List<ulong>()).Select(uid => Weapon(a, uid)).ToList();
		if (materials.Count == 0 || materials.Contains(target))
			throw new Fail(BadRequest, "Bad materials");
		var prices = new Dictionary<int, int>();
		int points = 0;
		foreach (WeaponDetail m in materials)
		{
			DBC_Attribute_Weapon w = Need<DBC_Attribute_Weapon>(x => x.ID == m.ID, m.ID);
			int type = q.PowerUpPriceType == 2 ? w.Powerup_PriceType02 : w.Powerup_PriceType01;
			int price;
			prices.TryGetValue(type, out price);
			prices[type] = price + (q.PowerUpPriceType == 2 ? w.Powerup_PriceType02_Price : w.Powerup_PriceType01_Price);
			points += w.EnchantPoint;
		}
		foreach (KeyValuePair<int, int> p in prices)
			Afford(a, p.Key, p.Value);
		foreach (KeyValuePair<int, int> p in prices)
			Spend(a, p.Key, p.Value);
		target.Point += points;
		a.Weapons.WeaponDetailList.RemoveAll(materials.Contains);
		foreach (CharacterData c in a.Chars.CharDataList.Values.Where(c => materials.Any(m => m.UID == c.EquipWeaponDetail)))
			c.EquipWeaponDetail = 0;
		DBC_Attribute_Weapon row = Need<DBC_Attribute_Weapon>(x => x.ID == target.ID, target.ID);
		if (row.Powerup_Result_ID != 0 && target.Point >= row.EnchantSuccessPoint)
		{
			target.ID = row.Powerup_Result_ID;
			target.Point = 0;
		}
		return Fill(a.User, new RES_NewWeaponEnchant { ResultWeapon = target, WeaponDetailList = a.Weapons.WeaponDetailList });
	}

	RES_ArtifactSlotOpen Do(Account a, REQ_ArtifactSlotOpen q)
	{
		if (a.Artifacts.SlotList.Find(s => s.SlotNum == q.SlotNum) == null)
		{
			DBC_ArtifactSlot_Price price = Need<DBC_ArtifactSlot_Price>(x => x.Slot_Num == q.SlotNum, q.SlotNum);
			Spend(a, price.PriceType, price.Price);
			a.Artifacts.SlotList.Add(new ArtifactSlotData { SlotNum = q.SlotNum });
		}
		return new RES_ArtifactSlotOpen { SlotNum = q.SlotNum, Crystal = a.User.Crystal };
	}

	ArtifactSlotData Slot(Account a, int slotNum)
	{
		ArtifactSlotData s = a.Artifacts.SlotList.Find(x => x.SlotNum == slotNum);
		if (s == null)
			throw new Fail(Unknown, "Slot " + slotNum + " not open");
		return s;
	}

	RES_ArtifactEquip Do(Account a, REQ_ArtifactEquip q)
	{
		ArtifactSlotData s = Slot(a, q.SlotNum);
		s.ArtifactID = Artifact(a, q.ArtifactID, 1).ID;
		return new RES_ArtifactEquip { ArtifactDataList = a.Artifacts.ArtifactDataList, SlotList = a.Artifacts.SlotList };
	}

	RES_ArtifactUnEquip Do(Account a, REQ_ArtifactUnEquip q)
	{
		Slot(a, q.SlotNum).ArtifactID = 0;
		return new RES_ArtifactUnEquip { ArtifactDataList = a.Artifacts.ArtifactDataList, SlotList = a.Artifacts.SlotList };
	}

	/// <summary>Draws any artifact for the Lottery_Price row.</summary>
	RES_BuyArtifact Do(Account a, REQ_BuyArtifact q)
	{
		DBC_Lottery_Price price = Need<DBC_Lottery_Price>(x => x.ID == q.LotteryPriceID, q.LotteryPriceID);
		DBC_Attribute_Artifact drawn = Pick(db.Table<DBC_Attribute_Artifact>().ToList());
		Spend(a, price.PriceType, price.Price);
		AddArtifact(a, drawn.ID, 1);
		return Fill(a.User, new RES_BuyArtifact { ArtifactID = drawn.ID, ArtifactDataList = a.Artifacts.ArtifactDataList });
	}

	/// <summary>
	/// Uses one of each artifact and pays the Artifact_Enchant price for the base's grade; gives an artifact of the next
	/// grade (the base again when the table has none).
	/// </summary>
	RES_ArtifactEnchant Do(Account a, REQ_ArtifactEnchant q)
	{
		Artifact(a, q.BaseArfifactID, q.BaseArfifactID == q.ElementArtifactID ? 2 : 1);
		Artifact(a, q.ElementArtifactID, 1);
		DBC_Attribute_Artifact row = Need<DBC_Attribute_Artifact>(x => x.ID == q.BaseArfifactID, q.BaseArfifactID);
		int grade = row.Grade, next = row.Grade + 1;
		List<DBC_Attribute_Artifact> better = db.Table<DBC_Attribute_Artifact>().Where(x => x.Grade == next).ToList();
		int reward = better.Count > 0 ? Pick(better).ID : row.ID;
		DBC_Artifact_Enchant price = Row<DBC_Artifact_Enchant>(x => x.Enchant_Grade == grade);
		if (price != null)
			Spend(a, price.PriceType, price.Price);
		AddArtifact(a, q.BaseArfifactID, -1);
		AddArtifact(a, q.ElementArtifactID, -1);
		AddArtifact(a, reward, 1);
		a.Artifacts.ArtifactDataList.RemoveAll(x => x.Count <= 0);
		foreach (ArtifactSlotData s in a.Artifacts.SlotList.Where(s => s.ArtifactID != 0 && a.Artifacts.ArtifactDataList.Find(x => x.ID == s.ArtifactID) == null))
			s.ArtifactID = 0;
		return Fill(a.User, new RES_ArtifactEnchant { IsSuccess = true, RewardArtifactID = reward, ArtifactDataList = a.Artifacts.ArtifactDataList });
	}

	/// <summary>Draws one rune of a random colour for the Lottery_Price row.</summary>
	RES_LotteryRune Do(Account a, REQ_LotteryRune q)
	{
		DBC_Lottery_Price price = Need<DBC_Lottery_Price>(x => x.ID == q.LotteryPriceID, q.LotteryPriceID);
		Spend(a, price.PriceType, price.Price);
		var res = new RES_LotteryRune();
		switch (random.Next(6))
		{
			case 0: a.User.RedRune++; res.LotteryRedRune = 1; break;
			case 1: a.User.GreenRune++; res.LotteryGreenRune = 1; break;
			case 2: a.User.BlueRune++; res.LotteryBlueRune = 1; break;
			case 3: a.User.GreyRune++; res.LotteryGreyRune = 1; break;
			case 4: a.User.PurpleRune++; res.LotteryPurpleRune = 1; break;
			default: a.User.GoldRune++; res.LotteryGoldRune = 1; break;
		}
		return Fill(a.User, res);
	}

	// ---- stores ----

	/// <summary>ItemID is the Item of an Attribute_StoreItem row (the battle items); pays its price, adds its Count.</summary>
	RES_BuyStoreItem Do(Account a, REQ_BuyStoreItem q)
	{
		DBC_Attribute_StoreItem s = Need<DBC_Attribute_StoreItem>(x => x.ItemID == q.ItemID, q.ItemID);
		Spend(a, s.Price_Type, s.Price);
		Give(a, s.ItemID, Math.Max(1, s.Count));
		return Fill(a.User, new RES_BuyStoreItem { ItemID = q.ItemID });
	}

	/// <summary>A Store_List row bought with the game's currency: pays Price_Type/Price, adds its three items.</summary>
	void BuyStore(Account a, int storeID, bool paid)
	{
		DBC_Store_List s = Need<DBC_Store_List>(x => x.ID == storeID, storeID);
		if (paid)
			Spend(a, s.Price_Type, (int)s.Price);
		Give(a, s.ItemID01, s.Count01);
		Give(a, s.ItemID02, s.Count02);
		Give(a, s.ItemID03, s.Count03);
		if (s.OnlyoneFlag)
			boughtOnce.Add((a, s.ID));
	}

	RES_BuyGold Do(Account a, REQ_BuyGold q)
	{
		BuyStore(a, q.StoreID, true);
		return Fill(a.User, new RES_BuyGold { StoreID = q.StoreID });
	}

	RES_BuyHeart Do(Account a, REQ_BuyHeart q)
	{
		BuyStore(a, q.StoreID, true);
		return Fill(a.User, new RES_BuyHeart { StoreID = q.StoreID });
	}

	RES_BuyKey Do(Account a, REQ_BuyKey q)
	{
		BuyStore(a, q.StoreID, true);
		return Fill(a.User, new RES_BuyKey());
	}

	/// <summary>
	/// The store purchase the client reports after its billing said paid: adds the row's items, or for a gift
	/// (FriendID set) gives them to that friend when the friend has an account here. The receipt is not checked.
	/// </summary>
	RES_BuyCrystal Do(Account a, REQ_BuyCrystal q)
	{
		Account to = a;
		if (string.IsNullOrEmpty(q.FriendID) || accounts.TryGetValue(q.FriendID, out to))
			BuyStore(to, q.StoreID, false);
		return Fill(a.User, new RES_BuyCrystal { StoreID = q.StoreID, FriendID = q.FriendID, Rune_Ticket = a.User.RuneTicket });
	}
}
