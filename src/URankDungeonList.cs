/*
 * Drives the ranking-dungeon list screen. Awake caches labels, hooks UpdateChildItem into the list
 * box as its row filler and shows the list from its first row. SetInfo stores the reward flag,
 * ranking group and countdown end time; RefreshAll then picks which of the four state objects to
 * show, writes the group label and scrolls the list near the player's own rank. Update advances
 * the list box every frame and redraws the remaining time while the time flag is set. The button
 * handlers select the ranking world and stage, send a reward request, open the item info panel for
 * the stored group, or return to the rune screen.
 */
using System;
using UnityEngine;

/// <summary>
///  URankDungeonList
///  캐릭터 랭킹 아이템
/// </summary>
public class URankDungeonList : MonoBehaviour
{
    /// <summary>
    /// State objects toggled as a set by RefreshAll; OnEnable hides all four until RefreshAll runs.
    /// </summary>
    public GameObject CompensationButton;
    public GameObject GameStartButton;
    public GameObject RemainTimeObject;
    public GameObject ReadyObject;

    public URankDungeonListBox RankDungeonListBoxInfo;
    private TweenPosition _tweenPosition;
    private UILabel _groupLabel;
    private UILabel _remainTimeLabel;
    /// <summary>
    /// True when a reward can be claimed; in RefreshAll it takes priority over the time flag.
    /// </summary>
    private bool _compensation;
    private int _rankingGroup;
    private bool _remainTimeFlag;
    /// <summary>
    /// Remaining seconds as passed to SetInfo; the countdown itself uses _remainTimeDateTime, which
    /// is computed from this value.
    /// </summary>
    private float _remainTime;
    /// <summary>
    /// Wall-clock end time: DateTime.Now at the SetInfo call plus the remaining seconds.
    /// </summary>
    private System.DateTime _remainTimeDateTime;

    void Awake()
    {
        // Init must run before the list box is set up; ChangeItemPosition(0, count) then shows the
        // list from its first entry, using the player count at that moment.
        Init();

        RankDungeonListBoxInfo.Init(new URankDungeonListGridHelper.UpdateItemFunc(UpdateChildItem));
        RankDungeonListBoxInfo.ChangeItemPosition(0, GameRankDungeonPlayerListManager.Instance.Count());
    }

    /// <summary>
    /// Hides all state objects on every enable, so the screen shows none of them until SetInfo or
    /// RefreshAll is called again.
    /// </summary>
    void OnEnable()
    {
        NGUITools.SetActive(CompensationButton, false);
        NGUITools.SetActive(GameStartButton, false);
        NGUITools.SetActive(RemainTimeObject, false);
        NGUITools.SetActive(ReadyObject, false);
    }

    void Update()
    {
        RankDungeonListBoxInfo.Update();
        UpdateRemainTime();
    }

    /// <summary>
    /// Row filler called by the grid helper for each row index in its window. It returns false when
    /// the manager has no entry at that index or the pooled object lacks a URankDungeonItem, and
    /// the helper then frees that object. forceUpdate is not read.
    /// </summary>
    private bool UpdateChildItem(int index, GameObject itemObject, bool forceUpdate)
    {
        var characterRankInfo = GameRankDungeonPlayerListManager.Instance.GetAt(index);
        if (characterRankInfo == null)
        {
            return false;
        }

        URankDungeonItem item = itemObject.GetComponent<URankDungeonItem>();
        if (null == item)
        {
            return false;
        }

        item.ChangeInfo(characterRankInfo);

        return true;
    }

    private void Init()
    {
        UILabel[] uiLabels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < uiLabels.Length; i++)
        {
            switch (uiLabels[i].name)
            {
                case "CompensationLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_133);
                    break;
                case "GameStartButtonLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_134);
                    break;
                case "MyRankDescLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_135);
                    break;
                case "RankDungeonDescLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_136);
                    break;
                case "RankItemInfoButtonLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_137);
                    break;
                case "RemainTimeDescLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_138);
                    break;
                case "RankDungeonTitelLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_139);
                    break;
                case "ReadyLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_252);
                    break;
                case "ThisweekGroupLabel":
                    _groupLabel = uiLabels[i];
                    break;
                case "RemainTimeLabel":
                    _remainTimeLabel = uiLabels[i];
                    break;
            }
        }

        _tweenPosition = GetComponent<TweenPosition>();
        _tweenPosition.enabled = false;
    }

    private void UpdateRemainTime()
    {
        // Runs only while the time flag is set. The delta is the end time minus now: 90,061
        // seconds left gives 1 day, 1 hour and 1 minute for the three format slots, and seconds
        // are not shown.
        if (_remainTimeFlag)
        {
            var delta = _remainTimeDateTime - DateTime.Now;
            var timeText = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_140), delta.Days, delta.Hours, delta.Minutes);
            Global.SetLabelText(_remainTimeLabel, timeText);
        }
    }

    /// <summary>
    /// Finds the first world row whose spawn table type is the ranking dungeon, then the first
    /// stage row of that table with map level 0. It stores both IDs on the current player and asks
    /// the lobby to ready the ranking dungeon. If the stage row or the lobby is missing, the world
    /// index set before that point stays changed.
    /// </summary>
    public void OnStartGameButton()
    {
        DBC_Attribute_World attributeWorld = DBC_Attribute_World.First(t => t.SpawnTableType.Equals(GlobalInstanceFunction.WORLD_TYPE_RANKING_DUNGEON));

        if (attributeWorld != null)
        {     
            Global.CurrentPlayerInfo.selectWorldIndex = attributeWorld.ID;

            DBC_Attribute_Stage attributeStage = DBC_Attribute_Stage.First(t => t.StageTableName.Equals(GlobalInstanceFunction.WORLD_TYPE_RANKING_DUNGEON) && t.Map_Level.Equals(0));

            if (attributeStage != null)
            {
                Global.CurrentPlayerInfo.selectStageID = attributeStage.ID;

                var worldStageSelect = Global.FindLobbyScene();
                if (worldStageSelect != null)
                {
                    worldStageSelect.OnReadyRankDungen();
                }
            }
        }
    }

    /// <summary>
    /// Only sends the request; the button state stays as it is until RefreshReward or SetInfo is
    /// called.
    /// </summary>
    public void OnRewardButton()
    {
        GameNetSendWrapperManager.Instance.SendRankReward();
    }

    /// <summary>
    /// Opens the item info panel for the group stored by the last four-argument SetInfo, or 0 if
    /// that has never run.
    /// </summary>
    public void OnRewordItemInfo()
    {
        SceneLobby sceneLobby = Global.FindLobbyScene();
        if (sceneLobby != null)
        {
            sceneLobby.OpenRankDungeonItemInfo(_rankingGroup);
        }
    }

    /// <summary>
    /// remainTime is in seconds. The end time is fixed here, so UpdateRemainTime counts down
    /// against the clock without further input.
    /// </summary>
    public void SetInfo(bool compensation, int rankingGroup, bool timeFlag, int remainTime)
    {
        _compensation = compensation;
        _rankingGroup = rankingGroup;
        _remainTimeFlag = timeFlag;
        _remainTime = remainTime;
        _remainTimeDateTime = DateTime.Now + TimeSpan.FromSeconds(_remainTime);
        RefreshAll();
    }

    /// <summary>
    /// Updates only the reward flag, keeping the previous group, time flag and end time.
    /// </summary>
    public void SetInfo(bool reward)
    {
        _compensation = reward;
        RefreshAll();
    }

    public void RefreshReward()
    {
        _compensation = false;
        RefreshAll();
    }

    /// <summary>
    /// Chooses the screen state. A claimable reward shows the reward button and timer; otherwise a
    /// set time flag shows the start button and timer; otherwise only the ready object shows.
    /// </summary>
    public void RefreshAll()
    {
        if (_compensation == true)
        {
            NGUITools.SetActive(CompensationButton, true);
            NGUITools.SetActive(GameStartButton, false);
            NGUITools.SetActive(RemainTimeObject, true);
            NGUITools.SetActive(ReadyObject, false);
        }
        else if (_remainTimeFlag == true)
        {
            NGUITools.SetActive(CompensationButton, false);
            NGUITools.SetActive(GameStartButton, true);
            NGUITools.SetActive(RemainTimeObject, true);
            NGUITools.SetActive(ReadyObject, false);
        }
        else
        {
            NGUITools.SetActive(CompensationButton, false);
            NGUITools.SetActive(GameStartButton, false);
            NGUITools.SetActive(RemainTimeObject, false);
            NGUITools.SetActive(ReadyObject, true);
        }

        DBC_Type_RankingGroup typeRankingGroup = DBC_Type_RankingGroup.GetById(_rankingGroup);
        if (typeRankingGroup != null)
        {
            Global.SetLabelText(_groupLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_141), typeRankingGroup.Name_Eng));
        }

        // With more than three players, the list scrolls toward the value FindRank returns for the
        // player's nickname. A value of 2 or less starts at row 0, a value equal to the player
        // count starts three rows earlier, and any other value above 2 starts two rows earlier, so
        // 10 of 20 starts at row 8.
        if (GameRankDungeonPlayerListManager.Instance.Count() > 3)
        {
            int characterIndex = GameRankDungeonPlayerListManager.Instance.FindRank(Global.CurrentPlayerInfo.user.NickName);

            if (characterIndex == 0)
            {
                RankDungeonListBoxInfo.ChangeItemPosition(0, GameRankDungeonPlayerListManager.Instance.Count());
            }
            else if (characterIndex == GameRankDungeonPlayerListManager.Instance.Count())
            {
                RankDungeonListBoxInfo.ChangeItemPosition(characterIndex - 3, GameRankDungeonPlayerListManager.Instance.Count());
            }
            else if (characterIndex > 2)
            {
                RankDungeonListBoxInfo.ChangeItemPosition(characterIndex - 2, GameRankDungeonPlayerListManager.Instance.Count());
            }
            else
            {
                RankDungeonListBoxInfo.ChangeItemPosition(0, GameRankDungeonPlayerListManager.Instance.Count());
            }
        }
        else
        {
            RankDungeonListBoxInfo.ChangeItemPosition(0, GameRankDungeonPlayerListManager.Instance.Count());
        }
    }

    public void OnTween()
    {
        if (_tweenPosition == null)
        {
            return;
        }

        if (_tweenPosition.direction == AnimationOrTween.Direction.Forward)
        {
            return;
        }
    }

    /// <summary>
    /// Returns true only while the TweenPosition is present and enabled.
    /// </summary>
    public bool IsTweenBounds()
    {
        if (_tweenPosition == null)
        {
            return false;
        }

        if (_tweenPosition.enabled)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Restores the world index saved as LastSelectedWorldID, replacing any selection made by
    /// OnStartGameButton, and then opens the rune screen. Nothing changes if no lobby scene is
    /// found.
    /// </summary>
    public void OnBackButton()
    {
        SceneLobby sceneLobby = Global.FindLobbyScene();
        if (sceneLobby != null)
        {
            Global.CurrentPlayerInfo.selectWorldIndex = Global.CurrentPlayerInfo.LastSelectedWorldID;
            sceneLobby.OpenRuneHold();
        }
    }
}
