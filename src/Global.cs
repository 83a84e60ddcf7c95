/*
 * Keeps process-wide static state for the game, such as flags, counters, server-sent values,
 * option settings and reward lists, and reaches the player info, attributes, score UI and game
 * result through their Singleton instances on each access. Helpers search the Unity hierarchy,
 * load prefabs and scenes, set NGUI widgets and compare currency balances with prices, showing a
 * store prompt when the balance is short. Many later methods are wrappers that forward to these
 * helpers under other names. The design tables load at most once, guarded by IsDesignTableLoaded,
 * and ClearLoginAndReturn wipes saved login and player data before returning to the login frame.
 */
using UnityEngine;
using System.Collections.Generic;

using System;

public class Global
{
    public static bool DefaultFlag = true;
    public static bool Flag1 = false;
    /// <summary>
    /// Set by LoadDesignTable after its first run, so every later call returns at once.
    /// </summary>
    public static bool IsDesignTableLoaded = false;
    /// <summary>
    /// A one-shot switch read by ClearLoginAndReturn: when true, the platform sign-out is skipped
    /// and the flag is put back to false.
    /// </summary>
    public static bool SkipPlatformLogout = false;

    public static string Text1;
    public static string Code = "113zcj3ya2a";
    public static bool Flag2 = false;
    public static bool Flag3 = false;
    public static int Value1 = 0;
    public static int Value2 = 0;


    public static bool Flag4 = false;
    /// <summary>
    /// Compared with DateTime.Now as it stands, and DateTime comparison ignores Kind, so this must
    /// hold local time for IsBeforeExpireTime to mean what it says.
    /// </summary>
    public static DateTime ExpireTime;

    /// <summary>
    /// True only while ExpireTime lies strictly after the current local time; an ExpireTime never
    /// assigned keeps DateTime's default minimum value, so it reads false.
    /// </summary>
    public static bool IsBeforeExpireTime
    {
        get
        {            
            if (ExpireTime > System.DateTime.Now)
            {
                return true;
            }
            return false;
        }
    }

    private static bool option1 = false;
    public static bool Option1
    {
        get { return option1; }
        set { option1 = value; }
    }
    private static bool option2 = false;
    public static bool Option2
    {
        get { return option2; }
        set { option2 = value; }
    }

    private static bool option3 = false;
    public static bool Option3
    {
        get { return option3; }
        set { option3 = value; }
    }
    
    private static bool option4 = false;
    public static bool Option4
    {
        get { return option4; }
        set { option4 = value; }
    }
    private static bool option5 = false;
    public static bool Option5
    {
        get { return option5; }
        set { option5 = value; }
    }
    

    private static int count1 = 0;
    public static int Count1
    {
        get { return count1; }
        set { count1 = value; }
    }

    private static int count2 = 0;
    public static int Count2
    {
        get { return count2; }
        set { count2 = value; }
    }
    
    private static bool option6 = false;
    public static bool Option6
    {
        get { return option6; }
        set { option6 = value; }
    }
    
    private static bool option7 = false;
    public static bool Option7
    {
        get { return option7; }
        set { option7 = value; }
    }
    
    private static bool option8 = false;
    public static bool Option8
    {
        get { return option8; }
        set { option8 = value; }
    }
    
    private static bool option9 = false;
    public static bool Option9
    {
        get { return option9; }
        set { option9 = value; }
    }
    
    private static Type_DailyEvent dailyEventType;
    public static Type_DailyEvent DailyEventType
    {
        get { return dailyEventType; }
        set { dailyEventType = value; }
    }
    
    private static bool option10 = false;
    public static bool Option10
    {
        get { return option10; }
        set { option10 = value; }
    }
    
    /// <summary>
    /// Pairs of event type and an int, null until something assigns a list; ClearDailyEvents allows
    /// for the null case.
    /// </summary>
    private static List<KeyValuePair<Type_DailyEvent, int>> dailyEvents;
    public static List<KeyValuePair<Type_DailyEvent, int>> DailyEvents
    {
        get { return dailyEvents; }
        set { dailyEvents = value; }
    }

    /// <summary>
    /// Empties the list in place rather than dropping it, so any other holder of the same list sees
    /// it empty too; a null list is left null.
    /// </summary>
    public static void ClearDailyEvents()
    {
        if (DailyEvents != null)
        {
            DailyEvents.Clear();
        }
    }

    private static bool option11 = false;
    public static bool Option11
    {
        get { return option11; }
        set { option11 = value; }
    }

    private static string text2;
    public static string Text2
    {
        get { return text2; }
        set { text2 = value; }
    }

    private static string text3;
    public static string Text3
    {
        get { return text3; }
        set { text3 = value; }
    }

    private static string text4;
    public static string Text4
    {
        get { return text4; }
        set { text4 = value; }
    }

    private static string text5;
    public static string Text5
    {
        get { return text5; }
        set { text5 = value; }
    }

    private static RewardInfo currentRewardInfo;
    public static RewardInfo CurrentRewardInfo
    {
        get { return currentRewardInfo; }
        set { currentRewardInfo = value; }
    }

    private static List<Protocol.RewardItem> rewardItems;
    public static List<Protocol.RewardItem> RewardItems
    {
        get { return rewardItems; }
        set { rewardItems = value; }
    }

    private static List<Protocol.RewardData> rewardDataList;
    public static List<Protocol.RewardData> RewardDataList
    {
        get { return rewardDataList; }
        set { rewardDataList = value; }
    }

    /// <summary>
    /// Built on first use inside ClearLoginAndReturn and reused afterwards; it turns the saved
    /// login type string into the switch index that picks which platform to sign out of.
    /// </summary>
    private static Dictionary<string, int> loginTypeMap = null;
    /// <summary>
    /// Sends the network check first, then creates a RewardInfo bound to panel only when none
    /// exists yet. If one already exists it is kept with its old UI and the new panel is ignored.
    /// Either way PopupManager is told the event ended, so the pop-up sequence moves on in both
    /// cases.
    /// </summary>
    public static void CreateRewardInfo( GameObject panel )
    {
        GameNetSendWrapperManager.Instance.SendCheck();

        if ( CurrentRewardInfo != null )
        {
            PopupManager.Instance.PopupEventEnd();
            return;
        }

        CurrentRewardInfo = new RewardInfo();
        CurrentRewardInfo.UI = panel;
        PopupManager.Instance.PopupEventEnd();
    }

    // Values the server sends with the version reply (RES_Ver) and the init, tick and finish
    // replies (RES_Init/RES_Tick/RES_Finish); the screens read them from here.
    public static string NetWorkClientVersion;
    public static string NetWorkDataVersion;
    public static string NetWorkServerVersion;
    public static string NetWorkPatchUrl;
    public static int NetWorkHeartSendDelay;
    public static int NetWorkInviteDelay;
    public static bool NetWorkCouponEnable;
    public static bool NetworkIsPaidUser;
    public static bool NetWorkGiftEnable;
    public static bool NetWorkHeartEnable;
    public static bool NetWorkInviteEnable;
    public static Type_DailyEvent NetWorkDailyEvent2;
    public static Type_DailyEvent NetWorkDailyEvent3;
    public static Type_DailyEvent NetWorkDailyEvent4;
    public static bool NetWorkIsDoneDailyEvent;
    public static bool NetWorkIsDoneDailyEvent2;
    public static bool NetWorkIsDoneDailyEvent3;
    public static bool NetWorkIsDoneDailyEvent4;
    public static bool NetWorkEventCharChange;
    public static bool NetWorkIsDoneEventCharChange;
    public static bool NetWorkIsEventCharChangeFirstReward;
    public static bool NetWorkIsEventCharChangeSecondReward;
    public static bool NetWorkIsEventCharChangeRewardFinish;
    public static DateTime ThanksGivingEventDate;
    public static int ThanksGivingTotalCount;
    public static bool ThanksGivingIsMaxGrade;
    public static bool SummerEventIsDoneEvent;
    public static int SummerEventPlayTimeSec;
    public static int SummerEventPlayTimeRewardStep;
    public static int NextHeartSec;
    // Called with null once the init reply is stored, when a screen has set it.
    public static Action<object> NetworkNewUserGift;

    // Option settings, read from the saved preferences by the setup screen and the sound manager.
    public static bool IsPlayBGM = true;
    public static bool IsPlayEffectSound = true;
    public static bool bPushAllow = true;
    public static bool bVibration = true;
    public static bool bScreenFullFlag = false;

    public static bool IsTutorial = false;
    public static bool bTemporaryUser = false;
    // Set when the account nickname changed, so SetUserInfo takes the server name.
    public static bool isNameChanged = false;
    public static bool GameClear = false;
    public static bool GameKakaoMode = false;
    public static bool TestMode = false;
    public static bool m_bPlayingHuntingDungeon = false;
    public static bool EventResultStageItem = false;
    public static bool IsShowGameBoast = false;
    public static bool Daily_Event_Event = false;
    public static bool LotteryGoldRune = false;
    public static int MethodCallCount = 0;
    /// <summary>
    /// Seconds in one minute, for turning second counts such as NextHeartSec into minutes.
    /// </summary>
    public const int ONEMINUTE = 60;

    // The callers show no value these steps produce; they are kept as the calls the scenes make.
    public static void GenerateRandomSequence()
    {
    }

    public static void BossGameMisssionCountReset()
    {
    }

    public static void SetLoading()
    {
    }

    /// <summary>
    /// These properties cache nothing: each read goes through Singleton&lt;T&gt;.Instance, so they
    /// always return whatever instance the singleton holds at that moment.
    /// </summary>
    public static UIScore CurrentScoreUI
    {
        get { return Singleton<UIScore>.Instance; }
    }    

    public static GameResult CurrentGameResult
    {
        get { return Singleton<GameResult>.Instance; }
    }

    /// <summary>
    /// Reads playerActor from the attribute singleton on every call rather than keeping its own
    /// reference.
    /// </summary>
    public static PlayerActor GetPlayerActor()
    {
        return CurrentPlayerAttribute.playerActor;
    }
    
    public static PlayerInfo CurrentPlayerInfo
    {
        get { return Singleton<PlayerInfo>.Instance; }
    }

    public static PlayerAttributeInfo CurrentPlayerAttribute
    {
        get { return Singleton<PlayerAttributeInfo>.Instance; }
    }
    
    /// <summary>
    /// Only the direct children of the named root are checked, not deeper descendants, and the root
    /// itself never matches. GameObject.Find returns only active objects, so an inactive root gives
    /// null. The first child in transform order with the exact name wins.
    /// </summary>
    public static GameObject FindChildObject(string pRoot, string pName)
    {
        GameObject rootObject = GameObject.Find(pRoot);
        if (rootObject == null)
        {
            return null;
        }

        Transform root = rootObject.GetComponent<Transform>();

        foreach (Transform child in root)
        {
            if (child.gameObject.name == pName)
            {
                return child.gameObject as GameObject;
            }
        }

        return null;
    }

    /// <summary>
    /// A depth-first, pre-order search in which the root itself can match, and each child's whole
    /// subtree is searched before the next child. For example, if root A has child B with child C
    /// named "X", then child D named "X", the result is C. root must be non-null, since its name is
    /// read first.
    /// </summary>
    public static GameObject FindChildObject(GameObject root, string pName)
    {
        if (root.name == pName)
        {
            return root;
        }

        for (int i = 0; i < root.transform.childCount; i++)
        {
            GameObject resultObject = FindChildObject(root.transform.GetChild(i).gameObject, pName);

            if (resultObject != null)
            {
                return resultObject;
            }
        }

        return null;
    }

    /// <summary>
    /// The same depth-first search as the GameObject overload of FindChildObject, except that a
    /// null root returns null instead of being dereferenced.
    /// </summary>
    public static GameObject GetChildObject(GameObject root, string childName)
    {
        if (root == null)
            return null;

        if (root.name == childName)
            return root;

        for (int i = 0; i < root.transform.childCount; i++)
        {
            Transform childTransform = root.transform.GetChild(i);
            GameObject child = GetChildObject(childTransform.gameObject, childName);
            if (null != child)
                return child;
        }

        return null;
    }

    /// <summary>
    /// Resolves the root by name with GameObject.Find, which finds active objects only, then
    /// searches it depth-first. Unlike the string overload of FindChildObject, this search covers
    /// all descendants and can also return the root itself.
    /// </summary>
    public static GameObject GetChildObject(string root, string childName)
    {
        GameObject rootGameObject = GameObject.Find(root);
        if (rootGameObject == null)
            return null;

        if (rootGameObject.name == childName)
            return rootGameObject;

        for (int i = 0; i < rootGameObject.transform.childCount; i++)
        {
            Transform childTransform = rootGameObject.transform.GetChild(i);
            GameObject child = GetChildObject(childTransform.gameObject, childName);
            if (null != child)
                return child;
        }

        return null;
    }

    /// <summary>
    /// Casts a ray straight down from height 10 at the given x and z, with unlimited length,
    /// against the Ground layer only. It returns the hit height, or 0 when nothing is hit. Ground
    /// above y = 10 is missed because the ray starts there. For example, pos (3, 0, 5) over a floor
    /// at y = 1.5 casts from (3, 10, 5) and returns 1.5.
    /// </summary>
    public static float GetGroundHeight(Vector3 pos)
    {
        Vector3 pos2 = pos;
        pos2.y = 10.0f;
        Ray rayOrg = new Ray(pos2, new Vector3(0, -1, 0));

        RaycastHit hitOrg;
        LayerMask layer = 0;
        // Sets only the Ground layer's bit in the mask; for example, Ground at layer 8 gives the
        // mask value 256.
        layer |= 1 << LayerMask.NameToLayer("Ground");
        if (Physics.Raycast(rayOrg, out hitOrg, float.MaxValue, layer))
        {
            return hitOrg.point.y;
        }

        return 0.0f;
    }
    
    /// <summary>
    /// Scans every active loaded GameObject and keeps those whose layer number equals layer
    /// exactly. The argument is a layer index, not a bit mask. When nothing matches, the result is
    /// null rather than an empty array, so callers must test for null.
    /// </summary>
    public static GameObject[] FindObjectsWithLayer(int layer)
    {
        GameObject[] objList = UnityEngine.Object.FindObjectsOfType(typeof(GameObject)) as GameObject[];
        List<GameObject> returnObjList = new List<GameObject>();

        for (int i = 0; i < objList.Length; ++i)
        {
            if (objList[i].layer == layer)
            {
                returnObjList.Add(objList[i]);
            }
        }

        if (returnObjList.Count == 0)
        {
            return null;
        }

        return returnObjList.ToArray();
    }

    /// <summary>
    /// Appends to return_list without clearing it, so earlier contents stay. The root itself is
    /// included when its name matches, and every match in the subtree is collected in depth-first
    /// pre-order, not just the first. The list must already exist.
    /// </summary>
    public static void CollectChildren(GameObject root, string childname, ref List<GameObject> return_list)
    {
        if (root == null)
            return;

        if (root.name == childname)
        {
            return_list.Add( root );
        }

        for (int i = 0; i < root.transform.childCount; i++)
        {
            Transform childTransform = root.transform.GetChild(i);
            CollectChildren(childTransform.gameObject, childname, ref return_list);
        }
    }

    /// <summary>
    /// Matches with string.Contains, which is case-sensitive. An empty contain matches every object
    /// in the subtree, since every name contains the empty string.
    /// </summary>
    public static void CollectContainingChildren(GameObject root, string contain, ref List<GameObject> return_list)
    {
        if (root == null)
            return;

        if (root.name.Contains(contain))
        {
            return_list.Add(root);
        }

        for (int i = 0; i < root.transform.childCount; i++)
        {
            Transform childTransform = root.transform.GetChild(i);
            CollectContainingChildren(childTransform.gameObject, contain, ref return_list);
        }
    }
    
    /// <summary>
    /// GetComponentsInChildren with true includes inactive objects and the root itself. The first
    /// component, in the order Unity returns them, whose GameObject name equals childName exactly
    /// is returned; null when none does.
    /// </summary>
    public static T GetComponet<T>(GameObject root, string childName) where T : Component
    {
        T[] components = root.GetComponentsInChildren<T>(true);
        foreach( T component in components)
        {
            if (component.gameObject.name.Equals( childName ))
            {
                return component;
            }
        }
        return null;
    }

    /// <summary>
    /// Casts the number to eScene, looks up the scene name in SceneData.SceneInfo and loads it with
    /// Application.LoadLevel, which replaces the current scene.
    /// </summary>
    public static void LoadSceneLevel(int arg)
    {
        Application.LoadLevel(SceneData.SceneInfo[(eScene)arg]);
    }

    public static void LoadSceneLevel(string levelname)
    {
        Application.LoadLevel(levelname);
    }

    /// <summary>
    /// 벌류 설정 <br />
    /// 예) UISetLabelText( label, item.name );
    /// </summary>    
    public static void SetLabelText(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }

    /// <summary>
    /// 스프라이트 셋팅 <br />
    /// 예) UISetSprite( sprite, "이름" );
    /// </summary>
    public static void SetSpriteName(UISprite sprite, string name)
    {
        if (sprite != null)
        {
            sprite.spriteName = name;
        }
    }

    /// <summary>
    /// Sets the value first, then numberOfSteps. The default of 0 steps leaves an NGUI slider
    /// continuous, while 5 would divide it into the values 0, 0.25, 0.5, 0.75 and 1.
    /// </summary>
    public static void SetSliderProgress(UISlider slider, float value, int steps = 0)
    {
        if (slider != null)
        {
            slider.value = value;
            slider.numberOfSteps = steps;
        }
    }

    /// <summary>
    /// The "#,0" format groups thousands with the current culture's separator and always writes at
    /// least one digit. Under a comma-grouping culture, 1234567 gives "1,234,567", 0 gives "0" and
    /// -1500 gives "-1,500".
    /// </summary>
    public static string FormatWithComma(int v)
    {
        return string.Format("{0:#,0}", v);
    }
    public static SceneLogin FindLoginScene()
    {
        // Each scene lookup finds its root object by a fixed name and returns that object's scene
        // component, giving null when the object is not in the loaded scene.
        GameObject loginSceneObject = GameObject.Find("SceneLogin");
        if (loginSceneObject != null)
        {
            SceneLogin script = loginSceneObject.GetComponent<SceneLogin>();
            return script;
        }
        return null;
    }
    
    public static SceneGame FindGameScene()
    {
        GameObject gameSceneObject = GameObject.Find("SceneGame");
        if (null != gameSceneObject)
        {
            SceneGame scrit = gameSceneObject.GetComponent<SceneGame>();
            return scrit;
        }
        return null;
    }

    /// <summary>The friend whose place in the stage ranking the new score takes, or null.</summary>
    public static ClientFriendData FindMissionClaerBelongRank(string kakaoID)
    {
        // The lookup is by exact key in the friend list dictionary and compares no scores, so the
        // result depends only on whether kakaoID is a key there.
        ClientFriendData friend;
        return CurrentPlayerInfo.clientfriendInfo.FriendList.TryGetValue(kakaoID, out friend) ? friend : null;
    }

    // The stage resets the touch input and refreshes the special-skill item through these at its start; this code
    // keeps no state for either, so the calls change nothing.
    public static readonly StageInputHooks gActionInput = new StageInputHooks();
    public static readonly StageInputHooks gInventoryItemManager = new StageInputHooks();

    public class StageInputHooks
    {
        public void Init() { }
        public void UpdateSpecialSkill(bool enable) { }
    }

    public static SceneLobby FindLobbyScene()
    {
        GameObject lobbySceneObject = GameObject.Find("SceneLobby");
        if (lobbySceneObject != null)
        {
            SceneLobby script = lobbySceneObject.GetComponent<SceneLobby>();
            return script;
        }
        return null;
    }

    public static SceneLobbyCommon FindLobbyCommonScene()
    {
        GameObject lobbySceneObject = GameObject.Find("SceneLobbyCommon");
        if (lobbySceneObject != null)
        {
            SceneLobbyCommon script = lobbySceneObject.GetComponent<SceneLobbyCommon>();
            return script;
        }
        return null;
    }

    public static ScenePromote FindPromoteScene()
    {
        GameObject lobbySceneObject = GameObject.Find("ScenePromote");
        if (lobbySceneObject != null)
        {
            ScenePromote script = lobbySceneObject.GetComponent<ScenePromote>();
            return script;
        }
        return null;
    }

    /// <summary>
    /// NGUITools.SetActive is called only when NGUITools.GetActive reports a different state, so an
    /// object already in the wanted state is left untouched; a null obj is ignored.
    /// </summary>
    public static void SetActiveState(GameObject obj, bool state)
    {
        if (obj == null)
        {
            return;
        }

        if (state)
        {
            if (!NGUITools.GetActive(obj))
            {
                NGUITools.SetActive(obj, true);
            }
        }
        else
        {
            if (NGUITools.GetActive(obj))
            {
                NGUITools.SetActive(obj, false);
            }
        }
    }

    /// <summary>
    /// Uses the local date. Monday to Friday map to 6 through 10, and Saturday and Sunday both map
    /// to 11, so Wednesday gives 8. All seven days have a case, so the starting 0 is never
    /// returned.
    /// </summary>
    public static int GetDayOfWeekValue()
    {
        int day = 0;
        DateTime now = System.DateTime.Now;
        DayOfWeek dayOfWeek = now.DayOfWeek;
        switch (dayOfWeek)
        {
            case DayOfWeek.Monday:
                day = 6;
                break;
            case DayOfWeek.Tuesday:
                day = 7;
                break;
            case DayOfWeek.Wednesday:
                day = 8;
                break;
            case DayOfWeek.Thursday:
                day = 9;
                break;
            case DayOfWeek.Friday:
                day = 10;
                break;
            case DayOfWeek.Saturday:
                day = 11;
                break;
            case DayOfWeek.Sunday:
                day = 11;
                break;
        }
        return day;
    }

    /// <summary>
    /// Reads the saved "FULL_SCREEN" bool, false when never saved, and applies it. Nothing happens
    /// when the ResolutionMng object or its ResolutionManager component is absent.
    /// </summary>
    public static void ApplySavedResolution()
    {
        GameObject obj = GameObject.Find("ResolutionMng");
        if (null != obj)
        {
            ResolutionManager resMng = obj.GetComponent<ResolutionManager>();
            if (null != resMng)
            {
                bool isFullScreen = GameDataSerializeManager.GetBool("FULL_SCREEN", false);
                resMng.SetFullScreen(isFullScreen);
            }
        }
    }

    /// <summary>
    /// Looks up the row by the enum's integer value and returns its English text, or an empty
    /// string when the table has no such row.
    /// </summary>
    public static string GetUIText(Type_UIText type)
    {
        DBC_Type_UIText data = DBC_Type_UIText.GetById( (int)type );
        if ( data != null )
        {
            return data.Text_Eng;
        }
        return string.Empty;
    }

    /// <summary>
    /// IsNonStageWorld and IsStageWorld are not opposites. An id missing from the table makes both
    /// false, and a Colloseum world is excluded here but absent from IsStageWorld's list, so it is
    /// neither. A Stage world gives IsStageWorld true and this false; any spawn type outside both
    /// lists makes only this true.
    /// </summary>
    public static bool IsNonStageWorld( int actIndex )
    {
        DBC_Attribute_World data = DBC_Attribute_World.GetById( actIndex );
        if ( data == null )
        {
            return false;
        }

        if ( data.SpawnTableType == (int)Type_SpawnTable.Stage || data.SpawnTableType == (int)Type_SpawnTable.BossStage ||
             data.SpawnTableType == (int)Type_SpawnTable.Exploration || data.SpawnTableType == (int)Type_SpawnTable.Event ||
             data.SpawnTableType == (int)Type_SpawnTable.Item || data.SpawnTableType == (int)Type_SpawnTable.Artifact ||
             data.SpawnTableType == (int)Type_SpawnTable.Colloseum )
        {
            return false;
        }

        return true;
    }

    public static bool IsStageWorld(int actIndex)
    {
        DBC_Attribute_World data = DBC_Attribute_World.GetById(actIndex);
        if (data == null)
        {
            return false;
        }

        if (data.SpawnTableType == (int)Type_SpawnTable.Stage || data.SpawnTableType == (int)Type_SpawnTable.BossStage ||
            data.SpawnTableType == (int)Type_SpawnTable.Exploration || data.SpawnTableType == (int)Type_SpawnTable.Event ||
            data.SpawnTableType == (int)Type_SpawnTable.Item || data.SpawnTableType == (int)Type_SpawnTable.Artifact )
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Compares the balance matching the item type with price, passing on equality: 100 gold
    /// against a price of 100 gives true. A null item, or an item type with no case here, gives
    /// false.
    /// </summary>
    public static bool HasEnoughCurrency(DBC_Item item, int price)
    {
        if (item == null)
        {
            return false;
        }

        switch ((Type_Item)item.Item_Type)
        {
            case Type_Item.Gold:
                {
                    if (CurrentPlayerInfo.user.Gold >= price)
                    {
                        return true;
                    }
                }
                break;
            case Type_Item.Crystal:
                {
                    if (CurrentPlayerInfo.user.Crystal >= price)
                    {
                        return true;
                    }
                }
                break;
            case Type_Item.Heart:
                {
                    if (CurrentPlayerInfo.user.Heart >= price)
                    {
                        return true;
                    }
                }
                break;
            case Type_Item.Normal_Artifact_Summon:
                {
                    if (CurrentPlayerInfo.user.NormalArtifactTicket >= price)
                    {
                        return true;
                    }
                }
                break;
            case Type_Item.Rare_Artifact_Summon:
                {
                    if (CurrentPlayerInfo.user.RareArtifactTicket >= price)
                    {
                        return true;
                    }
                }
                break;
            case Type_Item.Normal_Weapon_Summon:
                {
                    if (CurrentPlayerInfo.user.NormalWeaponTicket >= price)
                    {
                        return true;
                    }
                }
                break;
            case Type_Item.Rare_Weapon_Summon:
                {
                    if (CurrentPlayerInfo.user.RareWeaponTicket >= price)
                    {
                        return true;
                    }
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// For Gold, Crystal and Heart, it shows an OK/NO box whose answer goes to the matching Handle
    /// method, which opens that shop. The four ticket types get a plain OK box with no callback.
    /// Types without a case show nothing, and the method returns false on every path.
    /// </summary>
    public static bool ShowNotEnoughCurrencyMessage(DBC_Item item)
    {
        if (item == null)
        {
            return false;
        }

        switch ((Type_Item)item.Item_Type)
        {
            case Type_Item.Gold:
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(GetUITableString(Type_UIText.UI_TEXT_18), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, (bool result) => { HandleGoldStoreResult(result); });
                }
                break;
            case Type_Item.Crystal:
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(GetUITableString(Type_UIText.UI_TEXT_47), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, (bool result) => { HandleCrystalStoreResult(result); });
                }
                break;
            case Type_Item.Heart:
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(GetUITableString(Type_UIText.UI_TEXT_228), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, (bool result) => { HandleHeartStoreResult(result); });
                }
                break;
            case Type_Item.Normal_Artifact_Summon:
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(GetUITableString(Type_UIText.UI_TEXT_272), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                }
                break;
            case Type_Item.Rare_Artifact_Summon:
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(GetUITableString(Type_UIText.UI_TEXT_271), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                }
                break;
            case Type_Item.Normal_Weapon_Summon:
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(GetUITableString(Type_UIText.UI_TEXT_274), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                }
                break;
            case Type_Item.Rare_Weapon_Summon:
                {
                    UCommonMessageBoxTypeA.Instance.SendMsg(GetUITableString(Type_UIText.UI_TEXT_272), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Acts only on a true result and only while the lobby scene is loaded; otherwise the answer is
    /// dropped.
    /// </summary>
    static private void HandleGoldStoreResult(bool result)
    {
        if (result == true)
        {
            SceneLobby sceneScript = Global.FindLobbyScene();
            if (sceneScript != null)
            {
                sceneScript.OnGoldShopOpen();
            }
        }
    }

    static private void HandleHeartStoreResult(bool result)
    {
        if (result == true)
        {
            SceneLobby sceneScript = Global.FindLobbyScene();
            if (sceneScript != null)
            {
                sceneScript.OnHeartShopOpen();
            }
        }
    }

    static private void HandleCrystalStoreResult(bool result)
    {
        if (result == true)
        {
            SceneLobby sceneScript = Global.FindLobbyScene();
            if (sceneScript != null)
            {
                sceneScript.OnRubyShopOpen();
            }
        }
    }

    /// <summary>
    /// Resources.Load takes a path relative to a Resources folder, without extension. It returns
    /// null when nothing is found or the asset is not a GameObject. The prefab is not instantiated.
    /// </summary>
    public static GameObject LoadPrefab(string name)
    {
        GameObject Resource = Resources.Load(name, typeof(GameObject)) as GameObject;
        return Resource;
    }

    /// <summary>
    /// Each call makes a new instance of the loaded prefab in the current scene; null when the
    /// prefab cannot be loaded.
    /// </summary>
    public static GameObject InstantiatePrefab(string name)
    {
        GameObject Resource = Resources.Load(name, typeof(GameObject)) as GameObject;
        if (null != Resource)
        {
            GameObject ResObject = UnityEngine.Object.Instantiate(Resource) as GameObject;
            return ResObject;
        }
        return null;
    }
    

    /// <summary>
    /// Runs at most once per process. The flag is set even when the DesignData prefab is missing,
    /// so in that case later calls do not try again. The table file's name, bytes and password all
    /// come from the DesignData component on the prefab.
    /// </summary>
    public static void LoadDesignTable()
    {
        if (IsDesignTableLoaded == true) { return; }

        string valFileName = "DesignData";
        GameObject designDataObject = Global.LoadPrefab(valFileName);
        if (null != designDataObject)
        {
            DesignData designData = designDataObject.GetComponent<DesignData>();
            DesignTable.Loader.DesignTableLoader.Init(designData.DatabaseFile.name, designData.DatabaseFile.bytes, designData.Password);
        }

        IsDesignTableLoaded = true;
    }

    /// <summary>
    /// Entering a stage: the design tables are loaded and the run's score, gold and items start from zero.
    /// </summary>
    public static void ReqStageInit()
    {
        // LoadDesignTable must come first so the tables exist before the game result is reset; its
        // guard makes repeat stage entries cheap.
        LoadDesignTable();
        CurrentGameResult.Init();
    }
    
    /// <summary>
    /// Saved terms and auth keys and the player data are cleared before any sign-out or frame
    /// change, so the login frame starts from nothing. With SkipPlatformLogout set, no platform is
    /// signed out and the flag is reset. Otherwise the saved login_type is read and deleted; for
    /// example, "login_type_apple" maps to 2 and signs out of Game Center. The pc type, an unknown
    /// value or the empty default signs out of nothing.
    /// </summary>
    public static void ClearLoginAndReturn()
    {        
        GameDataSerializeManager.ClearData("TermsOK");
        GameDataSerializeManager.ClearData("SendAuth");

        CurrentPlayerInfo.DataClear();

        if (SkipPlatformLogout == true)
        {
            GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOGIN, eScene.SCENE_LOAD);
            SkipPlatformLogout = false;
        }
        else
        {
            string tempKey = "login_type";
            string value = GameDataSerializeManager.GetString(tempKey, string.Empty);
            GameDataSerializeManager.ClearData(tempKey);

            if (value != null)
            {
                if (loginTypeMap == null)
                    loginTypeMap = new Dictionary<string, int>(4) {
                        { "login_type_facebook", 0 },
                        { "login_type_gogleplay", 1 },
                        { "login_type_apple", 2 },
                        { "login_type_pc", 3 }
                    };

                int index;
                if (loginTypeMap.TryGetValue(value, out index))
                {
                    switch (index)
                    {
                        case 3:
                            break;
                        case 0:
                            GameFacebookManager.Machine.Logout();
                            break;
                        case 1:
                            GameGooglePlayManager.Machine.Logout();
                            break;
                        case 2:
                            GameCenterManager.Instance.Logout();
                            break;
                    }
                }
            }
            GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOGIN, eScene.SCENE_LOAD);
        }
    }

    public static void InitDailyEvent()
    {
        Global.ClearDailyEvents();
    }
    
    /// <summary>
    /// The map of the running stage, found by its MapInfo component; null outside a stage.
    /// </summary>
    public static MapInfo GetMap()
    {
        // Searches the loaded scene on each call and returns the first active MapInfo it finds.
        return (MapInfo)UnityEngine.Object.FindObjectOfType(typeof(MapInfo));
    }

    /// <summary>
    /// Queues the rewards and shows the next pop-up, which is the reward notice.
    /// </summary>
    public static void OpenRewardPopupList(List<Protocol.RewardItem> list)
    {
        // The previous list is replaced, not merged, so rewards that were never shown are dropped.
        RewardItems = list;
        PopupManager.Instance.ShowPopup();
    }

    /// <summary>
    /// A world is locked while the player owns no character of the class it asks for; a world
    /// missing from the table counts as locked.
    /// </summary>
    public static bool isCharacterLock(int worldID)
    {
        // A BaseClass of 0 means the world asks for no class and is never locked. For example,
        // BaseClass 3 with GetIsEquipChar(3) false gives locked.
        DBC_Attribute_World world = DBC_Attribute_World.GetById(worldID);

        if (world == null)
        {
            return true;
        }

        return world.BaseClass != 0 && !CurrentPlayerInfo.GetIsEquipChar(world.BaseClass);
    }

    public static void InitRewardUI( GameObject panel )
    {
        Global.CreateRewardInfo( panel );
    } 


    /// <summary>
    /// 플레이어 액터 <br />
    /// 예) PlayerActor.
    /// </summary>
    public static PlayerActor PlayerActor()
    {
        // The casts in these wrappers change nothing, since each helper already returns the same
        // type.
        return (PlayerActor)GetPlayerActor();
    }

    /// <summary>
    /// 하위 오브젝트를 찾기 위해서 사용합니다 <br />
    /// 예) Global.FindChild.
    /// </summary>  
    public static GameObject FindChild(string pRoot, string pName)
    {
        return (GameObject)FindChildObject(pRoot, pName);
    }

    /// <summary>
    /// 하위 오브젝트를 찾기 위해서 사용합니다 <br />
    /// 예) Global.FindChild.
    /// </summary> 
    public static GameObject FindChild(GameObject root, string pName)
    {
        return (GameObject)FindChildObject(root, pName);
    }

    /// <summary>
    /// 하위 오브젝트를 찾기 위해서 사용합니다 <br />
    /// 예) Global.GetChild.
    /// </summary> 
    public static GameObject GetChild(GameObject root, string childName)
    {
        return (GameObject)GetChildObject(root, childName);
    }

    /// <summary>
    /// 하위 오브젝트를 찾기 위해서 사용합니다 <br />
    /// 예) Global.GetChild.
    /// </summary> 
    public static GameObject GetChild(string root, string childName)
    {
        return (GameObject)GetChildObject(root, childName);
    }

    /// <summary>
    /// 해당 레이어의 오브젝트를 찾기 위해서 사용합니다 <br />
    /// 예) Global.FindGameObjectWithLayer.
    /// </summary> 
    public static GameObject[] FindGameObjectWithLayer(int layer)
    {
        // Like FindObjectsWithLayer, this gives null rather than an empty array when no object is
        // on the layer.
        return (GameObject[])FindObjectsWithLayer(layer);
    }

    /// <summary>
    /// 해당 오브젝트의 하위 오브젝트를 찾기 위해서 사용합니다 <br />
    /// 예) Global.GetChilds.
    /// </summary>
    public static void GetChilds(GameObject root, string childname, ref List<GameObject> return_list)
    {
        // Appends to the given list without clearing it first.
        CollectChildren(root, childname, ref return_list);
    }

    /// <summary>
    /// 해당 오브젝트의 하위 오브젝트를 찾기 위해서 사용합니다 <br />
    /// 예) Global.GetContailChild.
    /// </summary>
    public static void GetContailChild(GameObject root, string contain, ref List<GameObject> return_list)
    {
        // An empty contain adds every object in the subtree.
        CollectContainingChildren(root, contain, ref return_list);
    }

    /// <summary>
    /// 레벨을 로딩합니다 <br />
    /// 예) Global.LoadLevel.
    /// </summary>
    public static void LoadLevel(int arg)
    {
        LoadSceneLevel(arg);
    }

    /// <summary>
    /// 레벨을 로딩합니다 <br />
    /// 예) Global.LoadLevel.
    /// </summary>
    public static void LoadLevel(string levelname)
    {
        LoadSceneLevel(levelname);
    }

    /// <summary>
    /// 벌류 설정 <br />
    /// 예) UISetLabelText( label, item.name );
    /// </summary>    
    public static void UISetLabelText(UILabel label, string text)
    {
        SetLabelText(label, text);
    }

    /// <summary>
    /// 스프라이트 셋팅 <br />
    /// 예) UISetSprite( sprite, "이름" );
    /// </summary>
    public static void UISetSprite(UISprite sprite, string name)
    {
        SetSpriteName(sprite, name);
    }

    /// <summary>
    /// Unlike SetSliderProgress, the step count must be passed here; 0 keeps the slider continuous.
    /// </summary>
    public static void UISetProgress(UISlider slider, float value, int steps)
    {
        SetSliderProgress(slider, value, steps);
    }

    /// <summary>
    /// For example, 2500 gives "2,500" under a comma-grouping culture.
    /// </summary>
    public static string IntToComaString(int v)
    {
        return (string)FormatWithComma(v);
    }
    
    /// <summary>
    /// 로그인씬 가져오기 <br />
    /// 예) Global.GetLoginScene.
    /// </summary>
    public static SceneLogin GetLoginScene()
    {
        return (SceneLogin)FindLoginScene();
    }

    /// <summary>
    /// 게임씬 가져오기 <br />
    /// 예) Global.GetSceneGame.
    /// </summary>
    public static SceneGame GetSceneGame()
    {
        return (SceneGame)FindGameScene();
    }

    /// <summary>
    /// 로비씬 가져오기 <br />
    /// 예) Global.GetLobbyScene.
    /// </summary>
    public static SceneLobby GetLobbyScene()
    {
        return (SceneLobby)FindLobbyScene();
    }

    // Opens the lobby's store on the given tab; nothing happens outside the lobby.
    public static void OpenStore(eStoreSelectTab tab)
    {
        SceneLobby lobby = FindLobbyScene();
        if (lobby != null)
        {
            lobby.OpenStore(tab);
        }
    }

    /// <summary>
    /// 로비커먼씬 가져오기 <br />
    /// 예) Global.GetLobbyCommonScene.
    /// </summary>
    public static SceneLobbyCommon GetLobbyCommonScene()
    {
        return (SceneLobbyCommon)FindLobbyCommonScene();
    }

    /// <summary>
    /// 승급씬 가져오기 <br />
    /// 예) Global.GetPromoteScene.
    /// </summary>
    public static ScenePromote GetPromoteScene()
    {
        return (ScenePromote)FindPromoteScene();
    }

    /// <summary>
    /// 해당 게임 오브젝트 활성화 <br />
    /// 예) Global.SetUIActive.
    /// </summary>
    public static void SetUIActive(GameObject obj, bool state)
    {
        SetActiveState(obj, state);
    }

    /// <summary>
    /// 초기 해상도 정보 설정 <br />
    /// 예) Global.InitResolution.
    /// </summary>          
    public static void InitResolution()
    {
        ApplySavedResolution();
    }

    /// <summary>
    /// Title 문자열 가져오기 <br />
    /// 예) Global.DBCData.Text_Eng
    /// </summary>
    public static string GetUITableString(Type_UIText type)
    {
        return (string)GetUIText(type);
    }
    
    static private void OnResultGoldStore(bool result)
    {
        // Opens the gold shop only when result is true and the lobby is loaded, the same as
        // HandleGoldStoreResult.
        HandleGoldStoreResult(result);
    }

    static private void OnResultHeartStore(bool result)
    {
        HandleHeartStoreResult(result);
    }

    static private void OnResultCrystalStore(bool result)
    {
        HandleCrystalStoreResult(result);
    }

    /// <summary>
    /// 리소스 로드 <br />
    /// 예) Global.LoadResource.
    /// </summary>
    public static GameObject LoadResource(string name)
    {
        return (GameObject)LoadPrefab(name);
    }

    /// <summary>
    /// 리소스 로드 후 생성 <br />
    /// 예) Global.LoadResourceInstance.
    /// </summary>
    public static GameObject LoadResourceInstance(string name)
    {
        return (GameObject)InstantiatePrefab(name);
    }

    /// <summary>
    /// 데이터 디자인 테이블 파일 로드<br />
    /// 예) InitLocalDesignTable.
    /// </summary>
    public static void InitLocalDesignTable()
    {        
        // Goes through the same once-only guard, so this does nothing once the tables are loaded.
        LoadDesignTable();
    }

    /// <summary>
    /// 로컬에 저장된 토믹 삭제하기 <br />
    /// 예) Logout.
    /// </summary>
    public static void Logout() 
    {
        // Performs the full ClearLoginAndReturn sequence, including the platform sign-out unless
        // SkipPlatformLogout is set.
        ClearLoginAndReturn();
    }

}
