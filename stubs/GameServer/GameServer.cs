// Stands in for the game's server: answers the client's gzipped JSON commands over HTTP on 127.0.0.1 and keeps the accounts in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Protocol;
using SQLite;

/// <summary>
/// Reads POST /{command}?token=..., gunzips the body into the REQ_ type that carries that [Command], and answers
/// 200 with the RES_ JSON or an error status with {ErrorCode, ErrorMsg}. Prices, items and the starting account
/// come from the design tables (Resources/DesignData.bytes), read through the game's own DBC_ row classes.
/// Tests start it in-process: new GameServer(dbPath).Start(port) ... Stop().
/// </summary>
public partial class GameServer
{
	// Error codes of this stand-in (the client shows DBC_Message_Error's text for them, else "code msg").
	public const int BadRequest = 400, NotEnough = 402, Unknown = 404, NickTaken = 602, CouponUsed = 620;

	class Fail : Exception
	{
		public readonly int Code, Status;
		public Fail(int code, string message, int status = 0) : base(message) { Code = code; Status = status != 0 ? status : code; }
	}

	/// <summary>One account per login ID, with what the client's handlers read.</summary>
	class Account
	{
		public string ID, Token;
		public UserInfo User;
		public CharInfo Chars;
		public PetInfo Pets;
		public WeaponInfo Weapons;
		public ArtifactInfo Artifacts;
		public OptionInfo Option = new OptionInfo();
		public List<StageData> Stages = new List<StageData>();
		public List<int> Unlocked = new List<int>();
		public List<string> Friends = new List<string>();
		public List<MessageData> Mail = new List<MessageData>();
		public List<HeartSentData> HeartsSent = new List<HeartSentData>();
		public List<InvitedData> Invited = new List<InvitedData>();
		public List<GameStageSummonItem> Summon = new List<GameStageSummonItem>();
		public DateTime CheckInDay;
		public int CheckInKeep;
		public List<RewardData> Rewards = new List<RewardData>();
		public bool RankRewardTaken;
		/// <summary>When the hearts last were full or last refilled: a heart comes HeartRefill seconds after.</summary>
		public DateTime HeartSince;
		public HashSet<string> Coupons = new HashSet<string>();
	}

	const int StartGold = 10000, StartCrystal = 100, StartHeart = 5, HeartSendDelay = 3600, InviteDelay = 86400;

	// Hearts refill one at a time up to the hearts an account starts with (neither the data nor the client names
	// another maximum), one each HeartSendDelay seconds: the countdown the client runs when the tick names none.
	const int MaxHeart = StartHeart, HeartRefill = HeartSendDelay;

	readonly SQLiteConnection db;
	readonly Dictionary<string, Type> commands;
	readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
	readonly Dictionary<string, Account> tokens = new Dictionary<string, Account>();
	readonly Random random = new Random();
	readonly int startCharacterID, startPetID, startWeaponID;
	ulong nextUID = 1;
	int nextMessage = 1;
	HttpListener listener;
	Thread thread;

	/// <summary>
	/// The starting account gets the lowest-ID Attribute_Char row, the lowest-ID Attribute_Weapon row usable by its
	/// class (else the lowest weapon) and the lowest-ID Attribute_Pet row.
	/// </summary>
	public GameServer(string designDataPath)
	{
		db = new SQLiteConnection(designDataPath, SQLiteOpenFlags.ReadOnly, false);
		commands = typeof(RequestBase).Assembly.GetTypes().Where(t => t.GetCustomAttribute<CommandAttribute>() != null)
			.ToDictionary(t => t.GetCustomAttribute<CommandAttribute>().Command);
		DBC_Attribute_Char character = db.Table<DBC_Attribute_Char>().OrderBy(c => c.ID).FirstOrDefault();
		DBC_Attribute_Pet pet = db.Table<DBC_Attribute_Pet>().OrderBy(p => p.ID).FirstOrDefault();
		if (character == null || pet == null)
			throw new InvalidOperationException("DesignData needs an Attribute_Char, an Attribute_Pet and an Attribute_Weapon row for the starting account");
		int usageClass = character.Class;
		DBC_Attribute_Weapon weapon = db.Table<DBC_Attribute_Weapon>().Where(w => w.UsageClass == usageClass).OrderBy(w => w.ID).FirstOrDefault()
			?? db.Table<DBC_Attribute_Weapon>().OrderBy(w => w.ID).FirstOrDefault()
			?? throw new InvalidOperationException("DesignData has no Attribute_Weapon row");
		startCharacterID = character.ID;
		startPetID = pet.ID;
		startWeaponID = weapon.ID;
		// The PC test accounts (Friend_List) play here already, under their profile names.
		foreach (DBC_Friend_List f in db.Table<DBC_Friend_List>())
			Login(f.AccountID).User.NickName = f.Profile;
	}

	public void Start(int port)
	{
		listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
		thread.Start();
	}

	public void Stop()
	{
		listener.Close();
		thread.Join();
		db.Close();
	}

	void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
			int status = 200;
			object reply;
			try { reply = Run(context.Request); }
			catch (Fail f) { status = f.Status; reply = new HelloGhostError { ErrorCode = f.Code, ErrorMsg = f.Message }; }
			catch (Exception e) { Console.Error.WriteLine(e); status = 500; reply = new HelloGhostError { ErrorCode = 500, ErrorMsg = e.Message }; }
			byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	object Run(HttpListenerRequest request)
	{
		string command = request.Url.AbsolutePath.Trim('/');
		Type type;
		if (request.HttpMethod != "POST" || !commands.TryGetValue(command, out type))
			throw new Fail(Unknown, "Unknown command " + command);
		object req;
		try
		{
			using (var gzip = new GZipStream(request.InputStream, CompressionMode.Decompress))
			using (var reader = new StreamReader(gzip, Encoding.UTF8))
				req = JsonConvert.DeserializeObject(reader.ReadToEnd(), type);
		}
		catch (Exception e) when (e is InvalidDataException || e is JsonException || e is IOException) { req = null; }
		if (req == null)
			throw new Fail(BadRequest, "Bad body for " + command);
		Account account = null;
		string token = request.QueryString["token"];
		// A Nick names its account, so one that has no nickname yet may choose it without a token (after a restart it has none).
		if (command != "Ver" && command != "Join" && command != "Auth" && (token == null || !tokens.TryGetValue(token, out account))
			&& !(req is REQ_Nick nick && nick.HelloGhostID != null && accounts.TryGetValue(nick.HelloGhostID, out account) && string.IsNullOrEmpty(account.User.NickName)))
			throw new Fail((int)eResultCode.GD_LOGIN_FAIL_KEY, "Bad token", 401);
		MethodInfo handler = GetType().GetMethod("Do", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Account), type }, null);
		return handler.Invoke(this, BindingFlags.DoNotWrapExceptions, null, new[] { account, req }, null);
	}

	// ---- the account --------------------------------------------------------------------------------------------

	Account Login(string id)
	{
		if (string.IsNullOrEmpty(id))
			throw new Fail(BadRequest, "No login ID");
		Account a;
		if (!accounts.TryGetValue(id, out a))
		{
			a = new Account { ID = id };
			// A PC test ID (all digits) starts named by its ID; a platform or guest account chooses its nickname first.
			a.User = new UserInfo { NickName = id.All(char.IsDigit) ? id : null, Gold = StartGold, Crystal = StartCrystal, Heart = StartHeart };
			ulong uid = nextUID++;
			a.Chars = new CharInfo { EquipCharacterID = startCharacterID, CharDataList = new Dictionary<int, CharacterData>() };
			a.Chars.CharDataList[startCharacterID] = new CharacterData { EquipWeaponDetail = uid };
			a.Pets = new PetInfo { EquipPetID = startPetID, PetDataList = new Dictionary<int, PetData>() };
			a.Pets.PetDataList[startPetID] = new PetData { ID = startPetID };
			a.Weapons = new WeaponInfo { WeaponDetailList = new List<WeaponDetail> { new WeaponDetail { ID = startWeaponID, UID = uid } } };
			a.Artifacts = new ArtifactInfo { ArtifactDataList = new List<ArtifactData>(), SlotList = new List<ArtifactSlotData>() };
			accounts[id] = a;
		}
		if (a.Token != null)
			tokens.Remove(a.Token);
		a.Token = Guid.NewGuid().ToString("N");
		tokens[a.Token] = a;
		return a;
	}

	Account Other(string id)
	{
		Account a;
		if (id == null || !accounts.TryGetValue(id, out a))
			throw new Fail(Unknown, "Unknown user " + id);
		return a;
	}

	/// <summary>The account and its friends that have accounts here.</summary>
	IEnumerable<Account> Circle(Account a)
	{
		return new[] { a }.Concat(a.Friends.Where(accounts.ContainsKey).Select(f => accounts[f]));
	}

	/// <summary>Copies every UserInfo field of the same name into a reply (the currencies, runes, tickets, item counts).</summary>
	static T Fill<T>(UserInfo user, T reply)
	{
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			FieldInfo u = typeof(UserInfo).GetField(f.Name);
			if (u != null && u.FieldType == f.FieldType)
				f.SetValue(reply, u.GetValue(user));
		}
		return reply;
	}

	T Row<T>(Expression<Func<T, bool>> match) where T : new()
	{
		return db.Table<T>().Where(match).FirstOrDefault();
	}

	T Need<T>(Expression<Func<T, bool>> match, object id) where T : new()
	{
		T row = Row(match);
		if (row == null)
			throw new Fail(Unknown, "Unknown " + typeof(T).Name + " " + id);
		return row;
	}

	WeaponDetail Weapon(Account a, ulong uid)
	{
		WeaponDetail w = a.Weapons.WeaponDetailList.Find(d => d.UID == uid);
		if (w == null)
			throw new Fail(Unknown, "Unknown weapon " + uid);
		return w;
	}

	ArtifactData Artifact(Account a, int id, int count)
	{
		ArtifactData d = a.Artifacts.ArtifactDataList.Find(x => x.ID == id);
		if (d == null || d.Count < count)
			throw new Fail(Unknown, "Artifact " + id + " not owned");
		return d;
	}

	WeaponDetail AddWeapon(Account a, int id)
	{
		var w = new WeaponDetail { ID = id, UID = nextUID++ };
		a.Weapons.WeaponDetailList.Add(w);
		return w;
	}

	ArtifactData AddArtifact(Account a, int id, int count)
	{
		ArtifactData d = a.Artifacts.ArtifactDataList.Find(x => x.ID == id);
		if (d == null)
			a.Artifacts.ArtifactDataList.Add(d = new ArtifactData { ID = id });
		d.Count += count;
		return d;
	}

	T Pick<T>(List<T> rows)
	{
		if (rows.Count == 0)
			throw new Fail(Unknown, "No " + typeof(T).Name + " rows to draw from");
		return rows[random.Next(rows.Count)];
	}

	/// <summary>Adds the hearts due since HeartSince; answers the seconds until the next one (0 when full).</summary>
	int Refill(Account a)
	{
		DateTime now = DateTime.Now + ClockAhead;
		if (a.User.Heart < MaxHeart)
		{
			int due = Math.Min((int)(now - a.HeartSince).TotalSeconds / HeartRefill, MaxHeart - a.User.Heart);
			a.User.Heart += due;
			a.HeartSince = a.HeartSince.AddSeconds(due * HeartRefill);
		}
		if (a.User.Heart >= MaxHeart)
			a.HeartSince = now;
		return a.User.Heart >= MaxHeart ? 0 : HeartRefill - (int)(now - a.HeartSince).TotalSeconds;
	}

	// ---- currencies: a price or a gift names a DBC_Item, whose Item_Type says what it counts -------------------

	int none;

	ref int Count(UserInfo u, DBC_Item item)
	{
		switch ((Type_Item)item.Item_Type)
		{
			case Type_Item.Gold: return ref u.Gold;
			case Type_Item.Crystal: return ref u.Crystal;
			case Type_Item.Heart: return ref u.Heart;
			case Type_Item.OopsPoint: return ref u.OopsPoint;
			case Type_Item.Rune_Lottery: return ref u.RuneTicket;
			case Type_Item.Normal_Artifact_Summon: return ref u.NormalArtifactTicket;
			case Type_Item.Rare_Artifact_Summon: return ref u.RareArtifactTicket;
			case Type_Item.Normal_Weapon_Summon: return ref u.NormalWeaponTicket;
			case Type_Item.Rare_Weapon_Summon: return ref u.RareWeaponTicket;
			case Type_Item.Rune_Red: return ref u.RedRune;
			case Type_Item.Rune_Green: return ref u.GreenRune;
			case Type_Item.Rune_Blue: return ref u.BlueRune;
			case Type_Item.Rune_Grey: return ref u.GreyRune;
			case Type_Item.Rune_Purple: return ref u.PurpleRune;
			case Type_Item.Rune_Gold: return ref u.GoldRune;
			case Type_Item.StoreItem:
				switch ((Type_StoreItem)item.RefID)
				{
					case Type_StoreItem.Friend_Help: return ref u.ItemCount_CallFriend;
					case Type_StoreItem.HP_UP: return ref u.ItemCount_HP;
					case Type_StoreItem.Chance_UP: return ref u.ItemCount_FenceUp;
					case Type_StoreItem.Special_UP: return ref u.ItemCount_Special;
					case Type_StoreItem.Magnet: return ref u.ItemCount_Magnetic;
					case Type_StoreItem.Flare: return ref u.ItemCount_Flare;
				}
				break;
		}
		none = 0;
		return ref none;
	}

	DBC_Item Item(int id)
	{
		return Need<DBC_Item>(i => i.ID == id, id);
	}

	/// <summary>Fails when the account has less than the price of that item.</summary>
	void Afford(Account a, int priceItemID, int price)
	{
		if (price > 0 && Count(a.User, Item(priceItemID)) < price)
			throw new Fail(NotEnough, "Not enough of item " + priceItemID);
	}

	void Spend(Account a, int priceItemID, int price)
	{
		Afford(a, priceItemID, price);
		if (price > 0)
			Count(a.User, Item(priceItemID)) -= price;
	}

	/// <summary>Adds an item: a pet or an artifact by its RefID, anything else to its count.</summary>
	void Give(Account a, int itemID, int count)
	{
		if (itemID == 0 || count == 0)
			return;
		DBC_Item item = Item(itemID);
		if ((Type_Item)item.Item_Type == Type_Item.Pet)
			a.Pets.PetDataList[item.RefID] = new PetData { ID = item.RefID };
		else if ((Type_Item)item.Item_Type == Type_Item.Artifact)
			AddArtifact(a, item.RefID, count);
		else
			Count(a.User, item) += count;
	}

	// ---- the console program ------------------------------------------------------------------------------------

	/// <summary>GameServer [--port 15000] [--db Resources/DesignData.bytes]</summary>
	public static void Main(string[] args)
	{
		int port = 15000;
		string dbPath = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--port")
				port = int.Parse(args[i + 1]);
			else if (args[i] == "--db")
				dbPath = args[i + 1];
		}
		dbPath = dbPath ?? FindDesignData(Directory.GetCurrentDirectory()) ?? FindDesignData(AppContext.BaseDirectory);
		if (dbPath == null)
		{
			Console.Error.WriteLine("Resources/DesignData.bytes not found; pass --db");
			Environment.Exit(1);
		}
		var server = new GameServer(dbPath);
		server.Start(port);
		Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + " with " + dbPath);
		var quit = new ManualResetEvent(false);
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
		quit.WaitOne();
		server.Stop();
	}

	/// <summary>Looks for Resources/DesignData.bytes in the folder and its parents.</summary>
	public static string FindDesignData(string folder)
	{
		for (var d = new DirectoryInfo(folder); d != null; d = d.Parent)
		{
			string path = Path.Combine(d.FullName, "Resources", "DesignData.bytes");
			if (File.Exists(path))
				return path;
		}
		return null;
	}
}
