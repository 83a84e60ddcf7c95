/*
 * Holds the signed-in player's client-side state: friends, characters, pets, weapons, artifacts,
 * stages, mail, stores, currencies and flags, all reached through Global.CurrentPlayerInfo. Server
 * data lands in raw collections (character.CharDataList, pet.PetDataList, weapon.WeaponDetailList,
 * artifact.ArtifactDataList, the friend dictionaries). Set*Info and Update* methods then join that
 * data with the DBC_* tables into the Client*Data wrapper lists, and the Init*PageList methods cut
 * those lists into fixed-size UI pages. The order matters: SetCharInfo and SetPetInfo build one
 * slot per class before UpdateChar and UpdatePet fill in owned entries. SetWeaponInfo and
 * SetArtifactInfo end by rebuilding their pages. The Accept* handlers overwrite counters with the
 * server's new totals and ask the lobby scene to refresh.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Protocol;

public class PlayerInfo
{
    /// <summary>
    /// Download state of the friends' images, compared with eImageDownloadState.End by
    /// CheckFriendImageDown and isFriendImageDown.
    /// </summary>
    public eImageDownloadState kakaoFriendStateList;

    public ClientFriendData[] clientFriendLists = new ClientFriendData[3];

    /// <summary>
    /// Wraps the friend dictionaries keyed by friend ID: FriendList for game friends,
    /// FriendSendList for invite targets and FriendFromList for the rank-dungeon lookup.
    /// </summary>
    private ClientFriendInfo _clientfriendInfo = new ClientFriendInfo();

    /// <summary>
    /// UI page lists rebuilt from their source lists by the Init*PageList methods; each entry holds
    /// one page's item keys.
    /// </summary>
    private List<FriendPageInfo> _friendPageList = new List<FriendPageInfo>();
    private List<InviteFriendPageInfo> _InviteFriendPageList = new List<InviteFriendPageInfo>();
    private List<ArtifactInvenPageInfo> _artifactInvenPageList = new List<ArtifactInvenPageInfo>();
    private List<WeaponInvenPageInfo> _weaponInvenPageList = new List<WeaponInvenPageInfo>();

    /// <summary>
    /// Every owned weapon joined with its DBC_Attribute_Weapon row, built by SetWeaponInfo and
    /// extended by AddWeaponData.
    /// </summary>
    private List<ClientWeaponData> _clientWeaponList = new List<ClientWeaponData>();

    private List<ClientScoreData> _clientScoreList = new List<ClientScoreData>();
    private List<ClientScoreData> _friendScoreList = new List<ClientScoreData>();

    private List<MessageData> _messageList = new List<MessageData>();
    private List<MessagePageInfo> _messageInvenPageInfo = new List<MessagePageInfo>();

    // 캐릭터
    private List<ClientCharacterData> _clientCharactorList = new List<ClientCharacterData>();

    //펫
    private List<ClientPetData> _clientPetList = new List<ClientPetData>();

    /// <summary>
    /// Plain ID lists filled from server replies and emptied by DataClear; playerSTageList is the
    /// source for every star and difficulty count below.
    /// </summary>
    private List<int> _rankStageList = new List<int>();
    private List<int> _singleDungeonModeList = new List<int>();
    private List<int> _modeIDList = new List<int>();
    private List<StageData> _playerSTageList = new List<StageData>();

    /// <summary>
    /// Left null until assigned; GetIsWalkThroughModeIDSearch treats null as "not found".
    /// </summary>
    private List<int> _walkThroughModeIDList;

    // Store
    private List<int> _goldStoreItemIDList;

    /// <summary>
    /// Store rows split by tab in SetStoreList; each item's DataIndex equals its position in its
    /// own list.
    /// </summary>
    private List<ClientStoreItemData> _clientGoldStoreList = new List<ClientStoreItemData>();
    private List<ClientStoreItemData> _clientHeartStoreList = new List<ClientStoreItemData>();
    private List<ClientStoreItemData> _clientRubyStoreList = new List<ClientStoreItemData>();
    private List<ClientStoreItemData> _clientRubyGiftStoreList = new List<ClientStoreItemData>();

    private List<DBC_Attribute_Stage> _storyStageTableList = new List<DBC_Attribute_Stage>();
	private List<DBC_Store_List> _goldStoreTableList = new List<DBC_Store_List>();

    private List<DBC_Store_List> _aucount_RubyStoreTableList = new List<DBC_Store_List>();
    private List<NoticeInfo> _storeNoticeTableList;

    private List<ClientArtifactData> _clientArtifactList = new List<ClientArtifactData>();

    /// <summary>
    /// The subset of _clientWeaponList usable by m_EquipClass, sorted by RankType; it holds the
    /// same objects, not copies, and feeds the weapon inventory pages.
    /// </summary>
    private List<ClientWeaponData> m_WeaponBasedOnClassList = new List<ClientWeaponData>();

    private List<BroadcastMessageInfo> _broadcastMessageList = new List<BroadcastMessageInfo>();

    private List<LimitStoreItem> _limitStoreItemDataList = new List<LimitStoreItem>();

    private string _kakaoID;
    private string _ServerLocalName;

    private string _nickName;
    private string _kakaoLocalName;

    /// <summary>
    /// Plain flag exposed through isGameNameLoadding; nothing in this class reads it.
    /// </summary>
    private bool m_IsGameNameLoadding = false;

    // 이미지
    private Texture2D _loadMyImage = null;

    // 유저정보
    private UserInfo _user = new UserInfo();

    // 캐릭 정보
    private CharInfo _character;

    //펫 정보
    private PetInfo _pet;

    // 무기 정보
    private WeaponInfo _weapon;

    // 장비(유물) 정보
    private ArtifactInfo _artifact = new ArtifactInfo();

    //옵션 정보
    private OptionInfo _option = new OptionInfo();

    /// <summary>
    /// m_EquipClass selects which weapons go into m_WeaponBasedOnClassList; SetWeaponInfo reuses it
    /// when rebuilding.
    /// </summary>
    private int m_EquipCharSelectIndex = 0;
    private int m_EquipClass = 0;
    private int m_EquipPetIndex = 0;

    private int m_MailClass = 0;

    private int m_SelectStageID = 0;
    private int m_SelectStageType = 0;
    private int m_SelectWorldIndex = 0;
    private int m_SelectActIndex = 0;
    private int _rank = 0;

    private bool m_bIsShowedStoryStage = false;
    private bool m_bIsShowedLockZane = false;

    private ClientStoreItemData _buyItemData = null;

    private List<string> _useCashItemList;

    /// <summary>
    /// Filled by SetCharactersChooseFriend, which resets all four to 0 first; the two *Level fields
    /// receive a character ID and a weapon ID, not levels.
    /// </summary>
    private int m_FriendEquipCharID = 0;
    private int m_FriendEquipCharLevel = 0;
    private int m_FriendWeaponID = 0;
    private int m_FriendWeaponLevel = 0;

    private bool _bIsLevelUp = false;
    private bool _bIsGetCrystal  = false;

    /// <summary>
    /// Per-color amounts gained in the last rune update (new total minus old); recvRuneCount plays
    /// this role for red.
    /// </summary>
    private int _blueStone            = 0;      
    private int _recvRuneCount = 0;
    private int _greenStone  = 0;      
    private int _purpleStone          = 0;      
    private int _greyStone            = 0;      
    private int _goldStone            = 0;      

    private List<string> _friendFBIDList;

    private int _messageCount = 0;

	/// <summary>
	/// Public accessors over the fields above; every setter swaps the whole object, so callers
	/// holding an earlier list reference keep the old one.
	/// </summary>
	public ClientFriendInfo clientfriendInfo { get { return _clientfriendInfo; } set { _clientfriendInfo = value; } }
	public List<FriendPageInfo> friendPageList { get { return _friendPageList; } set { _friendPageList = value; } }   
    public List<InviteFriendPageInfo> InviteFriendPageList { get { return _InviteFriendPageList; } set { _InviteFriendPageList = value; } }   
    public List<ArtifactInvenPageInfo> artifactInvenPageList { get { return _artifactInvenPageList; } set { _artifactInvenPageList = value; } }
	public List<WeaponInvenPageInfo> weaponInvenPageList { get { return _weaponInvenPageList; } set { _weaponInvenPageList = value; } }
    public List<MessageData> messageList { get { return _messageList; } set { _messageList = value; } }
	public List<MessagePageInfo> messageInvenPageInfo { get { return _messageInvenPageInfo; } set { _messageInvenPageInfo = value; } }
    public List<ClientScoreData> clientScoreList { get { return this._clientScoreList; } set { this._clientScoreList = value; } }
    public List<ClientScoreData> friendScoreList { get { return this._friendScoreList; } set { this._friendScoreList = value; } }
    public List<ClientCharacterData> clientCharactorList { get { return _clientCharactorList; } set { _clientCharactorList = value; } }
    public List<ClientPetData> clientPetList { get { return _clientPetList; } set { _clientPetList = value; } }
    public List<int> rankStageList { get { return _rankStageList; } set { _rankStageList = value; } }
    public List<int> singleDungeonModeList { get { return _singleDungeonModeList; } set { _singleDungeonModeList = value; } }
    public List<int> modeIDList { get { return _modeIDList; } set { _modeIDList = value; } }
    public List<StageData> playerSTageList { get { return _playerSTageList; } set { _playerSTageList = value; } }
    public List<int> walkThroughModeList { get { return _walkThroughModeIDList; } set { _walkThroughModeIDList = value; } }
    public List<int> goldStoreItemIDList { get { return _goldStoreItemIDList; } set { _goldStoreItemIDList = value; } }
    public List<ClientStoreItemData> clientGoldStoreList { get { return _clientGoldStoreList; } set { _clientGoldStoreList = value; } }
    public List<ClientStoreItemData> clientHeartStoreList { get { return _clientHeartStoreList; } set { _clientHeartStoreList = value; } }
    public List<ClientStoreItemData> clientRubyStoreList { get { return _clientRubyStoreList; } set { _clientRubyStoreList = value; } }
    public List<ClientStoreItemData> clientRubyGiftStoreList { get { return _clientRubyGiftStoreList; } set { _clientRubyGiftStoreList = value; } }
	public List<DBC_Attribute_Stage> storyStageTableList { get { return _storyStageTableList; } set { _storyStageTableList = value; } }
    public List<DBC_Store_List> goldStoreTableList { get { return _goldStoreTableList; } set { _goldStoreTableList = value; } }
	public List<DBC_Store_List> aucount_RubyStoreTableList { get { return _aucount_RubyStoreTableList; } set { _aucount_RubyStoreTableList = value; } }
    public List<NoticeInfo> storeNoticeTableList { get { return _storeNoticeTableList; } set { _storeNoticeTableList = value; } }
    public List<ClientArtifactData> clientArtifactList { get { return this._clientArtifactList; } set { this._clientArtifactList = value; } }
    public List<ClientWeaponData> allWeaponList { get { return _clientWeaponList; } set { _clientWeaponList = value; } }
    public List<ClientWeaponData> getWeaponList { get { return m_WeaponBasedOnClassList; } set { m_WeaponBasedOnClassList = value; } }
    public List<BroadcastMessageInfo> broadcastMessageList { get { return _broadcastMessageList; } set { _broadcastMessageList = value; } }
    public List<LimitStoreItem> limitStoreItemDataList { get { return _limitStoreItemDataList; } set { _limitStoreItemDataList = value; } }
    public string kakaoID { get { return _kakaoID; } set { _kakaoID = value; } }
    public string ServerLocalName { get { return this._ServerLocalName; } set { this._ServerLocalName = value; } }
    /// <summary>
    /// The getter is private, so outside code reads the name through GetKakaoNickName, which
    /// supplies a fallback.
    /// </summary>
    public string nickName { private get { return _nickName; } set { _nickName = value; } }
    public string kakaoLocalName { get { return _kakaoLocalName; } set { _kakaoLocalName = value; } }
    public bool isGameNameLoadding { get { return m_IsGameNameLoadding; } set { m_IsGameNameLoadding = value; } }
    public UnityEngine.Texture2D loadMyImage { get { return _loadMyImage; } set { _loadMyImage = value; } }
    public UserInfo user { get { return _user; } set { _user = value; } }
    public CharInfo character { get { return this._character; } set { this._character = value; } }
    public PetInfo pet { get { return _pet; } set { _pet = value; } }
    public WeaponInfo weapon { get { return _weapon; } set { _weapon = value; } }
    public ArtifactInfo artifact { get { return this._artifact; } set { this._artifact = value; } }
    public OptionInfo option { get { return this._option; } set { this._option = value; } }
    public int equipCharSelectIndex { get { return m_EquipCharSelectIndex; } set { m_EquipCharSelectIndex = value; } }
    public int equipClass { get { return this.m_EquipClass; } set { this.m_EquipClass = value; } }

    /// <summary>
    /// Changing the class immediately rebuilds the class weapon list and its inventory pages from
    /// _clientWeaponList.
    /// </summary>
    public void SetEquipSelectClass(int equipClass)
    {
        this.equipClass = equipClass;
        UpdateWeaponClass(equipClass);
    }

    //펫
    public int equipPetIndex { get { return m_EquipPetIndex; } set { m_EquipPetIndex = value; } }

    public int mailClass { get { return m_MailClass; } set { m_MailClass = value; } }
    public int selectStageID { get { return m_SelectStageID; } set { m_SelectStageID = value; } }
    public int selectStageType { get { return m_SelectStageType; } set { m_SelectStageType = value; } }
    public int selectWorldIndex { get { return m_SelectWorldIndex; } set { m_SelectWorldIndex = value; } }
    public int selectActIndex { get { return m_SelectActIndex; } set { m_SelectActIndex = value; } }
    // Set from the start reply (RES_Start.IsGoldCastle); the boot scene then loads the gold castle map.
    public bool isGoldStage;
    public int rank { get { return _rank; } set { _rank = value; } }
    public bool isShowedStoryStage { get { return m_bIsShowedStoryStage; } set { m_bIsShowedStoryStage = value; } }
    public bool isShowedLockZane { get { return m_bIsShowedLockZane; } set { m_bIsShowedLockZane = value; } }
    public ClientStoreItemData buyItemData { get { return _buyItemData; } set { _buyItemData = value; } }
    public List<string> useCashItemList { get { return _useCashItemList; } set { _useCashItemList = value; } }
    public int friendEquipCharID { get { return m_FriendEquipCharID; } set { m_FriendEquipCharID = value; } }
    public int friendEquipCharLevel { get { return m_FriendEquipCharLevel; } set { m_FriendEquipCharLevel = value; } }
    public int friendWeaponID { get { return m_FriendWeaponID; } set { m_FriendWeaponID = value; } }
    public int friendWeaponLevel { get { return m_FriendWeaponLevel; } set { m_FriendWeaponLevel = value; } }
    public bool isLevelUp { get { return this._bIsLevelUp; } set { this._bIsLevelUp = value; } }
    public bool isGetCrystal { get { return _bIsGetCrystal; } set { _bIsGetCrystal = value; } }
    public int bluestone { get { return _blueStone; } set { _blueStone = value; } }
    public int recvRuneCount { get { return _recvRuneCount; } set { _recvRuneCount = value; } }
    public int greenstone { get { return _greenStone; } set { _greenStone = value; } }
    public int purplestone { get { return _purpleStone; } set { _purpleStone = value; } }
    public int greystone { get { return _greyStone; } set { _greyStone = value; } }
    public int goldstone { get { return _goldStone; } set { _goldStone = value; } }
    public List<string> kakaoFriendLocalNameList { get { return _friendFBIDList; } set { _friendFBIDList = value; } }
    public int messageCount { get { return _messageCount; } set { _messageCount = value; } }

    /// <summary>
    /// Returns the stored nickname, or the fixed text "No Name" when it is null or empty.
    /// </summary>
    public string GetKakaoNickName()
    {
        if (!string.IsNullOrEmpty(nickName))
        {
            return nickName;
        }

        return "No Name";
    }

    public void Init()
    {
    }

    /// <summary>
    /// Empties the collections filled from server data, checking each for null first.
    /// FriendFromList, the four store lists, friendScoreList, the store tables and the scalar
    /// fields are kept as they are.
    /// </summary>
    public void DataClear()
    {
        if (clientfriendInfo != null)
        {              
            clientfriendInfo.FriendList.Clear();
            clientfriendInfo.FriendSendList.Clear();
        }    

        if (friendPageList != null) friendPageList.Clear();
        if (InviteFriendPageList != null) InviteFriendPageList.Clear();
        if (artifactInvenPageList != null) artifactInvenPageList.Clear();
        if (weaponInvenPageList != null) weaponInvenPageList.Clear();
        if (m_WeaponBasedOnClassList != null) m_WeaponBasedOnClassList.Clear();
        if (clientScoreList != null) clientScoreList.Clear();
        if (messageList != null) messageList.Clear();
        if (messageInvenPageInfo != null) messageInvenPageInfo.Clear();
        if (clientCharactorList != null) clientCharactorList.Clear();
        if (clientPetList != null) clientPetList.Clear();
        if (rankStageList != null) rankStageList.Clear();
        if (singleDungeonModeList != null) singleDungeonModeList.Clear();
        if (modeIDList != null) modeIDList.Clear();
        if (playerSTageList != null) playerSTageList.Clear();
        if (clientArtifactList != null) clientArtifactList.Clear();
        if (_clientWeaponList != null) _clientWeaponList.Clear();

        // The raw server collections sit inside the info objects, which may not exist yet, so both
        // the object and its list are checked.
        if (character != null && character.CharDataList != null) character.CharDataList.Clear();
        if (pet != null && pet.PetDataList != null) pet.PetDataList.Clear();
        if (weapon != null && weapon.WeaponDetailList != null) weapon.WeaponDetailList.Clear();
        if (artifact != null && artifact.ArtifactDataList != null) artifact.ArtifactDataList.Clear();

        if (broadcastMessageList != null) broadcastMessageList.Clear();
        if (storyStageTableList != null) storyStageTableList.Clear();
    }

    // 카카오 이미지 다운로드가 완료되었는지 확인한다.
    public bool CheckFriendImageDown()
    {
        if (kakaoFriendStateList == eImageDownloadState.End)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Linear search; returns the first entry whose KakaoID matches, or null.
    /// </summary>
    public ClientScoreData GetScoreData(string kakaoID)
    {
        return _clientScoreList.Find(d => d.KakaoID == kakaoID);
    }

    /// <summary>
    /// Every entry with a matching KakaoID gets the new score. When none matches, a new entry is
    /// added whose name comes from GetFriendName, which may be empty for an unknown ID.
    /// </summary>
    public void SetHighScore(string kakaoID, int score)
    {
        for (int i = 0; i < _clientScoreList.Count; i++)
        {
            if (_clientScoreList[i].KakaoID == kakaoID)
            {
                _clientScoreList[i].Score = score;
            }
        }
        // A friend not listed yet gets its entry.
        if (GetScoreData(kakaoID) == null)
            _clientScoreList.Add(new ClientScoreData { KakaoID = kakaoID, NickName = GetFriendName(kakaoID), Score = score });
    }

    /// <summary>
    /// Looks up by the priorityNum assigned in SortingBroadcastMessage, not by list position.
    /// </summary>
    public BroadcastMessageInfo GetBroadcastMessageData(int index)
    {        
        return _broadcastMessageList.Find(d => d.priorityNum == index);
    }

    public int GetBroadcastMessageCount()
    {
        return _broadcastMessageList.Count;
    }

    /// <summary>
    /// Numbers the messages in reverse order: with 3 messages, data[0] gets 2, data[1] gets 1 and
    /// data[2] gets 0, so GetBroadcastMessageData(0) returns the last one in the list. An empty
    /// list is left as it is.
    /// </summary>
    public void SortingBroadcastMessage(List<BroadcastMessageInfo> data)
    {
        int pagecount = data.Count - 1;

        for (int i = 0; i < data.Count; i++)
        {
            data[i].priorityNum = pagecount;
            pagecount--;
        }
    }

    /// <summary>
    /// Does nothing for an ID not in FriendList; otherwise stores the next-send value and the time
    /// sent.
    /// </summary>
    public void SetHeartSentTime(string kakaoID , int nextHeartTime , DateTime sendTime )
    {
        if(clientfriendInfo.FriendList.ContainsKey(kakaoID))
        {
            clientfriendInfo.FriendList[kakaoID].nextHeartFlag = nextHeartTime;
            clientfriendInfo.FriendList[kakaoID].SentHeartDate = sendTime;
        }
    }

    /// <summary>
    /// Same as SetHeartSentTime, but for FriendSendList entries, storing the invite data in the
    /// same two fields.
    /// </summary>
    public void SetInvitedTime(string kakaoID, int nextIviteTime, DateTime invitedTime)
    {
        if (clientfriendInfo.FriendSendList.ContainsKey(kakaoID))
        {
            clientfriendInfo.FriendSendList[kakaoID].nextHeartFlag = nextIviteTime;
            clientfriendInfo.FriendSendList[kakaoID].SentHeartDate = invitedTime;
        }
    }

    /// <summary>
    /// The player's own ID returns the private nickName; a friend in FriendList returns its
    /// NickName; any other ID returns string.Empty.
    /// </summary>
    public string GetFriendName(string kakaoFriendID)
    {
        if (this.kakaoID == kakaoFriendID)
        {
            return nickName;
        }

        ClientFriendData data = GetClientFriendData(kakaoFriendID);

        if (data != null)
        {
            return data.NickName;
        }

        return string.Empty;
        
    }

    /// <summary>
    /// Walks the list without changing any friend data, then has GamePlayerListManager rebuild the
    /// friend rank data.
    /// </summary>
    public void UpdateFriendData(List<ClientScoreData> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            ClientFriendData clientFriend = GetClientFriendData(list[i].KakaoID);

            if (clientFriend == null)
                continue;
        }

        GamePlayerListManager.Instance.UpdateFriendRankData();
    }

    /// <summary>
    /// Looks in FriendList first and falls back to FriendSendList; returns null when the ID is in
    /// neither.
    /// </summary>
    public ClientFriendData GetClientFriendAllData(string kakaoFriendID)
    {
        ClientFriendData data = GetClientFriendData(kakaoFriendID);

        if (data == null)
        {
            data = GetInviteFriendData(kakaoFriendID);
        }

        return data;
    }

    public ClientFriendData GetClientFriendData(string kakaoFriendID)
    {
        ClientFriendData data = null;

        if (!clientfriendInfo.FriendList.TryGetValue(kakaoFriendID, out data ))
        {
            return null;
        }

        return data;
    }

    /// <summary>
    /// Searches only FriendFromList, which DataClear does not empty.
    /// </summary>
    public ClientFriendData GetRankDungeonClientFriendData(string kakaoFriendID)
    {
        ClientFriendData data = null;

        if (!clientfriendInfo.FriendFromList.TryGetValue(kakaoFriendID, out data))
        {
            return null;
        }

        return data;
    }

    public ClientFriendData GetInviteFriendData(string kakaoFriendID)
    {
        ClientFriendData data = null;

        if (!clientfriendInfo.FriendSendList.TryGetValue(kakaoFriendID, out data))
        {
            return null;
        }

        return data;
    }

    /// <summary>
    /// Requires character to be assigned; returns null for IDs the player does not own.
    /// </summary>
    public Protocol.CharacterData GetCharacterData(int id)
    {
        CharacterData data = null;

        if (!character.CharDataList.TryGetValue(id, out data))
        {
            return null;
        }

        return data;
    }

    /// <summary>
    /// Checks ownership, not equipment: true as soon as any owned character's table row has the
    /// given class. AddCharecter relies on this to keep one character per class.
    /// </summary>
    public bool GetIsEquipChar(int typeClass)
    {
        foreach (var element in character.CharDataList)
        {
            DBC_Attribute_Char data = DBC_Attribute_Char.GetById(element.Key);

            if (data != null)
            {
                if (data.Class == typeClass)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Maps owned character IDs to their slots in _clientCharactorList. It only finds slots that
    /// UpdateChar has filled, because their CharacterData.ID equals the owned ID.
    /// </summary>
    public ClientCharacterData GetCharacterClass(int typeClass)
    {
        foreach (var element in character.CharDataList)
        {
            ClientCharacterData data = GetClientCharacterDataID(element.Key);

            if (data != null)
            {
                if (data.CharacterData.Class == typeClass)
                {
                    return data;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// True when the stage ID appears in the player's stage list.
    /// </summary>
    public bool GetisStageData(int stageID)
    {
        if (this.playerSTageList.Find(d => d.StageID == stageID) != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns null when the equipped ID is not a slot's CharacterData.ID, for example before
    /// SetCharInfo has run.
    /// </summary>
    public ClientCharacterData GetCurrentCharacter()
    {
        return GetClientCharacterDataID(character.EquipCharacterID);
    }

    public ClientPetData GetCurrentPet()
    {
        return GetPetStoreDataID(pet.EquipPetID);
    }

    /// <summary>
    /// SlotIndex is the position assigned in SetCharInfo, counting only classes that had a level-0
    /// row.
    /// </summary>
    public ClientCharacterData GetClientCharacterDataIndex(int index)
    {
        return _clientCharactorList.Find(d => d.SlotIndex == index);
    }

    public ClientPetData GetClientPetDataIndex(int index)
    {
        return _clientPetList.Find(d => d.WarehouseSlotIndex == index);
    }

    public ClientCharacterData GetClientCharacterDataID(int id)
    {
        return _clientCharactorList.Find(d => d.CharacterData.ID == id);        
    }

    public ClientPetData GetPetStoreDataID(int id)
    {
        return _clientPetList.Find(d => d.Data.ID == id);
    }

    /// <summary>
    /// Counts how many copies of this artifact are not yet slotted. With ArtifactData.Count 2 and
    /// one slot holding its ID, count ends at 1 and the result is true; with one copy in one slot
    /// it ends at 0 and the result is false. Unowned entries (null ArtifactData) return false.
    /// </summary>
    public bool isContainSymbol(ClientArtifactData symbol)
    {
        if (symbol.ArtifactData == null)
        {
            return false;
        }

        int count = symbol.ArtifactData.Count;

        for (int i = 0; i < artifact.SlotList.Count; i++)
        {
            if (artifact.SlotList[i].ArtifactID == symbol.ArtifactAttribute.ID)
            {
                count--;
            }
        }

        if (count > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Replaces the entry with the same ID in place, or appends it. clientArtifactList is untouched
    /// until SetArtifactInfo runs.
    /// </summary>
    public void AddArtifactData(ArtifactData data)
    {
        for (int i = 0; i < artifact.ArtifactDataList.Count; i++)
        {
            if (artifact.ArtifactDataList[i].ID == data.ID)
            {
                artifact.ArtifactDataList[i] = data;
                return;
            }
        }

        artifact.ArtifactDataList.Add(data);
    }

    public ClientArtifactData GetClientArtifactData(int id)
    {
        return clientArtifactList.Find(d => d.ArtifactAttribute.ID == id);
    }

    public Protocol.ArtifactData GetArtifactData(int id)
    {
        return artifact.ArtifactDataList.Find(d => d.ID == id);
    }

    public ArtifactSlotData GetArtifactSlotData(int slot)
    {
        return artifact.SlotList.Find(d => d.SlotNum == slot);
    }

    /// <summary>
    /// Follows the equipped character's EquipWeaponDetail UID into _clientWeaponList; null when
    /// there is no current character, it has no packet data, or the UID is not listed.
    /// </summary>
    public ClientWeaponData GetCurrentClientWeaponData()
    {
        ClientCharacterData clichar = GetCurrentCharacter();

        if (clichar != null && clichar.PacketCharacterData != null)
        {
            return GetClientWeaponData(clichar.PacketCharacterData.EquipWeaponDetail);
        }

        return null;
    }

    /// <summary>
    /// Returns the equipped weapon UID, or 0 when there is no current character.
    /// </summary>
    public ulong GetCurCharWeaponId()
    {
        ClientCharacterData clichar = GetCurrentCharacter();

        if (clichar != null)
        {
            return clichar.PacketCharacterData.EquipWeaponDetail;
        }

        return 0;
    }

    /// <summary>
    /// Matches on the server UID, so two copies of the same weapon table ID stay distinct.
    /// </summary>
    public ClientWeaponData GetClientWeaponData(ulong id)
    {
        return _clientWeaponList.Find(d => d.ServerSideData.UID == id);
    }

    public ClientWeaponData GetClientWeaponDataClass(int index)
    {
        return m_WeaponBasedOnClassList.Find(d => d.DataIndex == index);
    }

    /// <summary>
    /// True when the table row exists and the player owns no weapon of the same WeaponSort with a
    /// higher Grade. For a grade-2 row, owning a grade-3 weapon of that sort gives false. An
    /// unknown ID gives false.
    /// </summary>
    public bool GetIsWeaponUpgradeData(int id)
    {
        DBC_Attribute_Weapon baseWeapon = DBC_Attribute_Weapon.GetById(id);

        if (baseWeapon != null)
        {
            ClientWeaponData data = _clientWeaponList.Find(d => d.ClientSideData.WeaponSort == baseWeapon.WeaponSort && d.ClientSideData.Grade > baseWeapon.Grade);

            if (data != null)
            {
                return false;
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// The server entry is always stored, but a client wrapper is added only when the table row
    /// exists. The class list and its pages stay unchanged until UpdateWeaponClass runs.
    /// </summary>
    public void AddWeaponData(WeaponDetail data)
    {
        weapon.WeaponDetailList.Add(data);

        DBC_Attribute_Weapon weaponData = DBC_Attribute_Weapon.GetById(data.ID);

        if (weaponData != null)
        {
            ClientWeaponData clientData = new ClientWeaponData();
            clientData.ChildParsed = true;
            clientData.ClientSideData = weaponData;
            clientData.ServerSideData = data;
            _clientWeaponList.Add(clientData);
        }
    }

    /// <summary>
    /// These lookups search by a key stored in each entry (Id, PageIndex, Index, Page, DataIndex)
    /// and return null when it is absent.
    /// </summary>
    public MessageData GetMessageData(string index)
    {
        return this.messageList.Find(d => d.Id == index);
    }

    public MessagePageInfo GetMessagePageData(int index)
    {
        return this.messageInvenPageInfo.Find(d => d.PageIndex == index);
    }

    public FriendPageInfo GetFriendPageData(int index)
    {
        return this.friendPageList.Find(d => d.PageIndex == index);
    }

    public InviteFriendPageInfo GetInviteFriendPageData(int index)
    {
        return this.InviteFriendPageList.Find(d => d.PageIndex == index);
    }

    public ArtifactInvenPageInfo GetSymbolInvenPageData(int index)
    {
        return this.artifactInvenPageList.Find(d => d.Index == index);
    }

    public WeaponInvenPageInfo GetWeaponInvenPageData(int index)
    {
        return weaponInvenPageList.Find(d => d.Page == index);
    }

    /// <summary>
    /// DataIndex was set to the list position by SetStoreList, so index is a 0-based position
    /// within that tab.
    /// </summary>
    public ClientStoreItemData GetGoldStoreData(int index)
    {
        return this._clientGoldStoreList.Find(d => d.DataIndex == index);
    }

    public ClientStoreItemData GetHeartStoreData(int index)
    {
        return this._clientHeartStoreList.Find(d => d.DataIndex == index);
    }

    public ClientStoreItemData GetRubyStoreData(int index)
    {
        return this._clientRubyStoreList.Find(d => d.DataIndex == index);
    }

    public ClientStoreItemData GetRubyGiftStoreData(int index)
    {
        return this._clientRubyGiftStoreList.Find(d => d.DataIndex == index);
    }

    public int GetGoldStoreCount()
    {
        return this._clientGoldStoreList.Count;
    }

    public int GetHeartStoreCount()
    {
        return this._clientHeartStoreList.Count;
    }

    public int GetRubyStoreCount()
    {
        return this._clientRubyStoreList.Count;
    }

    public int GetRubyGiftStoreCount()
    {
        return this._clientRubyGiftStoreList.Count;
    }

    public int GetClientCharCount() { return _clientCharactorList.Count; }

    public int GetClientPetCount() { return _clientPetList.Count; }

    public int GetMessagePageCount() { return _messageInvenPageInfo.Count; }

    public int GetHeartGiftFriendPageCount() { return _friendPageList.Count; }

    public int GetInviteFriendPageCount() { return _InviteFriendPageList.Count; }

    public int GetSymbolInvenPageCount() { return artifactInvenPageList.Count; }

    public int GetWeaponInvenPageCount() { return weaponInvenPageList.Count; }

    /// <summary>
    /// True when at least one weapon in the current class list carries server data.
    /// </summary>
    public bool GetIsWeaponData()
    {
        for (int i = 0; i < m_WeaponBasedOnClassList.Count; i++)
        {
            if(m_WeaponBasedOnClassList[i].ServerSideData != null)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Both checks test ownership by table ID in the raw server collections.
    /// </summary>
    public bool GetIsComicCodexData(int id)
    {
        return character.CharDataList.ContainsKey(id);
    }

    public bool GetIsbestiaryData(int id)
    {
        return pet.PetDataList.ContainsKey(id);
    }

    /// <summary>
    /// Returns the highest Map_Level among cleared stages whose table WorldID equals actIndex, or 0
    /// when none match or their rows are missing.
    /// </summary>
    public int GetStageClearDifficult(int actIndex)
    {
        int highestDifficulty = 0;

        for (int i = 0; i < playerSTageList.Count; i++)
        {
            int stageId = playerSTageList[i].StageID;

            DBC_Attribute_Stage data = DBC_Attribute_Stage.GetById(stageId);

            if (data != null)
            {
                if (data.WorldID == actIndex)
                {
                    if (highestDifficulty < data.Map_Level)
                    {
                        highestDifficulty = data.Map_Level;
                    }
                }
            }
        }

        return highestDifficulty;
    }

    /// <summary>
    /// Counts owned characters whose table Level is at least the given level.
    /// </summary>
    public int GetCharCountLowerEqual(int level)
    {
        int count = 0;

        foreach (var element in character.CharDataList)
        {
            DBC_Attribute_Char data = DBC_Attribute_Char.GetById(element.Key);

            if (data != null)
            {
                if (data.Level >= level)
                {
                    count++;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Sums stars over cleared stages whose StageTableName is the story spawn type; each stage adds
    /// 1 to 3 stars through CalculateStarScore.
    /// </summary>
    public int GetMagicFortressClearStarCount()
    {
        int clearStarSum = 0;

        for (int i = 0; i < playerSTageList.Count; i++)
        {
            int stageId = playerSTageList[i].StageID;

            DBC_Attribute_Stage data = DBC_Attribute_Stage.GetById(stageId);

            if (data != null)
            {
                if (data.StageTableName == (int)Type_SpawnScript.NPC_Spawn_Story)
                {
                    clearStarSum += CalculateStarScore(playerSTageList[i].Score, data.PerfectScore);
                }
            }
        }

        return clearStarSum;
    }

    /// <summary>
    /// The ratio is capped at 1. For example, 500/800 = 0.625 gives 1 star, 600/800 = 0.75 gives 2,
    /// and 900/800 is capped to 1 and gives 3. With score and perfectScore both 0 the ratio is NaN,
    /// no comparison holds and 0 is returned.
    /// </summary>
    public int CalculateStarScore(float score, float perfectScore)
    {
        float persent = Mathf.Min(1f, score / perfectScore);

        if (persent < 0.66f)
        {
            return 1;
        }
        else if (persent >= 0.66f && persent < 1.0f)
        {
            return 2;
        }
        else if (persent >= 1.0f)
        {
            return 3;
        }

        return 0;
    }

    /// <summary>
    /// Same star sum as above, but filtered on the stage's WorldID instead of its table type.
    /// </summary>
    public int GetClearStarPerActIndex(int worldID)
    {
        int clearStarSum = 0;

        for (int i = 0; i < playerSTageList.Count; i++)
        {
            int stageId = playerSTageList[i].StageID;

            DBC_Attribute_Stage data = DBC_Attribute_Stage.GetById(stageId);

            if (data != null)
            {
                if (data.WorldID == worldID)
                {
                    clearStarSum += CalculateStarScore(playerSTageList[i].Score, data.PerfectScore);
                }
            }
        }

        return clearStarSum;
    }

    /// <summary>
    /// Counts owned artifact entries whose table Grade equals grade; entries without a table row
    /// are skipped.
    /// </summary>
    public int GetArtifactCountBasedGrade(int grade)
    {
        int count = 0;

        for (int i = 0; i < artifact.ArtifactDataList.Count; i++)
        {
            DBC_Attribute_Artifact artifactData = DBC_Attribute_Artifact.GetById(artifact.ArtifactDataList[i].ID);

            if (artifactData != null)
            {
                if (artifactData.Grade == grade)
                {
                    count++;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Takes no grade: counts owned pets whose table Level is above 0.
    /// </summary>
    public int GetPetCountBasedGrade()
    {
        int count = 0;

        foreach (var element in pet.PetDataList)
        {
            DBC_Attribute_Pet data = DBC_Attribute_Pet.GetById(element.Key);

            if (data != null)
            {
                if (data.Level > 0)
                {
                    count++;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Counts client weapons whose table Grade is at least grade.
    /// </summary>
    public int GetWeaponCountLowerEqualGrade(int grade)
    {
        int count = 0;

        for (int i = 0; i < _clientWeaponList.Count; i++)
        {
            if (_clientWeaponList[i].ClientSideData.Grade >= grade)
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Returns the highest Map_Level cleared among stages whose StageTableName equals typeWeek, or
    /// 0 when none is cleared.
    /// </summary>
    public int GetIsStoryStageCleard(int typeWeek)
    {
        int highestMapLevel = 0;

        for (int i = 0; i < playerSTageList.Count; i++)
        {
            int stageId = playerSTageList[i].StageID;

            DBC_Attribute_Stage data = DBC_Attribute_Stage.GetById(stageId);

            if (data != null)
            {
                //스토리모드
                if (data.StageTableName == typeWeek)
                {
                    if (highestMapLevel < data.Map_Level)
                    {
                        highestMapLevel = data.Map_Level;
                    }
                }
            }
        }

        return highestMapLevel;
    }

    /// <summary>
    /// Null list or missing ID both give false.
    /// </summary>
    public bool GetIsWalkThroughModeIDSearch(int stageID)
    {
        if (walkThroughModeList != null)
        {
            int curModeIDIndex = walkThroughModeList.FindIndex(d => d == stageID);            

            if (curModeIDIndex == (-1))
            {
                return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Copies the server nickname only while Global.isNameChanged is set; it goes through
    /// Global.CurrentPlayerInfo because the nickName getter is private.
    /// </summary>
    public void SetUserInfo()
    {
        if (Global.isNameChanged)
        {
            Global.CurrentPlayerInfo.nickName = Global.CurrentPlayerInfo.user.NickName;           
        }
    }

    /// <summary>
    /// Marks every character slot as parsed again without changing its data.
    /// </summary>
    public void RefreshChar()
    {
        for (int i = 0; i < clientCharactorList.Count; i++)
        {
            _clientCharactorList[i].ChildParsed = true;;
        }
    }

    /// <summary>
    /// For each owned character, overwrites the first slot of the same class with the owned table
    /// row and packet data. Owned characters whose class has no slot are ignored, so SetCharInfo
    /// must have built the slots first. Ends by picking the friend-help characters again.
    /// </summary>
    public void UpdateChar()
    {  
        foreach (var element in character.CharDataList)
        {
            DBC_Attribute_Char data = DBC_Attribute_Char.GetById(element.Key);

            if (data != null)
            {
                int curModeIDIndex = clientCharactorList.FindIndex(d => d.CharacterData.Class == data.Class);
                
                if (curModeIDIndex != -1)
                {
                    _clientCharactorList[curModeIDIndex].CharacterData = data;
                    _clientCharactorList[curModeIDIndex].PacketCharacterData = element.Value;
                    _clientCharactorList[curModeIDIndex].ChildParsed = true;
                }
            }
        }

        SetCharactersChooseFriend();
    }

    /// <summary>
    /// Makes two picks, each random among candidates: any owned character ID with its weapon, and
    /// one of the slots sharing the highest CharacterData.Level with its weapon. Weapon IDs are
    /// table IDs reached through the equipped weapon UID and stay 0 when no weapon is found.
    /// </summary>
    public void SetCharactersChooseFriend()
    {
        m_FriendEquipCharID = 0;
        m_FriendWeaponID = 0;

        m_FriendEquipCharLevel = 0;
        m_FriendWeaponLevel = 0;

        List<int> mainList = new List<int>();

        foreach (var element in character.CharDataList)
        {
            mainList.Add(element.Key);
        }

        if (mainList.Count > 0)
        {
            // UnityEngine.Random.Range with ints excludes the upper bound, so the index stays
            // within 0 to Count-1.
            m_FriendEquipCharID = mainList[UnityEngine.Random.Range(0, mainList.Count)];

            ClientCharacterData charData = GetClientCharacterDataID(m_FriendEquipCharID);

            if (charData != null)
            {
                if(charData.PacketCharacterData != null)
                {
                    ClientWeaponData weaponClient = Global.CurrentPlayerInfo.GetClientWeaponData(charData.PacketCharacterData.EquipWeaponDetail);
                    if (weaponClient != null)
                    {
                        m_FriendWeaponID = weaponClient.ClientSideData.ID;
                    }
                }
            }
        }

        mainList.Clear();

        // Only slots with packet data (owned characters) count. If the owned levels are 3, 5 and
        // 5, maxLevel becomes 5 and both level-5 IDs are candidates.
        int maxLevel = 0;

        for (int i = 0; i < clientCharactorList.Count; i++)
        {
            if (clientCharactorList[i].PacketCharacterData != null)
            {
                if (maxLevel < clientCharactorList[i].CharacterData.Level)
                {
                    maxLevel = clientCharactorList[i].CharacterData.Level;
                }
            }
        }

        for (int i = 0; i < clientCharactorList.Count; i++)
        {
            if (clientCharactorList[i].PacketCharacterData != null)
            {
                if (maxLevel == clientCharactorList[i].CharacterData.Level)
                {
                    mainList.Add(clientCharactorList[i].CharacterData.ID);
                }
            }
        }

        if (mainList.Count > 0)
        {
            m_FriendEquipCharLevel = mainList[UnityEngine.Random.Range(0, mainList.Count)];

            ClientCharacterData charLevelData = GetClientCharacterDataID(m_FriendEquipCharLevel);
            if (charLevelData != null)
            {
                if (charLevelData.PacketCharacterData != null)
                {
                    ClientWeaponData weaponClient = Global.CurrentPlayerInfo.GetClientWeaponData(charLevelData.PacketCharacterData.EquipWeaponDetail);
                    if (weaponClient != null)
                    {
                        m_FriendWeaponLevel = weaponClient.ClientSideData.ID;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Null data is ignored. When the player already owns a character of the same class, nothing is
    /// stored and an error is logged, which keeps one character per class in CharDataList.
    /// </summary>
    public void AddCharecter(int charId, CharacterData data)
    {
        if (data != null)
        {
            DBC_Attribute_Char charData = DBC_Attribute_Char.GetById(charId);

            if (GetIsEquipChar(charData.Class) == false)
            {
                if (!character.CharDataList.ContainsKey(charId))
                {
                    character.CharDataList.Add(charId, data);
                }
                else
                {
                    character.CharDataList[charId] = data;
                }
            }
            else
            {
                Debug.LogError("Class Type AddCharecter : " + charId);
            }
        }
    }

    /// <summary>
    /// Rebuilds the slots from scratch: class table OrderNum 1 to 10 in order, one slot per class
    /// that has a level-0 character row. SlotIndex counts only the slots made, so if OrderNum 3 has
    /// no row, OrderNum 4 gets slot 2. UpdateChar then fills in owned data.
    /// </summary>
    public void SetCharInfo()
    {
        clientCharactorList.Clear();

        int slideCount = 0;

        for (int i = 1; i <= 10; i++)
        {
            DBC_Type_Class classData = DBC_Type_Class.First(d => d.OrderNum == i);

            if (classData != null)
            {
                DBC_Attribute_Char charData = DBC_Attribute_Char.First(d => d.Class == classData.ID && d.Level == 0);

                if (charData != null)
                {
                    ClientCharacterData clientData = new ClientCharacterData();
                    clientData.CharacterData = charData;
                    clientData.PacketCharacterData = null;
                    clientData.SlotIndex = slideCount;
                    slideCount++;
                    clientCharactorList.Add(clientData);
                }
            }
        }

        UpdateChar();
    }

    /// <summary>
    /// Marks every pet slot for parsing again without changing its data.
    /// </summary>
    public void RefreshPet()
    {
        for (int i = 0; i < clientPetList.Count; i++)
        {
            _clientPetList[i].ParsePetBranch = true;
        }
    }

    /// <summary>
    /// Like UpdateChar for pets: the first slot of the same class receives the owned table row and
    /// packet data. No friend pick follows.
    /// </summary>
    public void UpdatePet()
    {
        foreach (var element in pet.PetDataList)
        {
            DBC_Attribute_Pet data = DBC_Attribute_Pet.GetById(element.Key);

            if (data != null)
            {
                int curModeIDIndex = this._clientPetList.FindIndex(d => d.Data.Class == data.Class);

                if (curModeIDIndex != -1)
                {
                    _clientPetList[curModeIDIndex].Data = data;
                    _clientPetList[curModeIDIndex].PacketPetData = element.Value;
                    _clientPetList[curModeIDIndex].ParsePetBranch = true;
                }
            }
        }
    }

    /// <summary>
    /// Null data is ignored. Unlike AddCharecter there is no class check, so an existing ID is
    /// simply overwritten.
    /// </summary>
    public void AddPet(int petId, PetData data)
    {
        if (data != null)
        {
            if (!pet.PetDataList.ContainsKey(petId))
            {
                pet.PetDataList.Add(petId, data);
            }
            else
            {
                pet.PetDataList[petId] = data;
            }
        }
    }

    /// <summary>
    /// Rebuilds pet slots for pet-type OrderNum 1 to 17, one per type with a level-0 row, numbering
    /// WarehouseSlotIndex only for slots made. It also sets the global attribute pet from the
    /// equipped pet ID before filling owned data.
    /// </summary>
    public void SetPetInfo()
    {
        _clientPetList.Clear();

        Global.CurrentPlayerAttribute.Pet = DBC_Attribute_Pet.GetById(pet.EquipPetID);

        int slideCount = 0;

        for (int i = 1; i <= 17; i++)
        {
            DBC_Type_Pet classData = DBC_Type_Pet.First(d => d.OrderNum == i);

            if (classData != null)
            {
                DBC_Attribute_Pet petData = DBC_Attribute_Pet.First(d => d.Class == classData.ID && d.Level == 0);

                if (petData != null)
                {
                    ClientPetData clientData = new ClientPetData();
                    clientData.Data = petData;
                    clientData.PacketPetData = null;
                    clientData.WarehouseSlotIndex = slideCount;
                    slideCount++;
                    _clientPetList.Add(clientData);
                }
            }
        }

        UpdatePet();
    }
    /// <summary>
    /// Sorts by Grade, highest first; List.Sort is not stable, so artifacts of equal grade may
    /// change their relative order.
    /// </summary>
    public void SortingArtifactList(List<ClientArtifactData> com)
    {
        com.Sort(delegate(ClientArtifactData com1, ClientArtifactData com2) {
            return com2.ArtifactAttribute.Grade.CompareTo(com1.ArtifactAttribute.Grade);
        });
    }

    /// <summary>
    /// Produces owned artifacts first, sorted by grade, then every table artifact not owned, with
    /// null ArtifactData, in the table's Select order. Owned IDs with no table row are left out.
    /// The inventory pages are rebuilt at the end.
    /// </summary>
    public void SetArtifactInfo()
    {
        clientArtifactList.Clear();

        if (artifact.ArtifactDataList != null)
        {
            for (int i = 0; i < artifact.ArtifactDataList.Count; i++)
            {
                DBC_Attribute_Artifact baseArtifact = DBC_Attribute_Artifact.GetById(artifact.ArtifactDataList[i].ID);

                if (baseArtifact != null)
                {
                    ClientArtifactData clientData = new ClientArtifactData();
                    clientData.ArtifactAttribute = baseArtifact;
                    clientData.ArtifactData = artifact.ArtifactDataList[i];
                    clientArtifactList.Add(clientData);
                }
            }
        }

        if (clientArtifactList.Count > 1)
        {
            SortingArtifactList(clientArtifactList);
        }        

        List<DBC_Attribute_Artifact> baseArtifactList = DBC_Attribute_Artifact.Select();

        for (int i = 0; i < baseArtifactList.Count; i++)
        {
            int dataIdx = clientArtifactList.FindIndex(d => d.ArtifactAttribute.ID == baseArtifactList[i].ID);

            if (dataIdx == -1)
            {
                ClientArtifactData clientData = new ClientArtifactData();
                clientData.ArtifactAttribute = baseArtifactList[i];
                clientData.ArtifactData = null;
                clientArtifactList.Add(clientData);
            }
        }

        InitArtifactInvenPageList();
    }

    /// <summary>
    /// True when some owned artifact with Count above 0 has a table Grade other than 4.
    /// </summary>
    public bool GetCanUpgradeArtifact()
    {
        for (int i = 0; i < artifact.ArtifactDataList.Count; i++)
        {
            DBC_Attribute_Artifact data = DBC_Attribute_Artifact.GetById(artifact.ArtifactDataList[i].ID);

            if (data != null)
            {
                if (artifact.ArtifactDataList[i].Count > 0 && data.Grade != 4)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same test as GetCanUpgradeArtifact, limited to artifacts of the same Grade as the given row;
    /// null gives false.
    /// </summary>
    public bool GetCanUpgradeBaseArtifact(DBC_Attribute_Artifact baseArtifat)
    {
        if (baseArtifat == null)
        {
            return false;
        }

        for (int i = 0; i < artifact.ArtifactDataList.Count; i++)
        {
            if (artifact.ArtifactDataList[i].Count > 0)
            {
                DBC_Attribute_Artifact data = DBC_Attribute_Artifact.GetById(artifact.ArtifactDataList[i].ID);

                if (data != null)
                {
                    if (baseArtifat.Grade == data.Grade && data.Grade != 4)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the highest table Grade among owned weapons of the given WeaponSort, or 0 if none.
    /// </summary>
    private int GetWeaponUpgradeLevel(int WeaponSort)
    {
        int highestGrade = 0;

        for (int i = 0; i < weapon.WeaponDetailList.Count; i++)
        {
            int WeaponId = weapon.WeaponDetailList[i].ID;

            DBC_Attribute_Weapon data = DBC_Attribute_Weapon.GetById(WeaponId);

            if (data != null)
            {
                if (data.WeaponSort == WeaponSort)
                {
                    if (data.Grade > highestGrade)
                    {
                        highestGrade = data.Grade;
                    }
                }
            }
        }

        return highestGrade;
    }

    /// <summary>
    /// The old list object is emptied before a new one replaces it, so anyone still holding the
    /// previous getWeaponList sees an empty list. The new list holds the matching weapons sorted by
    /// RankType, then the pages are rebuilt.
    /// </summary>
    public void UpdateWeaponClass(int classChar)
    {
        m_WeaponBasedOnClassList.Clear();
        m_WeaponBasedOnClassList = _clientWeaponList.FindAll(d => d.ClientSideData.UsageClass == classChar);

        if (m_WeaponBasedOnClassList.Count > 1)
        {
            SortingWeapon(m_WeaponBasedOnClassList);
        }

        InitWeaponInvenPageList();
    }

    /// <summary>
    /// Ascending by RankType; equal ranks keep no guaranteed order.
    /// </summary>
    public void SortingWeapon(List<ClientWeaponData> com)
    {
        com.Sort(delegate(ClientWeaponData com1, ClientWeaponData com2) {
            return com1.ClientSideData.RankType.CompareTo(com2.ClientSideData.RankType);
        });
    }

    /// <summary>
    /// Rebuilds _clientWeaponList from the raw weapon details, dropping IDs without a table row,
    /// then filters it by the stored equip class.
    /// </summary>
    public void SetWeaponInfo()
    {
        _clientWeaponList.Clear();

        for (int i = 0; i < weapon.WeaponDetailList.Count; i++)
        {
            int WeaponId = weapon.WeaponDetailList[i].ID;

            DBC_Attribute_Weapon data = DBC_Attribute_Weapon.GetById(WeaponId);

            if (data != null)
            {
                ClientWeaponData clientData = new ClientWeaponData();
                clientData.ClientSideData = data;
                clientData.ServerSideData = weapon.WeaponDetailList[i];
                _clientWeaponList.Add(clientData);
            }
        }

        UpdateWeaponClass(m_EquipClass);
    }
    
    /// <summary>
    /// Removes only the first message with that Id. messageCount is resynced even when nothing was
    /// removed, but the mail pages are left as they are until InitMailPageList runs.
    /// </summary>
    public void DeleteMail(string id)
    {
        int DeleteMailIdx = messageList.FindIndex(d => d.Id == id);

        if (DeleteMailIdx != -1)
        {
            messageList.RemoveAt(DeleteMailIdx);
        }

        Global.CurrentPlayerInfo.messageCount = messageList.Count;
    }

    public void SetMailList()
    {
        InitMailPageList();
    }

    /// <summary>
    /// Cuts clientArtifactList into pages of 12 artifact IDs. For 25 entries, datacount 0, 12 and
    /// 24 start pages 0, 1 and 2, which hold 12, 12 and 1. An empty list gives no pages.
    /// </summary>
    public void InitArtifactInvenPageList()
    {
        artifactInvenPageList.Clear();

        int maxCount = 12;

        int pagecount = 0;
        int datacount = 0;

        ArtifactInvenPageInfo pageInfo = null;

        for (int i = 0; i < clientArtifactList.Count; i++)
        {
            int remainCout = datacount % maxCount;

            if (remainCout == 0)
            {
                pageInfo = new ArtifactInvenPageInfo();

                if (pageInfo != null)
                {
                    pageInfo.Index = pagecount;
                    artifactInvenPageList.Add(pageInfo);
                    pagecount++;
                }
            }

            if (pageInfo != null)
            {
                pageInfo.Items.Add(clientArtifactList[i].ArtifactAttribute.ID);
            }

            datacount++;
        }
    }

    /// <summary>
    /// Same 12-per-page split over the class weapon list, storing server UIDs; each weapon there
    /// needs ServerSideData.
    /// </summary>
    public void InitWeaponInvenPageList()
    {
        weaponInvenPageList.Clear();

        int maxCount = 12;

        int pageCount = 0;
        int dataCount = 0;

        WeaponInvenPageInfo pageInfo = null;

        for (int i = 0; i < m_WeaponBasedOnClassList.Count; i++)
        {
            int remainCout = dataCount % maxCount;

            if (remainCout == 0)
            {
                pageInfo = new WeaponInvenPageInfo();

                if (pageInfo != null)
                {
                    pageInfo.Page = pageCount;
                    weaponInvenPageList.Add(pageInfo);
                    pageCount++;
                }
            }

            if (pageInfo != null)
            {
                pageInfo.List.Add(m_WeaponBasedOnClassList[i].ServerSideData.UID);
            }

            dataCount++;
        }
    }

    /// <summary>
    /// Pages of 10 friend IDs taken from FriendList in the dictionary's enumeration order; 23
    /// friends give pages of 10, 10 and 3.
    /// </summary>
    public void InitHeartGiftFriendPageList()
    {
        _friendPageList.Clear();

        int maxCount = 10;

        int friendPageCount = 0;
        int friendDataCount = 0;

        FriendPageInfo pageInfo = null;

        foreach (var element in clientfriendInfo.FriendList)
        {
            int remainCout = friendDataCount % maxCount;

            if(remainCout == 0)
            {
                pageInfo = new FriendPageInfo();

                if (pageInfo != null)
                {
                    pageInfo.PageIndex = friendPageCount;
                    _friendPageList.Add(pageInfo);
                    friendPageCount++;
                }
            }

            if(pageInfo != null)
            {
                pageInfo.SendIDver.Add(element.Value.KakaoID);
            }
            
            friendDataCount++;
        }
    }

    /// <summary>
    /// Same 10-per-page split over FriendSendList.
    /// </summary>
    public void InitInviteFriendPageList ()
    {
        _InviteFriendPageList.Clear();

        int maxCount = 10;

        int friendPageCount = 0;
        int friendDataCount = 0;

        InviteFriendPageInfo pageInfo = null;

        foreach (var element in clientfriendInfo.FriendSendList)
        {
            int remainCout = friendDataCount % maxCount;

            if (remainCout == 0)
            {
                pageInfo = new InviteFriendPageInfo();

                if (pageInfo != null)
                {
                    pageInfo.PageIndex = friendPageCount;
                    _InviteFriendPageList.Add(pageInfo);
                    friendPageCount++;
                }
            }

            if (pageInfo != null)
            {
                pageInfo.SendIDver.Add(element.Value.KakaoID);
            }

            friendDataCount++;
        }
    }

    /// <summary>
    /// Pages of 10 message Ids in messageList order; a null messageList leaves no pages.
    /// </summary>
    public void InitMailPageList()
    {
        messageInvenPageInfo.Clear();

        int maxCount = 10;

        int pagecount = 0;
        int datacount = 0;

        MessagePageInfo pageInfo = null;

        if (messageList != null)
        {
            for (int i = 0; i < messageList.Count; i++)
            {
                int remainCout = datacount % maxCount;

                if (remainCout == 0)
                {
                    pageInfo = new MessagePageInfo();

                    if (pageInfo != null)
                    {
                        pageInfo.PageIndex = pagecount;
                        messageInvenPageInfo.Add(pageInfo);
                        pagecount++;
                    }
                }

                if (pageInfo != null)
                {
                    pageInfo.RevicedIDver.Add(messageList[i].Id);
                }

                datacount++;
            }
        }
    }

    /// <summary>
    /// Clears all four tabs and refills them from goldStoreItemIDList, keeping rows that are not
    /// surprise items and whose OS is AOS. Rows whose Tab is not one of the four cases are dropped.
    /// </summary>
    public void SetStoreList()
    {
        _clientGoldStoreList.Clear();
        _clientHeartStoreList.Clear();
        _clientRubyStoreList.Clear();
        _clientRubyGiftStoreList.Clear();

        for (int i = 0; i < Global.CurrentPlayerInfo.goldStoreItemIDList.Count; i++)
        {
            int storeItemData = Global.CurrentPlayerInfo.goldStoreItemIDList[i];

            DBC_Store_List storeItem = DBC_Store_List.GetById(storeItemData);

            if (storeItem != null)
            {
                if (storeItem.SurpriseFlag == false && (storeItem.OS == (int)Type_OS.AOS))
                {
                    ClientStoreItemData clientStore = new ClientStoreItemData();
                    clientStore.StoreData = storeItem;

                    switch ((Type_StoreTab)storeItem.Tab)
                    {
                        case Type_StoreTab.Crystal:
                            _clientRubyStoreList.Add(clientStore);
                            break;
                        case Type_StoreTab.Gold:
                            _clientGoldStoreList.Add(clientStore);
                            break;
                        case Type_StoreTab.Heart:
                            _clientHeartStoreList.Add(clientStore);
                            break;
                        case Type_StoreTab.PresentCrystal:
                            _clientRubyGiftStoreList.Add(clientStore);
                            break;
                    }
                }
            }
        }
        
        // Each list is renumbered from 0 so that DataIndex matches the position that Get*StoreData
        // looks up.
        for (int i = 0; i < _clientGoldStoreList.Count; i++)
        {
            _clientGoldStoreList[i].DataIndex = i;
        }

        for (int i = 0; i < _clientHeartStoreList.Count; i++)
        {
            _clientHeartStoreList[i].DataIndex = i;
        }

        for (int i = 0; i < _clientRubyStoreList.Count; i++)
        {
            _clientRubyStoreList[i].DataIndex = i;
        }

        for (int i = 0; i < _clientRubyGiftStoreList.Count; i++)
        {
            _clientRubyGiftStoreList[i].DataIndex = i;
        }
    }

    /// <summary>
    /// Stores the pet and refreshes the pet slots, then has the lobby update its pet view when a
    /// lobby with a character list UI is open.
    /// </summary>
    public void AcceptPet(PetData data, DBC_Item item)
    {
        AddPet(data.ID, data);

        UpdatePet();

        SceneLobby scene = Global.FindLobbyScene();

        if (scene != null)
        {
            if (scene.UICharacterList != null)
            {
                scene.ServerUpdatePet();
            }
        }
    }

    /// <summary>
    /// Adding one artifact triggers a full rebuild of the client artifact list and its pages.
    /// </summary>
    public void AcceptArtifact(ArtifactData data, DBC_Item item)
    {
        AddArtifactData(data);

        SetArtifactInfo();
    }

    public void AcceptIngameItem(int a, DBC_Item item){

    }

    /// <summary>
    /// count is stored as the new total, not added. The item's RefID chooses the counter, and types
    /// not listed are ignored.
    /// </summary>
    public void AcceptStoreItem(int count, DBC_Item item)
    {
        Type_StoreItem rewardType = (Type_StoreItem)item.RefID;

        switch(rewardType)
        {
            case Type_StoreItem.Friend_Help:
                Global.CurrentPlayerInfo.user.ItemCount_CallFriend = count;
                break;
            case Type_StoreItem.HP_UP:
                Global.CurrentPlayerInfo.user.ItemCount_HP = count;
                break;
            case Type_StoreItem.Chance_UP:
                Global.CurrentPlayerInfo.user.ItemCount_FenceUp = count;
                break;
            case Type_StoreItem.Special_UP:
                Global.CurrentPlayerInfo.user.ItemCount_Special = count;
                break;
            case Type_StoreItem.Magnet:
                Global.CurrentPlayerInfo.user.ItemCount_Magnetic = count;
                break;
            case Type_StoreItem.Flare:
                Global.CurrentPlayerInfo.user.ItemCount_Flare = count;
                break;
        }
    }

    /// <summary>
    /// The gold, crystal and heart handlers store the new total and then have GameManager save the
    /// goods inventory.
    /// </summary>
    public void AcceptGold(int count)
    {
        Global.CurrentPlayerInfo.user.Gold = count;
        GameManager.Instance.SaveGoodsInventory();
    }

    public void AcceptCrystal(int count)
    {
        Global.CurrentPlayerInfo.user.Crystal = count;
        GameManager.Instance.SaveGoodsInventory();
    }

    public void AcceptHeart(int count) 
    {
        Global.CurrentPlayerInfo.user.Heart = count;
        GameManager.Instance.SaveGoodsInventory();
    }

    public void AcceptCash(int a) { }

    public void AcceptOopsPoint(int count)
    {
        Global.CurrentPlayerInfo.user.OopsPoint = count;
    }

    //룬뽑기
    public void AcceptRune_Lottery(int count)
    {
        // Unlike the rune colors below, the lobby refresh here happens only when its rune UI
        // exists.
        Global.CurrentPlayerInfo.user.RuneTicket = count;
        SceneLobby scene = Global.FindLobbyScene();

        if (scene != null)
        {
            if (scene.UIRuneHold != null)
            {
                scene.ServerUpdateRune();
            }
        }
    }

    //일반유물소환
    public void AcceptNormal_Artifact_Summon(int count)
    {
        Global.CurrentPlayerInfo.user.NormalArtifactTicket = count;
    }

    //희귀유물소환
    public void AcceptRare_Artifact_Summon(int count)
    {
        Global.CurrentPlayerInfo.user.RareArtifactTicket = count;
    }

    //룬
    public void AcceptRune_Red(int count)
    {
        // The gain must be worked out before the total is overwritten: an old total of 3 and a new
        // one of 5 store 2 in recvRuneCount. The other colors do the same into their own *stone
        // fields.
        Global.CurrentPlayerInfo.recvRuneCount = count - Global.CurrentPlayerInfo.user.RedRune;

        Global.CurrentPlayerInfo.user.RedRune = count;

        SceneLobby scene = Global.FindLobbyScene();

        if (scene != null)
        {
            scene.ServerUpdateRune();
        }
    }

    //룬
    public void AcceptRune_Green(int count)
    {
        Global.CurrentPlayerInfo.greenstone = count - Global.CurrentPlayerInfo.user.GreenRune;

        Global.CurrentPlayerInfo.user.GreenRune = count;

        SceneLobby scene = Global.FindLobbyScene();

        if (scene != null)
        {
            scene.ServerUpdateRune();
        }
    }

    //룬
    public void AcceptRune_Blue(int count)
    {
        Global.CurrentPlayerInfo.bluestone = count - Global.CurrentPlayerInfo.user.BlueRune;

        Global.CurrentPlayerInfo.user.BlueRune = count;

        SceneLobby scene = Global.FindLobbyScene();

        if (scene != null)
        {
            scene.ServerUpdateRune();
        }
    }

    //룬
    public void AcceptRune_Grey(int count)
    {
        Global.CurrentPlayerInfo.greystone = count - Global.CurrentPlayerInfo.user.GreyRune;

        Global.CurrentPlayerInfo.user.GreyRune = count;

        SceneLobby scene = Global.FindLobbyScene();

        if (scene != null)
        {
            scene.ServerUpdateRune();
        }
    }

    //룬
    public void AcceptRune_Purple(int count)
    {
        Global.CurrentPlayerInfo.purplestone = count - Global.CurrentPlayerInfo.user.PurpleRune;

        Global.CurrentPlayerInfo.user.PurpleRune = count;

        SceneLobby scene = Global.FindLobbyScene();

        if (scene != null)
        {
            scene.ServerUpdateRune();
        }
    }

    //룬
    public void AcceptRune_Gold(int count)
    {
        Global.CurrentPlayerInfo.goldstone = count - Global.CurrentPlayerInfo.user.GoldRune;

        Global.CurrentPlayerInfo.user.GoldRune = count;

        SceneLobby scene = Global.FindLobbyScene();

        if (scene != null)
        {
            scene.ServerUpdateRune();
        }
    }

    public void AcceptTicket_4Area(int a) { }
    public void AcceptTicket_5Area(int a) { }
    public void AcceptScoreJewel(int a) { }
    public void AcceptDropBomb(int _cnt) { }
    public void AcceptSpecailBall(int a) { }
    public void AcceptWeaponBall(int _cnt) { }

    public void AcceptNormal_Weapon_Summon(int count)
    {
        Global.CurrentPlayerInfo.user.NormalWeaponTicket = count;
    }

    public void AcceptRare_Weapon_Summon(int count)
    {
        Global.CurrentPlayerInfo.user.RareWeaponTicket = count;
    }

    public void AcceptCallFriend(int count)
    {
        Global.CurrentPlayerInfo.user.ItemCount_CallFriend = count;
    }

    /// <summary>
    /// Returns the current total of whichever rune color the item type names, or 0 for items that
    /// are not runes.
    /// </summary>
    public int GetRedStone(DBC_Item item)
    {
        switch ((Type_Item)item.Item_Type)
        {
            case Type_Item.Rune_Red:
                return Global.CurrentPlayerInfo.user.RedRune;

            case Type_Item.Rune_Green:
                return Global.CurrentPlayerInfo.user.GreenRune;

            case Type_Item.Rune_Blue:
	            return Global.CurrentPlayerInfo.user.BlueRune;

            case Type_Item.Rune_Grey:
	            return Global.CurrentPlayerInfo.user.GreyRune;

            case Type_Item.Rune_Purple:
	            return Global.CurrentPlayerInfo.user.PurpleRune;

            case Type_Item.Rune_Gold:
                return Global.CurrentPlayerInfo.user.GoldRune;

            default:
                return 0;
        }
    }

    /// <summary>
    /// Sorts the notices by Type ascending, in place.
    /// </summary>
    public void SortingCharacterStore(List<NoticeInfo> com)
    {
        com.Sort(delegate(NoticeInfo com1, NoticeInfo com2) {
            return com1.Type.CompareTo(com2.Type);
        });
    }

    /// <summary>
    /// Deletes the per-act keys for suffixes 1 to 10, then the saved friend IDs.
    /// </summary>
    public void ClearSaveData()
    {
        for (int i = 1; i < 11; i++)
        {
            string key = String.Format("ActSelectPosiont_{0}", i);
            GameDataSerializeManager.ClearData(key);

            string StageKey = String.Format("SuccessStage_{0}", i);
            GameDataSerializeManager.ClearData(StageKey);
        }

        ClearFriendSaveData();
    }

    public void ClearFriendSaveData()
    {
        // Uses the stored count to find the per-index keys 0 to count-1; with no stored count the
        // default 0 deletes nothing.
        int FriendCount = GameDataSerializeManager.GetIntUserID("FriendkakaoIDCount", 0);

        for (int i = 0; i < FriendCount; i++)
        {
            string friendKakaoID = String.Format("saveFrendkakaoID_{0}", i);
            GameDataSerializeManager.DeleteKeyUserID(friendKakaoID);
        }
    }

    /// <summary>
    /// Finds the world whose SpawnTableType is the story type and keeps every stage of that world.
    /// With no such world the list keeps its previous contents.
    /// </summary>
    public void InitStoryStage()
    {
        int worldID = (int)Type_SpawnScript.NPC_Spawn_Story;

        DBC_Attribute_World worldData = DBC_Attribute_World.First(d => d.SpawnTableType == worldID);

        if (worldData != null)
        {
            _storyStageTableList = DBC_Attribute_Stage.Select(d => d.WorldID == worldData.ID);
        }
    }

    /// <summary>
    /// True only for a player with no cleared stage, the Vanhelsing tutorial flag unset, and the
    /// story map's level-1 stage selected.
    /// </summary>
    public bool GetisStroyStage()
    {
        int cheatStage = (int)(Type_SpawnScript.NPC_Spawn_Story);
        DBC_Attribute_Stage curLevelTable = DBC_Attribute_Stage.First(d => (d.StageTableName == cheatStage) && (d.Map_Level == 1));

        if (curLevelTable != null)
        {
            if (playerSTageList.Count == 0 && !GameDataSerializeManager.GetBool(Type_Tutorial.Tuto_Vanhelsing.ToString(), false) && Global.CurrentPlayerInfo.selectStageID == curLevelTable.ID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same test as CheckFriendImageDown.
    /// </summary>
    public bool isFriendImageDown()
    {
        if (kakaoFriendStateList == eImageDownloadState.End)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The same object as Global.CurrentPlayerInfo.
    /// </summary>
    public static PlayerInfo Instance { get { return Global.CurrentPlayerInfo; } }

    // Set to "0000" by the login screens and sent as the profile of the init request.
    public string Version;
    public string KakaoToken;
    /// <summary>
    /// Defaults to the REAL server division until set otherwise.
    /// </summary>
    public NetConfig.eSERVER_DIVISION CurrentServerDivision = NetConfig.eSERVER_DIVISION.REAL;

    public eImageDownloadState m_imageState;
    public string m_profileURL;
    public int m_nAvatarID;
    public int m_nAvatarSkinID;

    public int UserRank;
    public int UserWorld;
    public int LastSelectedWorldID;
    public int AttendanceIndex;

    // The training stage (the first story tutorial) has not been played to its end yet.
    public bool IsTutorial()
    {
        return !GameDataSerializeManager.GetBool(Type_Tutorial.Tuto_Vanhelsing.ToString(), false);
    }

    public bool bMissionCompleted;
    public bool boxStageShop;
    public bool boxUpgrade;
    public bool boxGarage;
    public bool bBuyCrystal;
    public bool BuyCrystalCheck;
    public bool IsEventBuy;
    public bool m_bIsEventStore;
    public bool isShowBeginerSetItems;
    public bool NetWorking;

    public int requestMainWeaponId;
    public DBC_Attribute_Char requestMainCharacter;

    public List<string> g_RecvMessageIndex;
    // The friends asked for help (their game IDs); the help list and the profile hide their help buttons.
    public List<string> SendHelpList = new List<string>();
    // The locked stage the player last tapped on the story map: the stage a friend is asked to help with.
    public int lockStageID;

    // Surprise packages picked from the store ID list, shown by the event store.
    public List<DBC_Store_List> StoreListSurprise = new List<DBC_Store_List>();
    // The beginner package, shown by the beginner set store.
    public List<DBC_Store_List> StoreListBeginner = new List<DBC_Store_List>();

    /// <summary>
    /// Builds a new list on every read, so edits to the result are not kept; a null ID list yields
    /// an empty list.
    /// </summary>
    public List<DBC_Store_List> listStoreTabInfo
    {
        get
        {
            List<DBC_Store_List> list = new List<DBC_Store_List>();
            if (goldStoreItemIDList != null)
            {
                for (int i = 0; i < goldStoreItemIDList.Count; i++)
                {
                    DBC_Store_List storeItem = DBC_Store_List.GetById(goldStoreItemIDList[i]);
                    // Only the rows that sit in a store tab (Type_StoreTab); the beginner package has none.
                    if (storeItem != null && storeItem.Tab != 0)
                        list.Add(storeItem);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// Returns a new list each time: adding or removing items leaves FriendList unchanged, but the
    /// friend objects inside are shared.
    /// </summary>
    public List<ClientFriendData> listFriend
    {
        get { return new List<ClientFriendData>(clientfriendInfo.FriendList.Values); }
    }

    /// <summary>A friend the server knows plays the game: its messenger ID and its game ID.</summary>
    public void AddFriend(string kakaoFriendID, string helloGhostID)
    {
        // Any existing entry with this ID is replaced by a fresh one, so its earlier fields, such
        // as the heart timing, are lost. NickName starts as the friend ID.
        ClientFriendData data = new ClientFriendData();
        data.KakaoID = kakaoFriendID;
        data.NickName = kakaoFriendID;
        data.KakaoHello = helloGhostID;
        data.isConnected = true;
        clientfriendInfo.FriendList[kakaoFriendID] = data;
    }

    /// <summary>What the server's friend data tells of a friend: its leader hero and level, its stage, whether a boast reaches it.</summary>
    public void SetFriendData(Protocol.ServerFriendData server)
    {
        // Requires a FriendList entry keyed by server.HelloGhostID; the result is used without a
        // null check.
        ClientFriendData data = GetClientFriendData(server.HelloGhostID);
        data.Character_ID = server.CharacterID;
        data.grade_level = data.best_grade_level = server.Level;
        data.nCurrentStageID = server.StageID;
        data.isKakaoEnable = server.KakaoEnable;
    }

    /// <summary>
    /// Ignored for IDs not in FriendList.
    /// </summary>
    public void SetFriendStageRank(string kakaoFriendID, int score)
    {
        ClientFriendData data = GetClientFriendData(kakaoFriendID);

        if (data != null)
        {
            data.StageRank = score;
        }
    }

    public void SetBoxItemReward(List<RewardItem> items)
    {
        Global.RewardItems = items;
    }

    /// <summary>
    /// Matches on the weapon table ID, so any owned copy counts.
    /// </summary>
    public bool HasSameWeapon(int weaponID)
    {
        return _clientWeaponList.Exists(d => d.ClientSideData.ID == weaponID);
    }

    /// <summary>
    /// Applies GetIsWeaponUpgradeData to the equipped weapon; false when no weapon is equipped.
    /// </summary>
    public bool IsUpgradeWeapon()
    {
        ClientWeaponData data = GetCurrentClientWeaponData();

        if (data != null)
        {
            return GetIsWeaponUpgradeData(data.ClientSideData.ID);
        }

        return false;
    }

    /// <summary>
    /// Returns the table row with the highest Level among owned pets, keeping the first one on
    /// ties, or null when no owned pet has a row.
    /// </summary>
    public DBC_Attribute_Pet GetMyPetMaxLevel()
    {
        DBC_Attribute_Pet maxPet = null;

        foreach (var element in pet.PetDataList)
        {
            DBC_Attribute_Pet data = DBC_Attribute_Pet.GetById(element.Key);

            if (data != null && (maxPet == null || maxPet.Level < data.Level))
            {
                maxPet = data;
            }
        }

        return maxPet;
    }

    /// <summary>
    /// Copies the equipped IDs into the selection indexes used by the character and pet screens.
    /// </summary>
    public void SetSelectCharacterDataforEquipIndex()
    {
        equipCharSelectIndex = character.EquipCharacterID;
    }

    public void SetSelectPetDataforEquipIndex()
    {
        equipPetIndex = pet.EquipPetID;
    }

    // The requested hero is sent to the server; in a relay (the raid's hero swap) it takes the fallen hero's place at
    // once, made in relay mode (no intro), and the wave's kill count restarts for the new hero.
    public void HandleRequestChangeCharacter(bool relay)
    {
        if (requestMainCharacter != null)
        {
            GameNetSendWrapperManager.Instance.SendSelectCharacter(requestMainCharacter.ID);
        }
        if (relay && requestMainCharacter != null)
        {
            Global.CurrentPlayerAttribute.Char = requestMainCharacter;
            Global.CurrentPlayerAttribute.InstanceCharacter(true);
            GameStageManager.Instance.Get_WaveManager.InitDefaultKillCount();
        }
    }

    /// <summary>
    /// Shows the not-enough-crystal message, which offers the crystal store.
    /// </summary>
    public void PopUpPurchaseGem()
    {
        Global.ShowNotEnoughCurrencyMessage(DBC_Item.First(d => d.Item_Type == (int)Type_Item.Crystal));
    }
}
