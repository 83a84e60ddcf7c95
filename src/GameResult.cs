/*
 * Tallies one stage run's score, gold, runes, keys, flares, kills and event items, then reports
 * them to the server as a REQ_Finish request. Gameplay calls the Score, Gold, Rune and Add methods
 * as events happen. Score goes through SetBaseScore, which also passes the running total to
 * GameClearManager, and most of these methods refresh the character panel. SendFinish runs
 * CalculateScore to fold in artifact bonuses, saves everything through GameDataSerializeManager
 * and sends the request. LoadResult reads a saved result back and resends it without
 * recalculating, and ClearSaveResult erases the saved flag and keys. Init should run before a
 * stage, because several getters read the counters without null checks.
 */
using System.Collections.Generic;
using Protocol;
using UnityEngine;


public class GameResult
{
    /// <summary>
    /// Rune item types used as keys of Run_Items. SendFinish maps each one to its own protocol
    /// field, and SaveResult maps each one to its own save key.
    /// </summary>
    const int RUNE_RED = 15;
    const int RUNE_GREEN = 16;
    const int RUNE_BLUE = 17;
    const int RUNE_GREY = 18;
    const int RUNE_PURPLE = 19;
    const int RUNE_GOLD = 20;

    /// <summary>
    /// Running score. Every amount is added through SetBaseScore, and CalculateScore adds the
    /// artifact bonus on top of it.
    /// </summary>
    SafeInt64 BaseScore;
    SafeInt64 WaveClearScore;
    /// <summary>
    /// Snapshot of BaseScore taken by CalculateScore. It does not include WaveClearScore.
    /// </summary>
    int ResultScore;
    SafeInt64 BaseGold;
    int ResultGold;
    SafeInt64 FlareUseCount;
    bool UseItemGetTicket;
    SafeInt64 KeyCount;
    /// <summary>
    /// Count of keys spent, kept apart from KeyCount so that GetKeyCount can report keys still in
    /// hand. It is not written by SaveResult.
    /// </summary>
    int UseKey;
    string CallFriendID;
    int KillCount;
    int BossKillCount;
    int PlayTime;
    /// <summary>
    /// True only while LoadResult's call to SendFinish runs, so that CalculateScore is skipped for
    /// totals that already hold their bonus.
    /// </summary>
    bool IsLoadedResult;

    /// <summary>
    /// Count per rune item type. An entry is created on the first pickup, so a missing key means
    /// none were collected.
    /// </summary>
    Dictionary<int, SafeInt64> Run_Items = new Dictionary<int, SafeInt64>();
    SafeInt64 EventItemCount;

    /// <summary>
    /// Looked up before the static GetById tables. A hit here skips the table lookup.
    /// </summary>
    Dictionary<int, DBC_Attribute_IngameItem> DBCIngameItem = new Dictionary<int, DBC_Attribute_IngameItem>();
    Dictionary<int, DBC_Attribute_NPCAbility> DBCNpcAbility = new Dictionary<int, DBC_Attribute_NPCAbility>();

    // * ------------------------
    public void Init()
    {
        // Each counter gets a fresh object here rather than a reset, so any reference taken before
        // Init no longer tracks the result.
        BaseScore = new SafeInt64();
        BaseScore.Set(0);
        BaseGold = new SafeInt64();
        BaseGold.Set(0);

        WaveClearScore = new SafeInt64();
        WaveClearScore.Set(0);
        ResultScore = 0;
        ResultGold = 0;

        // 돌 정보도 클리어 해줌
        Run_Items.Clear();

        FlareUseCount = new SafeInt64();
        FlareUseCount.Set(0);
        UseItemGetTicket = false;

        KeyCount = new SafeInt64();
        KeyCount.Set(0);
        UseKey = 0;

        CallFriendID = string.Empty;
        KillCount = 0;
        BossKillCount = 0;
        PlayTime = 0;

        EventItemCount = new SafeInt64();
        EventItemCount.Set(0);

        // Refreshes the panel so that it shows the zeroed totals at once.
        UpdateUI();
    }
    // ------------------------------------------------------------------------
    void SetBaseScore( int v )
    {
        // The null guard lets score events arrive before Init, starting the total from zero.
        if (BaseScore == null)
        {
            BaseScore = new SafeInt64();
            BaseScore.Set( 0 );
        }

        // Adds rather than replaces. For example, a total of 500 plus v = 120 stores 620 and
        // reports 620 to OnScore.
        int p = (int)BaseScore.Get();
        BaseScore.Set(p + v);

        GameClearManager.Instance.OnScore((int)BaseScore.Get());
    }
    // ------------------------------------------------------------------------
    void SetBaseGold( int v )
    {
        if (BaseGold == null)
        {
            BaseGold = new SafeInt64();
            BaseGold.Set(0);
        }

        // Adds like SetBaseScore but sends no notification.
        int p = (int)BaseGold.Get();
        BaseGold.Set(p + v);
    }
    // ------------------------------------------------------------------------
    public void OnFlare()
    {
        if (FlareUseCount == null)
        {
            FlareUseCount = new SafeInt64();
            FlareUseCount.Set(0);
        }

        int p = (int)FlareUseCount.Get();
        p++;
        FlareUseCount.Set(p);
    }
    // ------------------------------------------------------------------------
    public void CalculateScore( bool bSuccess )
    {
        if (bSuccess)
        {
            // The artifact value computed from the current score is added on top of it. For
            // example, a score of 1000 with a returned 100 becomes 1100. A failed run gets no
            // bonus. Each call adds the bonus again, which is why SendFinish skips this call for a
            // loaded result.
            float v = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.AddScore, (int)BaseScore.Get());
            SetBaseScore( (int)v );
        }

        ResultScore = (int)BaseScore.Get();

        // The gold bonus is applied whether the run succeeded or failed.
        float r = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Gold, (int)BaseGold.Get());
        SetBaseGold( (int)r );

        ResultGold = (int)BaseGold.Get();

        // 웨이브 모드 점수
        if (!bSuccess || GameStageManager.Instance.GetSpecialStageManager != null)
            WaveClearScore.Set( 0 );
    }

    // ------------------------------------------------------------------------
    public void SetCallFriend( string id )
    {
        CallFriendID = id;
    }
    // ------------------------------------------------------------------------
    public void SetGameTicket( bool b )
    {
        UseItemGetTicket = b;
    }
    // ------------------------------------------------------------------------
    public void AddKeyCount()
    {
        if (KeyCount == null)
        {
            KeyCount = new SafeInt64();
            KeyCount.Set(0);
        }

        // A new key also shows a talk line on the scene. If the SceneGame object or its component
        // is missing, the count still rises and only the message is skipped.
        int p = (int)KeyCount.Get();
        p++;
        KeyCount.Set(p);

        GameObject go = GameObject.Find("SceneGame");
        if (null != go)
        {
            SceneGame scene = go.GetComponent<SceneGame>();
            if (null != scene)
            {                
                scene.SetTalk(Global.GetUIText(Type_UIText.INGAME_TEXT_08) );
            }
        }
    }
    // ------------------------------------------------------------------------
    public void AddEventItem()
    {
        if (EventItemCount == null)
        {
            EventItemCount = new SafeInt64();
            EventItemCount.Set(0);
        }

        int v = (int)EventItemCount.Get();
        v++;
        EventItemCount.Set(v);

        Debug.Log("Event Item Count: " + v);
    }
    // ------------------------------------------------------------------------
    public void UseKeyCount()
    {
        // Spends a key without touching KeyCount. GetKeyCount subtracts the two.
        UseKey++;
    }
    // ------------------------------------------------------------------------
    public void ScoreItemPlus( int ingameID )
    {
        DBC_Attribute_IngameItem agiitem = null;

        // A cache miss falls back to the static table. An unknown id adds no score and leaves the
        // panel as it is.
        if ( !DBCIngameItem.TryGetValue( ingameID, out agiitem ))
        {
            agiitem = DBC_Attribute_IngameItem.GetById(ingameID);
        }

        if (agiitem == null)
        {
            return;
        }

        int s = agiitem.Get_Value;

        // 젬 점수 보석 스킬
        int dd = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Jewel_ScorePlus, s);
        s += dd;

        SetBaseScore(s);
        UpdateUI();
    }
    // ------------------------------------------------------------------------
    public void ScoreNPCKill( int npc_id )
    {
        DBC_Attribute_NPCAbility npc = null;

        if (!DBCNpcAbility.TryGetValue(npc_id, out npc))
        {
            npc = DBC_Attribute_NPCAbility.GetById(npc_id);
        }

        if (npc == null)
        {
            return;
        }

        // 행성별 처치/헤드샷 점수
        int s = (int)PlayerArtifact.GetValue((Type_Entity)npc.Entity_Type, Type_Artifact_SkillFactor.Child_ScorePlus, npc.Score);

        SetBaseScore( npc.Score + s );

        UpdateUI();
        // Counts only kills whose NPC was found, because an unknown id returns before this point.
        KillCount++;
    }
    // ------------------------------------------------------------------------
    public void ScoreBossKill( int boss_id )
    {
        DBC_Attribute_Boss boss = DBC_Attribute_Boss.GetById(boss_id);
        if (boss == null)
        {
            return;
        }

        // 행성별 보스처치/헤드샷 점수
        int s = (int)PlayerArtifact.GetValue((Type_Entity)boss.Entity_Type, Type_Artifact_SkillFactor.Child_ScorePlus, boss.Score);

        SetBaseScore( boss.Score + s );

        UpdateUI();

        // Only bosses whose BossTypeCheck is false count toward BossKillCount. Every found boss
        // still adds score.
        if (!boss.BossTypeCheck)
            BossKillCount++;
    }
    // ------------------------------------------------------------------------
    public void ScoreSpecialClear( DBC_Attribute_Stage stage )
    {
        // 특별미션 스테이지 보상
        SetBaseScore(stage.Clear_Score);

        UpdateUI();
    }
    // ------------------------------------------------------------------------
    public void ScoreNPCAdd( int npc_id, bool quick_shot, bool risk_shot, bool head_shot )
    {
        DBC_Attribute_NPCAbility npc = null;

        if (!DBCNpcAbility.TryGetValue(npc_id, out npc))
        {
            npc = DBC_Attribute_NPCAbility.GetById(npc_id);
        }

        if (npc == null)
        {
            return;
        }

        // quick_shot takes precedence over risk_shot because of the else-if.
        int plus_score = 0;
        string text = string.Empty;

        // With a score of 100, a quick shot gives 150 and a risk shot gives 200. A head shot adds
        // 30, plus the artifact value computed from that 30.
        if (quick_shot)
        {
            plus_score = (int)((float)npc.Score * 1.5f);
            text = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_203), Global.FormatWithComma(plus_score));
        }
        else if (risk_shot)
        {
            plus_score = (int)npc.Score * 2;
            text = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_204), Global.FormatWithComma(plus_score));
        }

        if (head_shot)
        {
            // A head shot alone adds score, but text stays empty, so no talk line appears. With no
            // flags set at all, zero is added, though OnScore is still called.
            plus_score += (int)((float)npc.Score * 0.3f);

            // 제조석 보상 HEAD_SHOT_UP
            float headGain = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.AddHeadshotScore, ((float)npc.Score * 0.3f));
            plus_score += (int)headGain;

            // When combined with a head shot, the message switches to the combined text showing
            // the new total.
            if (quick_shot)
                text = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_205), Global.FormatWithComma(plus_score));
            else if (risk_shot)
                text = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_206), Global.FormatWithComma(plus_score));
        }

        if (text.Length > 0)
        {
            GameObject go = GameObject.Find("SceneGame");
            if (null != go)
            {
                SceneGame scene = go.GetComponent<SceneGame>();
                if (null != scene)
                {
                    scene.SetTalk(text);
                }
            }
        }

        SetBaseScore(plus_score);

        UpdateUI();
    }
    // ------------------------------------------------------------------------
    public void GoldItemPlus( int ingameID )
    {
        DBC_Attribute_IngameItem agiitem = null;

        if (!DBCIngameItem.TryGetValue(ingameID, out agiitem))
        {
            agiitem = DBC_Attribute_IngameItem.GetById(ingameID);
        }

        if (agiitem == null)
        {
            return;
        }

        SetBaseGold(agiitem.Get_Value);

        UpdateUI();
    }
    // ------------------------------------------------------------------------
    public void RunePlue( int item_type )
    {
        // GameClearManager is told about every pickup before the count changes.
        GameClearManager.Instance.OnGetRune(item_type);

        if (!Run_Items.ContainsKey(item_type))
        {
            // The first pickup of a type creates its entry at 1. Later pickups add one each.
            Run_Items[item_type] = new SafeInt64();
            Run_Items[item_type].Set(1);
        }
        else
        {
            int v = (int)Run_Items[item_type].Get();

            Run_Items[item_type].Set(v + 1);
        }
    }
    // ------------------------------------------------------------------------
    public void WaveClearScorePlus(DBC_Attribute_Stage stage)
    {
        if (stage != null)
        {
            // Replaces any earlier wave clear score instead of adding to it. A null stage leaves
            // it unchanged.
            WaveClearScore.Set(stage.Clear_Score);
        }
    }
    // ------------------------------------------------------------------------
    public int GetResultScore() {
        return ResultScore;
    }
    // ------------------------------------------------------------------------
    public int GetResultGold() {
        return ResultGold;
    }
    // ------------------------------------------------------------------------
    public int GetCurrentScore() {
        return (int)BaseScore.Get();
    }
    // ------------------------------------------------------------------------
    public int GetCurrentGold() {
        return (int)BaseGold.Get();
    }
    // ------------------------------------------------------------------------
    public int GetClearStageScore() {
        return (int)WaveClearScore.Get();
    }
    // ------------------------------------------------------------------------
    public bool IsGameTicket() {
        return UseItemGetTicket;
    }
    // ------------------------------------------------------------------------
    public int GetUseFlareCount() {
        return (int)FlareUseCount.Get();
    }
    // ------------------------------------------------------------------------
    public int GetKeyCount()
    {
        // Reads KeyCount with no null check, unlike GetTotalKeyCount, so Init or LoadResult must
        // have run first.
        return (int)KeyCount.Get() - UseKey;
    }
    // ------------------------------------------------------------------------
    public int GetTotalKeyCount()
    {
        if (KeyCount != null)
            return (int)KeyCount.Get();
        return 0;
    }
    // ------------------------------------------------------------------------
    public int GetEventItemCount()
    {
        if (EventItemCount != null)
            return (int)EventItemCount.Get();
        return 0;
    }
    // ------------------------------------------------------------------------
    public int GetRunCount(int e)
    {
        if (Run_Items.ContainsKey(e))
            return (int)Run_Items[e].Get();
        return 0;
    }
    // ------------------------------------------------------------------------
    public void UpdateUI()
    {
        // Does nothing when no game scene is available.
        SceneGame scene = Global.GetSceneGame();
        if (null != scene)
        {
            scene.UpdateCharacterPanel();
        }
    }
    // ------------------------------------------------------------------------
    // 결과 보낸다.
    public void SendFinish( bool waveComplete)
    {
        REQ_Finish protocol = new REQ_Finish();

        // A loaded result already holds its bonuses, so they are not added a second time.
        if (!IsLoadedResult)
            CalculateScore(waveComplete);

        protocol.StageID = Global.CurrentPlayerInfo.selectStageID;
        protocol.PlayCharacter = Global.CurrentPlayerInfo.character.EquipCharacterID;

        // The sent score is BaseScore plus WaveClearScore, while ResultScore holds BaseScore
        // alone. Gold, by contrast, is sent as ResultGold.
        protocol.PlayScore = (int)BaseScore.Get() + (int)WaveClearScore.Get();   // 이건 실제 Score 점수
        protocol.PlayGold = GetResultGold();
        protocol.UseCountItemFlare = GetUseFlareCount();

        // wave 모드일 경우
        if (GameStageManager.Instance.GetSpecialStageManager != null)
            waveComplete = true;

        // SaveResult must run before PlayTime is copied into the request, because SaveResult is
        // where PlayTime is read from GameStageManager.
        SaveResult(waveComplete );

        protocol.IsStageComplete = waveComplete;

        // The getter returns 0 for runes never picked up, so all six fields are always filled.
        protocol.BlueRune = GetRunCount(RUNE_BLUE);
        protocol.RedRune = GetRunCount(RUNE_RED);
        protocol.GreenRune = GetRunCount(RUNE_GREEN);
        protocol.PurpleRune = GetRunCount(RUNE_PURPLE);
        protocol.GreyRune = GetRunCount(RUNE_GREY);
        protocol.GoldRune = GetRunCount(RUNE_GOLD);

        protocol.UseItemTicket = UseItemGetTicket;
        protocol.CallFriendID = CallFriendID;

        protocol.KillCount = KillCount;
        protocol.BossKillCount = BossKillCount;
        protocol.PlayTime = PlayTime;

        protocol.ThanksGivingCount = GetEventItemCount();

        // The result stays saved after sending. Only ClearSaveResult removes it.
        NetSendManager.Instance.RequestFinish(protocol);
    }
    // ---------------------------------------------
    public void SaveResult( bool wave_success )
    {
        PlayTime = (int)GameStageManager.Instance.Play_Time;

        // This flag is what LoadResult checks before reading anything back.
        GameDataSerializeManager.SetBool("SaveResult", true);

        GameDataSerializeManager.SetBool("Wave_Success", wave_success);
        GameDataSerializeManager.SetInt("Stage", Global.CurrentPlayerInfo.selectStageID);
        GameDataSerializeManager.SetInt("BaseScore", (int)BaseScore.Get());
        GameDataSerializeManager.SetInt("WaveClearScore", (int)WaveClearScore.Get());  
        GameDataSerializeManager.SetInt("ResultScore", ResultScore);
        GameDataSerializeManager.SetInt("BaseGold", (int)BaseGold.Get());
        GameDataSerializeManager.SetInt("ResultGold", ResultGold);
        GameDataSerializeManager.SetInt("FlareUseCount", (int)FlareUseCount.Get());
        GameDataSerializeManager.SetBool("UseItemGetTicket", UseItemGetTicket);
        GameDataSerializeManager.SetInt("KeyCount", (int)KeyCount.Get());
        GameDataSerializeManager.SetString("CallFriendID", CallFriendID);
        GameDataSerializeManager.SetInt("KillCount", KillCount);
        GameDataSerializeManager.SetInt("BossKillCount", BossKillCount);
        GameDataSerializeManager.SetInt("PlayTime", PlayTime);
        GameDataSerializeManager.SetInt("EventItemCount", (int)EventItemCount.Get());

        // A rune's key is written only if that rune was collected. LoadResult reads a missing key
        // as 0.
        int item_type = RUNE_BLUE;
        if (Run_Items.ContainsKey(item_type))
            GameDataSerializeManager.SetInt("Rune_Blue", (int)Run_Items[item_type].Get());

        item_type = RUNE_RED;
        if (Run_Items.ContainsKey(item_type))
            GameDataSerializeManager.SetInt("Rune_Red", (int)Run_Items[item_type].Get());

        item_type = RUNE_GREEN;
        if (Run_Items.ContainsKey(item_type))
            GameDataSerializeManager.SetInt("Rune_Green", (int)Run_Items[item_type].Get());

        item_type = RUNE_PURPLE;
        if (Run_Items.ContainsKey(item_type))
            GameDataSerializeManager.SetInt("Rune_Purple", (int)Run_Items[item_type].Get());

        item_type = RUNE_GREY;
        if (Run_Items.ContainsKey(item_type))
            GameDataSerializeManager.SetInt("Rune_Grey", (int)Run_Items[item_type].Get());

        item_type = RUNE_GOLD;
        if (Run_Items.ContainsKey(item_type))
            GameDataSerializeManager.SetInt("Rune_Gold", (int)Run_Items[item_type].Get());

        // Saving happens at the end, after every key has been set.
        GameDataSerializeManager.Save();
    }
    // --------------------------------------------
    public void LoadResult()
    {
        // Returns at once when no result was saved, leaving every field untouched.
        bool is_Save = GameDataSerializeManager.GetBool("SaveResult", false);
        if (!is_Save)
            return;

        bool wave_success = GameDataSerializeManager.GetBool("Wave_Success", false);

        // Restores the saved stage into the global player info, so the resent request carries the
        // stage that was played.
        Global.CurrentPlayerInfo.selectStageID = GameDataSerializeManager.GetInt("Stage", 0);

        // Each counter is created if needed, because this can run without Init.
        if (BaseScore == null)
            BaseScore = new SafeInt64();
        BaseScore.Set( GameDataSerializeManager.GetInt("BaseScore", 0) );

        if (WaveClearScore == null)
            WaveClearScore = new SafeInt64();
        WaveClearScore.Set(GameDataSerializeManager.GetInt("WaveClearScore", 0));

        ResultScore = GameDataSerializeManager.GetInt("ResultScore", 0);

        if (BaseGold == null)
            BaseGold = new SafeInt64();
        BaseGold.Set(GameDataSerializeManager.GetInt("BaseGold", 0));
        ResultGold = GameDataSerializeManager.GetInt("ResultGold", 0);

        if (FlareUseCount == null)
            FlareUseCount = new SafeInt64();
        FlareUseCount.Set( GameDataSerializeManager.GetInt("FlareUseCount", 0) );

        UseItemGetTicket = GameDataSerializeManager.GetBool("UseItemGetTicket", false);


        if ( EventItemCount == null)
            EventItemCount = new SafeInt64();
        EventItemCount.Set( GameDataSerializeManager.GetInt("EventItemCount", 0) );

        if (KeyCount == null)
            KeyCount = new SafeInt64();
        KeyCount.Set( GameDataSerializeManager.GetInt("KeyCount", 0) );

        CallFriendID = GameDataSerializeManager.GetString("CallFriendID", string.Empty);
        KillCount = GameDataSerializeManager.GetInt("KillCount", 0);
        BossKillCount = GameDataSerializeManager.GetInt("BossKillCount", 0);
        PlayTime = GameDataSerializeManager.GetInt("PlayTime", 0);
        


        // Unlike SaveResult, all six rune entries are created here, with 0 for any missing key.
        Run_Items.Clear();
        int item_type = RUNE_BLUE;
        int value = GameDataSerializeManager.GetInt("Rune_Blue", 0);
        SafeInt64 t = new SafeInt64();
        t.Set(value);
        Run_Items.Add(item_type, t);
        item_type = RUNE_RED;
        value = GameDataSerializeManager.GetInt("Rune_Red", 0);
        SafeInt64 t2 = new SafeInt64();
        t2.Set(value);
        Run_Items.Add(item_type, t2);
        item_type = RUNE_GREEN;
        value = GameDataSerializeManager.GetInt("Rune_Green", 0);
        SafeInt64 t3 = new SafeInt64();
        t3.Set(value);
        Run_Items.Add(item_type, t3);
        item_type = RUNE_PURPLE;
        value = GameDataSerializeManager.GetInt("Rune_Purple", 0);
        SafeInt64 t4 = new SafeInt64();
        t4.Set(value);
        Run_Items.Add(item_type, t4);
        item_type = RUNE_GREY;
        value = GameDataSerializeManager.GetInt("Rune_Grey", 0);
        SafeInt64 t5 = new SafeInt64();
        t5.Set(value);
        Run_Items.Add(item_type, t5);
        item_type = RUNE_GOLD;
        value = GameDataSerializeManager.GetInt("Rune_Gold", 0);
        SafeInt64 t6 = new SafeInt64();
        t6.Set(value);
        Run_Items.Add(item_type, t6);

        // The flag wraps only the SendFinish call, so the request is built from the loaded totals
        // and later calls recalculate as usual.
        IsLoadedResult = true;
        SendFinish(wave_success);
        IsLoadedResult = false;
    }

    // ---------------------------------------------
    public void ClearSaveResult()
    {
        // Removing this flag alone is enough to stop LoadResult from resending. The other keys are
        // erased along with it.
        GameDataSerializeManager.ClearData("SaveResult");
        GameDataSerializeManager.ClearData("Wave_Success");
        GameDataSerializeManager.ClearData("BaseScore");
        GameDataSerializeManager.ClearData("WaveClearScore");
        GameDataSerializeManager.ClearData("ResultScore");
        GameDataSerializeManager.ClearData("ResultGold");
        GameDataSerializeManager.ClearData("FlareUseCount");
        GameDataSerializeManager.ClearData("UseItemGetTicket");
        GameDataSerializeManager.ClearData("KeyCount");
        GameDataSerializeManager.ClearData("CallFriendID");
        GameDataSerializeManager.ClearData("KillCount");
        GameDataSerializeManager.ClearData("BossKillCount");
        GameDataSerializeManager.ClearData("PlayTime");
        GameDataSerializeManager.ClearData("Rune_Blue");
        GameDataSerializeManager.ClearData("Rune_Red");
        GameDataSerializeManager.ClearData("Rune_Green");
        GameDataSerializeManager.ClearData("Rune_Purple");
        GameDataSerializeManager.ClearData("Rune_Grey");
        GameDataSerializeManager.ClearData("Rune_Gold");
        GameDataSerializeManager.ClearData("EventItemCount");
    }

    // ------------------------------------------------------------------------
    /// <summary>The boast panels' picture of the result; none is taken, so they show their default.</summary>
    public Texture2D UserScreenShot = null;

    // The continue panel's sword hero: none is spawned in this game, so these hold nothing.
    public PlayerActor SwordActor = null;
    public DBC_Attribute_Char nextEquip = null;
    public void IsSwordActive( bool active )
    {
    }

    /// <summary>A continue keeps the score and items gathered so far.</summary>
    public void Rebirth()
    {
    }

    /// <summary>A called friend's hero died; the result keeps no count of it.</summary>
    public void AddDeadCount( GameActor actor )
    {
    }
}
