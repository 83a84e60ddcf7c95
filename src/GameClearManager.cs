/*
 * Tracks a stage's clear conditions and drives how a stage ends, from goal checks through
 * continue, relay and result screens. Init builds up to two GameClearCondition objects from the
 * stage data. Gameplay events (spawns, kills, score, items, runes, rescues, boss kills, wave ends)
 * feed those conditions, and Update polls their timers every frame. CheckMission marks the mission
 * ended and calls WaitEnd one second later, while wave ends call WaitEnd directly; WaitEnd judges
 * IsClear, clears player effects and shows success or failure. Player death takes its own path
 * through pet revive, continue, relay and purchase boxes; both paths report the finish through
 * GameNetSendWrapperManager, and Recv_GameFinish and OnGameResultOK then show results, boasts and
 * an ad.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameClearManager : MonoBehaviour 
{
    static GameClearManager instance;
    /// <summary>
    /// Lazily resolves the single instance. It uses the cached field first, then any
    /// GameClearManager already in the scene, and only if none exists a new GameObject with a
    /// freshly added component.
    /// </summary>
    public static GameClearManager Instance
    {
        get
        {
            if (null == instance)
            {
                instance = FindObjectOfType(typeof(GameClearManager)) as GameClearManager;
                if (null == instance)
                {
                    GameObject obj = new GameObject("GameSpawnManager");
                    instance = obj.AddComponent(typeof(GameClearManager)) as GameClearManager;
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Count of despawned monsters since Init. It is the numerator of the wave gauge and is
    /// subtracted from the wave manager's spawn count for the remaining-monsters message.
    /// </summary>
    private int  despawnCount;

    /// <summary>
    /// Limits the pet revive in OnPlayerDead to once per Init; only Init resets it.
    /// </summary>
    private bool petReviveUsed = false;

    /// <summary>
    /// Zero to two conditions built by Init, in stage-data order. WaitEnd empties the list, after
    /// which GetCondition returns null and condition events do nothing.
    /// </summary>
    private List<GameClearCondition> conditions = new List<GameClearCondition>();

    /// <summary>
    /// Activated in Init; its UWaveGauge component, when present, receives the despawn rate.
    /// </summary>
    public GameObject Wave_Gauge;

    /// <summary>
    /// Records which purchase dialog OnPurchaseDefault opened; OnPurchaseSuccess reopens the
    /// continue box only when it is true.
    /// </summary>
    public bool Is_Continue_Purchase;


    /// <summary>
    /// Set once the first-clear boast has been offered in OnGameResultOK. Recv_GameFinish resets it
    /// on each cleared finish, so the boast can be offered again for the next clear.
    /// </summary>
    bool clearBoastShown = false;
    bool isFirstClear = false; //최초 클리어 여부


    //가변 변수
    DBC_Attribute_Stage stage;
    public DBC_Attribute_Stage Stage
    {
        get
        {
            return stage;
        }
        set
        {
            stage = value;
        }
    }
   
    bool isMissionEnd = false; //게임미션 종료 여부.
    public bool IsMissionEnd
    {
        get
        {
            return isMissionEnd;
        }
        set
        {
            isMissionEnd = value;
        }
    }

    bool isClear = false; //게임 클리어 여부
    public bool IsClear
    {
        get
        {
            return isClear;
        }
        set
        {
            isClear = value;
        }
    }

    /// <summary>
    /// scoreAdd and goldAdd hold the server's result figures while a stage summon request is
    /// pending (see Recv_GameFinish); otherwise those figures go straight to the result UI.
    /// </summary>
    int scoreAdd;
    public int ScoreAdd
    {
        get
        {
            return scoreAdd;
        }
        set
        {
            scoreAdd = value;
        }
    }

    int goldAdd;
    public int GoldAdd
    {
        get
        {
            return goldAdd;
        }
        set
        {
            goldAdd = value;
        }
    }

    //범용 변수
    int totalMonsterCount;

    /// <summary>
    /// remainMonsterCount starts equal to totalMonsterCount in OnMonsterSpawn(int). The
    /// parameterless overload lowers it by one, never below zero; totalMonsterCount is the wave
    /// gauge's denominator.
    /// </summary>
    int remainMonsterCount;
    bool pendingBossKill = false; // 종료 후 보스 처치 여부

	// Use this for initialization
	void Start () 
    {
    }
    
    /// <summary>
    /// Runs every frame from Update. The first condition whose UpdateTimeCondition returns true
    /// triggers CheckMission and ends the loop, so later conditions are skipped that frame.
    /// Recovery conditions deal damage and spawn an item on each pass that reaches them. An empty
    /// list, as after WaitEnd, makes this a no-op.
    /// </summary>
    void CheckConditions()
    {
        if (0 == conditions.Count)
        {
            return;
        }

        foreach (GameClearCondition cond in conditions)
        {
            if (cond.UpdateTimeCondition()) //한개라도 클리어 목표 달성하면 바로 클리어 테스트.
            {
                CheckMission();
                return;
            }

            if (cond.m_eClearConditionType == Type_ClearCondition.Recovery)
            {
                cond.DoDamage();
                cond.SpawnItem();
            }
        }
    }



    ///////////////////////////// 스테이지 당 클리어 조건(최대2개) /////////////////////////////
    public void Init(DBC_Attribute_Stage stage)
    {
        // Conditions are appended to the list, and a type value of 0 in the stage data adds
        // nothing. Example: a nonzero ClearCondition01 with ClearCondition02 equal to 0 gives a
        // one-condition stage.
        Stage = stage;

        // 2개의 type을 저장하고 값을 넘기(type이 0값이면 노필요)
        if (stage.ClearCondition01 != 0)
        {
            GameClearCondition test = new GameClearCondition();
            conditions.Add(test);
            test.Init((Type_ClearCondition)stage.ClearCondition01, stage.ConditionValue01, stage.ConditionItem01, stage.ConditionMonster01);
		}

        if (stage.ClearCondition02 != 0)
        {
            GameClearCondition test = new GameClearCondition();
            conditions.Add(test);
            test.Init((Type_ClearCondition)stage.ClearCondition02, stage.ConditionValue02, stage.ConditionItem02, stage.ConditionMonster02);
		}

        // InitUI runs only after both conditions are in the list.
        foreach (GameClearCondition cond in conditions)
        {
            cond.InitUI();
        }

        // Resets the per-stage flags, so a new stage starts in play and uncleared, with the pet
        // revive available and no boss kill pending.
        despawnCount = 0;
        IsClear = false;
        petReviveUsed = false;
        IsMissionEnd = false;
        pendingBossKill = false;
        
        NGUITools.SetActive(Wave_Gauge, true);
        Global.CurrentGameResult.WaveClearScorePlus(Stage);
    }

    void UpdateWaveGauge()
    {
        // Example: 30 despawns out of 40 monsters gives 0.75; more despawns than the total are
        // clamped to a full gauge of 1.
        float sof =  Mathf.Min(1.0f, (float)despawnCount / (float)totalMonsterCount);
        UWaveGauge gauge = Wave_Gauge.GetComponent<UWaveGauge>();
        if (null != gauge)
        {
            gauge.SetRate(sof);
        }
    }

    public void IncreaseDespawnCount()
    {
        despawnCount++;

        if (null != GameStageManager.Instance.Get_WaveManager)
        {
            // Remaining is the wave manager's spawn count minus despawns, and the info label
            // appears only when 1 to 3 are left. Example: 20 spawned and 18 despawned gives rCnt
            // 2, and the message is formatted with 2; at 0 nothing is shown.
            int rCnt = GameStageManager.Instance.Get_WaveManager.getSpawnCount() - despawnCount;

            if (rCnt <= 3 && rCnt > 0)
            {
                GameObject sceneGame = GameObject.Find("SceneGame");
                if (null != sceneGame)
                {
                    SceneGame scene = sceneGame.GetComponent<SceneGame>();
                    if (null != scene)
                    {
                        string info = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_275), rCnt);
                        scene.SetInfoLabel(info);
                    }
                }
            }
        }

        UpdateWaveGauge();
    }

    //기본 게임 클리어 체크(그 외 업적, 아이템 습득 조건 등에 의해 발동하는 미션)
    public void CheckMission()
    {
        // With one condition, any call ends the mission without reading IsComplete; WaitEnd later
        // decides IsClear from that flag. With two conditions, both must be complete. With zero,
        // nothing happens.
        bool isAllClear = false;
        //1개일땐 1개 완료로
        if (conditions.Count == 1)
        {
            isAllClear = true;
        }
        //2개일땐 2개 완료로
        else if (conditions.Count == 2)
        {
            if (conditions[0].IsComplete == true && conditions[1].IsComplete == true)
            {
                isAllClear = true;
            }
        }


        if (isAllClear == true)
        {
            // IsMissionEnd is set at once, so score, item, rune and rescue events stop counting
            // and OnBossKill defers, while WaitEnd runs one second later through Invoke.
            IsMissionEnd = true;
            Invoke("WaitEnd", 1.0f);
        }
    }

    //무조건 종료처리만(클리어/실패상관없이)
    void WaitEnd()
    {
        //펫 승리시(다른 종료와 있어야할 요소도 최종 승패 판단하기 전에 들어가서 따로 둠)
        if (null != GameStageManager.Instance.Get_DropPet)
        {
            GameStageManager.Instance.Get_DropPet.ChangeState(eState.PET_VICTORY, 0);
        }

        if (null != GameStageManager.Instance.GetSpecialStageManager) // 오늘의 주문서 모드는 성공 처리
        {
            IsClear = true;
        }
        else
        {
            // Outside special-stage mode, an empty list returns here before any player cleanup or
            // result UI. A second call after conditions.Clear() therefore does nothing in normal
            // mode.
            if (conditions.Count == 0)
            {
                return;
            }

            if (conditions.Count == 1)
            {
                IsClear = conditions[0].IsComplete;
                conditions[0].OnDestroyEffect();
            }
            else if (conditions.Count == 2)
            {
                // Both conditions must have IsComplete set for a two-condition stage to count as cleared.
                IsClear = conditions[0].IsComplete & conditions[1].IsComplete;
                conditions[0].OnDestroyEffect();
                conditions[1].OnDestroyEffect();
            }
        }

        // Player cleanup runs for both outcomes: debuffs and the target effect are removed, and
        // special mode is switched off with its gauge reinitialised.
        PlayerActor playerActor = Global.GetPlayerActor();

        //펫스킬에 의해 time off되어있으니..buff삭제후 시간 켜줌.
        playerActor.GetSkill().Debuff.RemoveAll();
        playerActor.RemoveTargetEffect();

		if (true == playerActor.IsSpecialMode())
		{
			playerActor.SetSpecialMode(false);

			GameObject UIGameRoot = GameObject.Find("UIGameRoot");
			if (null != UIGameRoot)
			{
				GameObject obj = Global.FindChildObject(UIGameRoot, "SpecialGauge");
				if (null != obj)
				{
					USpecialGauge gauge = obj.GetComponent<USpecialGauge>();
					if (null != gauge)
					{
						gauge.Init();
					}

				}
			}
		}

        //각종 조건등을
        conditions.Clear();
        
        // 지속성 스킬 효과 삭제.
        if (null != GameStageManager.Instance.Get_WaveManager)
        {
            GameStageManager.Instance.Get_WaveManager.EgameOver();
        }

        GameStageManager.Instance.StopBGM();


        // Without a SceneGame, the outcome is already stored in IsClear, but no success or failure
        // screen is shown.
        GameObject game = GameObject.Find("SceneGame");
        if (null == game) {
	        return;
        }
        SceneGame scenegame = game.GetComponent<SceneGame>();
        if (null == scenegame) {
	        return;
        }



        if (IsClear) //성공
        {
            // A special-stage clear shows nothing here. A normal clear shows the success screen
            // and starts the bonus stage with the stage's bonus count and drop IDs.
            if (null == GameStageManager.Instance.GetSpecialStageManager)
            {
                scenegame.ShowMissionSuccess();
                GameBonusStageManager.Instance.Init(Stage.Bonus_Count, Stage.Bonus_DropCountID, Stage.Bonus_DropID);
            }
        }
        else //실패
        {
            // Failure shows the fail screen, plays the boss-exit camera and the defeat animation,
            // then sends the finish report four seconds later through GameOverOKEvent.
            scenegame.ShowMissionFail();

            MoveCamera camera = Camera.main.GetComponent<MoveCamera>();
            if (null != camera)
            {
                camera.GameOver(true); // 보스 퇴장연출
            }

            Global.GetPlayerActor().SetAni(PlayerActor.State.DEFEAT);

            GameSoundManager.Instance.PlaySFX("Ending_Failed", false);
            Invoke("GameOverOKEvent", 4.0f);
        }
    }


    public void OnPlayerDead()
    {
        // Ignored once the mission has ended or been cleared, so a death during WaitEnd's
        // one-second delay or after a clear does nothing. Otherwise the method claims the end
        // itself by setting IsMissionEnd.
        if (IsMissionEnd == true)
        {
            return;
        }
        if (IsClear == true)
        {
            return;
        }

        IsMissionEnd = true;

        MoveCamera camera = Camera.main.GetComponent<MoveCamera>();
        if (null != camera)
        {
            camera.GameOver(true); // 보스 퇴장연출
        }

        PlayerActor playerActor = Global.GetPlayerActor();
        if (null != playerActor)
        {
            playerActor.RemoveTargetEffect();

			if (true == playerActor.IsSpecialMode())
			{
				playerActor.SetSpecialMode(false);

				playerActor.GetGaugeSkill().Destory();

				GameObject UIGameRoot = GameObject.Find("UIGameRoot");
				if (null == UIGameRoot) {
					// These early returns leave the whole method, not just the gauge lookup. They
					// also skip imortal, SpecialEnding, the pet revive and the game-over flow.
					return;
				}
				GameObject obj = Global.FindChildObject(UIGameRoot, "SpecialGauge");
				if (null == obj) {
					return;
				}
			}

            // Makes the player invulnerable during the end sequence. It is reached only when
            // special mode was off or the gauge lookups above succeeded.
            playerActor.imortal = true;
        }

        // Recv_Relay and SpecialRelay set this back to false when play resumes.
        GameStageManager.Instance.SpecialEnding = true;

        // 펫 부활 발동 체크(펫 기획스킬 13index)
        PetActor petActor = GameStageManager.Instance.Get_DropPet;
        // A pet whose first skill has Skill_Factor 13 takes over once per stage. The pet enters
        // its skill state and the method returns with IsMissionEnd still true, skipping the fail
        // screen and the continue flow.
        if (null != petActor && false == petReviveUsed)
        {
            DBC_Attribute_PetSkill skillAttribute = DBC_Attribute_PetSkill.GetById(petActor.PetData.SkillID01);
            if (null != skillAttribute && skillAttribute.Skill_Factor == 13)
            {
                petActor.ChangeState(eState.PET_SKILL, 0);
                petReviveUsed = true;
                return;
            }
        }

        SceneGame scene = Global.FindGameScene();
        if (null == scene)
        {
            return;
        }

        scene.ShowMissionFail();

        //기본 컨티뉴...패배..스테이지 클리어 조건이 없다.
        GameStageManager.Instance.StopBGM();

        GameSoundManager.Instance.PlaySFX("Ending_Failed", false);

        scene.ShowGameOver();

        // Normal mode offers a continue after two seconds if the player can pay. Special-stage
        // mode offers the relay UI if another character can be added; otherwise it ends the wave
        // manager and reports the finish.
        if (null == GameStageManager.Instance.GetSpecialStageManager)
        {
            // A continue costs 4 crystals, or 2 on RelayDay while Global.NetWorkIsDoneDailyEvent is false. Players with
            // fewer crystals go straight to the game-over report.
            int contueP = 4;
            if (Type_DailyEvent.RelayDay == Global.DailyEventType)
            {
                if (Global.NetWorkIsDoneDailyEvent == false)
                {
                    contueP = 2;
                }
            }

            if (Global.CurrentPlayerInfo.user.Crystal >= contueP)
            {
                Invoke("OnContinueUI", 2.0f);
            }
            else
            {
                Invoke("GameOverOKEvent", 2.0f);
            }
        }
        else
        {
            if (true == GameStageManager.Instance.GetSpecialStageManager.IsAddableChar())
            {
                //스페셜 승리 및 실패 여부에 따라 UI전환.    
                Invoke("ShowSpecialRelayUI", 2.0f);
            }
            else
            {
                if (null != GameStageManager.Instance.Get_WaveManager)
                {
                    GameStageManager.Instance.Get_WaveManager.EgameOver();
                }
                Invoke("GameOverOKEvent", 2.0f);
            }
        }
    }

    void OnPurchaseContinue()
    {
        OnPurchaseDefault(true);
    }

    void ShowSpecialRelayUI()
    {
		SceneGame scene = Global.FindGameScene();
		if (null == scene) {
			return;
		}
        scene.ShowSpecialRelay();
    }

    void OnContinueUI()
    {
        // Pauses the game by setting timeScale to 0 before the continue box opens; ContinueOKEvent
        // and ContinueCancelEvent handle its two answers.
        Time.timeScale = 0;

		SceneGame scene = Global.FindGameScene();
		if (null == scene) {
			return;
		}

        scene.OnMessageBox(MessageBoxType.Cont, ContinueOKEvent, ContinueCancelEvent, null);
    }

    public void OnPurchaseDefault(bool bContinue)
    {
        // Pauses the game and opens a purchase dialog whose confirm buys crystals through
        // PurchaseDefaultCrystalOK. For a continue, cancelling reports the finish; otherwise
        // cancelling does nothing. Is_Continue_Purchase is updated only when a scene exists.
        Time.timeScale = 0;
        SceneGame scene = Global.FindGameScene();
        if (null != scene)
        {

            if (bContinue)
            {
                scene.OnPurchaseDlg(PurchaseType.Cont, GameOverOKEvent, PurchaseDefaultCrystalOK);
                Is_Continue_Purchase = true;
            }
            else
            {
                scene.OnPurchaseDlg(PurchaseType.Relei, OnPurchaseCancel, PurchaseDefaultCrystalOK);
                Is_Continue_Purchase = false;
            }
        }
    }

    void OnPurchaseCancel()
    {
    }

    void OnMissionFailUI()
    {
        GameNetSendWrapperManager.Instance.SendFinish(IsClear);
    }

    public void OnMissionSuccessUI()
    {
        GameNetSendWrapperManager.Instance.SendFinish(IsClear);
    }

    void ContinueOKEvent()
    {
        // Sends the relay request only when a SceneGame object with its component exists.
        GameObject sceneGame = GameObject.Find("SceneGame");
        if (null == sceneGame) {
            return;
        }
        SceneGame scene = sceneGame.GetComponent<SceneGame>();
        if (null == scene) {
            return;
        }

        GameNetSendWrapperManager.Instance.SendRelay();
    }

    void ContinueCancelEvent()
    {
        // Declining the continue clears IsComplete on any remaining conditions, then asks the
        // player to confirm the exit. OK reports the finish, while cancel goes back through
        // GameOverCancelEvent to the continue box, so the two boxes can alternate until one is
        // accepted.
        foreach (GameClearCondition condition in conditions)
        {
            condition.IsComplete = false;
        }
        SceneGame scene = Global.FindGameScene();
        scene.OnMessageBox(MessageBoxType.Relay_Exit, GameOverOKEvent, GameOverCancelEvent, null);
    }

    //절대 NetRecv타지 않는 곳에서 사용.
    public void Recv_Relay()
    {
        GameObject sceneGame = GameObject.Find("SceneGame");
        if (null == sceneGame) {
            return;
        }
        SceneGame scene = sceneGame.GetComponent<SceneGame>();
        if (null == scene) {
            return;
        }

        // Refills HP to the maximum, then restores the boss BGM if a first boss actor exists, or
        // the normal BGM otherwise. With no wave manager or actor manager, the music is left as it
        // is.
        Global.CurrentPlayerAttribute.CurrentCharHP = Global.CurrentPlayerAttribute.MaxCharHP;
        Global.CurrentPlayerAttribute.UpdateHP();

        if (null != GameStageManager.Instance.Get_WaveManager && null != GameStageManager.Instance.Get_WaveManager.actorMng)
        {
            if (null != GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors && GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors.Count > 0)
            {
                GameStageManager.Instance.EnableBossBGM(GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors[0], true);
            }
            else
            {
                GameStageManager.Instance.StartBGM();
            }
        }

        // IsMissionEnd must be false before the pending boss kill is replayed; otherwise
        // OnBossKill would only set pendingBossKill again.
        IsMissionEnd = false;
        scene.HideGameOver();

        if (true == pendingBossKill)
        {
            OnBossKill();
        }

        PlayerActor playerActor = Global.GetPlayerActor();
        if (null != playerActor)
        {
            // Class 5 is cast to PlayerEri, so any actor whose Charactor.Class is 5 must be a PlayerEri.
            if ((int)Type_Class.Eri == playerActor.Charactor.Class)
            {
                playerActor.imortal = true;
                ((PlayerEri)playerActor).InitWeapon();
                playerActor.Stand();
            }

            MoveCamera camera = Camera.main.GetComponent<MoveCamera>();
            if (null != camera)
            {
                camera.GameOver(false);
            }

            GameStageManager.Instance.SpecialEnding = false;
            // Restarts play with a three-second relay start on the player and a matching
            // three-second countdown in the scene.
            playerActor.OnRelayStart(3.0f, true);
            scene.InitCountUI(3.0f);
            scene.ResetAutoAttack();
        }
    }

    //절대 NetRecv타지 않는 곳에서 사용.
    public void SpecialRelay()
    {
        SceneGame scene = Global.FindGameScene();
        if (null == scene)
        {
            return;
        }

        // Unlike Recv_Relay, this does not refill HP. BGM restarts only when no actors remain or
        // the first boss's BossTypeCheck is true; otherwise the current music is left.
        if (null != GameStageManager.Instance.Get_WaveManager && null != GameStageManager.Instance.Get_WaveManager.actorMng)
        {
            if (false == GameStageManager.Instance.Get_WaveManager.actorMng.IsActorExist())
            {
                GameStageManager.Instance.StartBGM();
            }
            else if (null != GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors && GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors.Count > 0 
                        && GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors[0].Attribute_Boss.BossTypeCheck)
            {
                GameStageManager.Instance.StartBGM();
            }
        }

        IsMissionEnd = false;
        scene.HideGameOver();

        if (true == pendingBossKill)
        {
            OnBossKill();
        }

        PlayerActor playerActor = Global.GetPlayerActor();
        if (null != playerActor)
        {
            MoveCamera camera = Camera.main.GetComponent<MoveCamera>();
            if (null != camera)
            {
                camera.GameOver(false);
            }

            GameStageManager.Instance.SpecialEnding = false;
            playerActor.OnRelayStart(3.0f, true);
            scene.ResetAutoAttack();
            scene.InitCountUI(3.0f);
        }
    }

    public void GameOverOKEvent()
    {
        // Reports the final result with IsClear. It is the callback after a failure, a confirmed
        // exit and a cancelled continue purchase.
        GameNetSendWrapperManager.Instance.SendFinish(IsClear);
    }

    public void PurchaseDefaultCrystalOK() {
        string temp_sid = string.Empty;
        temp_sid = "aos_crystal_buy_10";
        // Looks up the store entry by its product ID and starts the billing purchase with the
        // entry's numeric ID; nothing happens if no entry is returned.
        DBC_Store_List store_list = DBC_Store_List.First(d => d.ProductID == temp_sid);
        if (null != store_list)
        {
            int BID = 0;
            BID = store_list.ID;
            GameBillingManager.Instance.PurchaseProduct(BID);
        }
    }


    public void OnPurchaseSuccess() 
    {
        // After a successful continue purchase, reopens a continue box with the same OK and cancel
        // handlers; other purchases need no follow-up here.
        if (Is_Continue_Purchase)
        {
            SceneGame scene = Global.FindGameScene();
            if (null == scene)
            {
                return;
            }
            scene.OnMessageBox(MessageBoxType.Relay_Gun, ContinueOKEvent, ContinueCancelEvent, null);
        }
    }

    void GameOverCancelEvent()
    {
        // Returns from the exit confirmation to the continue box, which pauses time again.
        OnContinueUI();
    }

    public void SpecialResultOK() 
    {
        // Resumes time, resets the special result order in the scene, then sends the rank request;
        // nothing is sent without a scene.
        Time.timeScale = 1;

        SceneGame sceneGame = Global.FindGameScene();
        if (sceneGame == null)
        {
            return;
        }

        sceneGame.OnSpecialResultOrderInit();

        GameNetSendWrapperManager.Instance.SendRank();
    }

    /// <summary>
    /// Read by OnGameResultOK; it allows one score boast per result, tracked by BoastChecked.
    /// </summary>
    bool scoreBoastEnabled = false;
    public bool ScoreBoastEnabled
    {
        get
        {
            return scoreBoastEnabled;
        }
        set
        {
            scoreBoastEnabled = value;
        }
    }

    /// <summary>
    /// Recv_GameFinish resets this to false. It is set when a boast has been shown or skipped, so
    /// the score boast is offered at most once.
    /// </summary>
    bool boastChecked = false;
    public bool BoastChecked
    {
        get
        {
            return boastChecked;
        }
        set
        {
            boastChecked = value;
        }
    }

    string boastMessage;
    public string BoastMessage
    {
        get
        {
            return boastMessage;
        }
        set
        {
            boastMessage = value;
        }
    }

    // 박스 제거 후 하단으로 보내주기 때문에 UI를 그려주는 함수.
    public void OnGameResultOK()
    {
        GameObject game = GameObject.Find("SceneGame");
        if (null == game) {
            return;
        }
        SceneGame scene = game.GetComponent<SceneGame>();
        if (null == scene) {
            return;
        }

        // Boasts are offered in order, at most one per call: first the first-clear boast, then the
        // score boast. When the scene reports a boast shown, the method returns before time
        // resumes, and a shown clear boast also sets BoastChecked, which suppresses the score
        // boast. Only when no boast is shown does time resume and a video ad play.
        if ( clearBoastShown == false && isFirstClear == true)
        {
            clearBoastShown = true;
            if ( scene.OnClearBoast() )
            {
                BoastChecked = true;
                return;
            }
        }

        if (ScoreBoastEnabled == true && BoastChecked == false)
        {
            BoastChecked = true;
            if ( scene.ScoreBoast() )
            {
                return;
            }
        }
        Time.timeScale = 1;
        Debug.Log("SpecialResultOK  SpecialResultOK");
		GameAdsManager.Instance.ShowVideoAd();
    }

    // 행동 완료 후  일반모드에 따라 베스트 스코어 및 클리어 여부 갱신을 반영한 UI표시
    public void Recv_GameFinish(int score_add, int gold_add, bool clear_first)
    {
        SceneGame sceneGame = Global.FindGameScene();
        if (sceneGame == null)
        {
            return;
        }

        // Every finish re-arms the score boast check.
        BoastChecked = false;

        if (null == GameStageManager.Instance.GetSpecialStageManager) // 일반 모드라면 승패 직접반영
        {
            

            // isFirstClear follows the server's clear_first flag only on a clear; a failure never
            // counts as a first clear.
            if (false == IsClear) 
            {
                isFirstClear = false;
            }
            else
            {
                isFirstClear = clear_first;
                clearBoastShown = false;
            }

            if (IsClear)
            {
                // When the result holds keys, the figures are stored and a stage summon request is
                // sent instead of showing the result now. Example: KeyCount 2 sends
                // REQ_StageSummon with this stage's ID, while KeyCount 0 calls OnMissionResult
                // directly.
                int KeyCount = Global.CurrentGameResult.GetKeyCount();
                if (KeyCount > 0)
                {
                    scoreAdd = score_add;
                    goldAdd = gold_add;
                    
                    Protocol.REQ_StageSummon packet = new Protocol.REQ_StageSummon();
                    packet.StageID = Stage.ID;
                    NetSendManager.Instance.RequestStageSummon(packet);
                }
                else
                {
                    sceneGame.OnMissionResult(IsClear, score_add, gold_add);
                }
            }
            else
            {
                sceneGame.OnMissionResult(IsClear, score_add, gold_add);
            }
        }
        else //오늘의 주문서방식
        {
            // Special mode uses the same key rule, but its no-key path sets BoastChecked, so no
            // score boast follows the special result.
            int KeyCount = Global.CurrentGameResult.GetKeyCount();
            if (KeyCount > 0)
            {
                scoreAdd = score_add;
                goldAdd = gold_add;
                
                Protocol.REQ_StageSummon packet = new Protocol.REQ_StageSummon();
                packet.StageID = Stage.ID;
                NetSendManager.Instance.RequestStageSummon(packet);
            }
            else
            {
                BoastChecked = true;
                sceneGame.OnSpecialResult(score_add, gold_add);
            }
        }
    }


    public void OnScore(int v)
    {
        // Score updates are dropped after the mission ends, and only a ScoreLimit condition
        // receives them.
        if (IsMissionEnd == true)
        {
            return;
        }


        GameClearCondition cond = GetCondition(Type_ClearCondition.ScoreLimit);
        if (null != cond)
        {
            cond.UpdateUI(v);
        }
    }

    public void OnMonsterSpawn(int v)
    {
        // Sets both counts to v, pushes v to the AllKill, Recovery and BossKill condition
        // displays, and refreshes the gauge with the new denominator.
        totalMonsterCount = v;
        remainMonsterCount = v;

        // 클리어 조건용 몬스터 수
        GameClearCondition needMonter = GetCondition(Type_ClearCondition.AllKill);
        if (null != needMonter)
        {
            needMonter.UpdateUI(v);
        }

        needMonter = GetCondition(Type_ClearCondition.Recovery);
        if (null != needMonter)
        {
            needMonter.UpdateUI(v);
        }

        needMonter = GetCondition(Type_ClearCondition.BossKill);
        if (null != needMonter)
        {
            needMonter.UpdateUI(v);
        }


        needMonter = GetCondition(Type_ClearCondition.ScoreLimit);
        if (null != needMonter)
        {
            // The ScoreLimit condition gets the remaining count in m_ClearConditionCount before SetClearValue runs.
            needMonter.m_ClearConditionCount = remainMonsterCount;
            needMonter.SetClearValue(v);
        }

        UpdateWaveGauge();
    }

    public void OnMonsterSpawn()
    {
        // Example: a remaining count of 5 becomes 4, and at 0 it stays 0. The ScoreLimit condition
        // gets the new remaining count as both its count and its clear value. The wave gauge is
        // not refreshed here.
        remainMonsterCount = Mathf.Max(0, remainMonsterCount - 1);


        // 클리어 조건용 몬스터 수
        GameClearCondition needMonter = GetCondition(Type_ClearCondition.AllKill);
        if (null != needMonter)
        {
            needMonter.UpdateUI(remainMonsterCount);
        }

        needMonter = GetCondition(Type_ClearCondition.Recovery);
        if (null != needMonter)
        {
            needMonter.UpdateUI(remainMonsterCount);
        }

        needMonter = GetCondition(Type_ClearCondition.BossKill);
        if (null != needMonter)
        {
            needMonter.UpdateUI(remainMonsterCount);
        }


        needMonter = GetCondition(Type_ClearCondition.ScoreLimit);
        if (null != needMonter)
        {
            needMonter.m_ClearConditionCount = remainMonsterCount;
            needMonter.SetClearValue(remainMonsterCount);
        }
    }

    // 쓰러짐
    public void OnMonsterKill(GameActor entity)
    {
        // Kills without spawn data are ignored entirely. Unlike score, item, rune and rescue
        // events, kills still count after the mission has ended, as long as the conditions remain
        // in the list.
        if (null == entity ||
            null == entity.SpawnData)
        {
            return;
        }

        // 전체 몬스터 타입 별 카운트
        GameClearCondition killMonter = GetCondition(Type_ClearCondition.KillCount);
        // KillCount counts every kill, whatever the monster type.
        if (null != killMonter)
        {
            killMonter.IncreaseValue();
        }

        killMonter = GetCondition(Type_ClearCondition.ClearTarget);
        if (null != killMonter)
        {
            // ClearTarget counts only kills whose NPC data ID matches the condition's
            // m_nExceptionKillID.
            if (killMonter.m_nExceptionKillID == entity.GetNPCData().ID)
            {
                killMonter.IncreaseValue();
            }
        }
    }

    public void OnRescue()
    {
        // Rescues after the mission ends are ignored; each rescue advances the Kidnap condition by
        // one.
        if (IsMissionEnd == true)
        {
            return;
        }
        GameClearCondition killMonter = GetCondition(Type_ClearCondition.Kidnap);
        if (null != killMonter)
        {
            killMonter.IncreaseValue();
        }
    }

    public void OnBossKill()
    {
        if (null != GameStageManager.Instance.GetSpecialStageManager) // 오늘의 주문서 임무 성공 혹은 실패 체크. 보스 DPS 측정 방식.
        {
            // In special-stage mode a boss kill only sets IsStop on the wave manager and never touches the
            // clear conditions. This happens even while the mission has ended.
            GameStageManager.Instance.Get_WaveManager.IsStop = true;
            return;
        }

        // A boss killed after the mission ended is remembered and replayed by Recv_Relay or
        // SpecialRelay once play resumes.
        if (IsMissionEnd == true)
        {
            pendingBossKill = true;
            return;
        }

        // 보스 처치

        GameClearCondition killMonter = GetCondition(Type_ClearCondition.BossKill);
        // A BossKill condition completes immediately and asks CheckMission to end the mission.
        if (null != killMonter)
        {
            killMonter.IsComplete = true;
            CheckMission();
        }
    }

    //일반 스테이지
    public void OnWaveEnd()
    {
        // A wave end marks AllKill complete and calls WaitEnd directly, without CheckMission's
        // one-second delay and without setting IsMissionEnd.
        GameClearCondition cond = GetCondition(Type_ClearCondition.AllKill);
        if (null != cond)
        {
            cond.IsComplete = true;
        }

        cond = GetCondition(Type_ClearCondition.TimeLimit_Failed); // DPS는 시간초과되면 실패
        if (null != cond && false == cond.m_IsFailed)
        {
            // A wave that ends before the time runs out meets TimeLimit_Failed; once the time has
            // run out (m_IsFailed) it stays failed.
            cond.IsComplete = true;
        }
        
        WaitEnd();
    }


    public void OnSpecialWaveEnd()
    {
        // A special wave end marks every condition met. In special-stage mode WaitEnd forces success anyway.
        foreach (GameClearCondition cond in conditions)
        {
            cond.IsComplete = true;
        }
        WaitEnd();
    }

    // 상자 같은걸 먹었을 때
    public void OnGetItem(Vector3 get_pos)
    {
        // Item pickups after the mission ends are ignored; the ClearItem condition receives the
        // pickup position along with the piece.
        if (IsMissionEnd == true)
        {
            return;
        }

        GameClearCondition cond = GetCondition(Type_ClearCondition.ClearItem);
        if (null != cond)
        {
            cond.IncreasePiece(get_pos);
        }
    }

    public void OnGetRune(int eRune)
    {
        if (IsMissionEnd == true)
        {
            return;
        }

        GameClearCondition cond = GetCondition(Type_ClearCondition.RuneCollect01);
        GameClearCondition cond2 = GetCondition(Type_ClearCondition.RuneCollect02);
        // A rune pickup advances only the rune condition whose item is that rune.
        if (null == cond && null == cond2)
        {
            return;
        }

        if (null != cond && cond.clear_item == eRune)
        {
            cond.IncreaseValue();
        }

        if (null != cond2 && cond2.clear_item == eRune)
        {
            cond2.IncreaseValue();
        }
    }

    /// <summary>
    /// Returns the first condition of the given type, or null when there is none, including after
    /// WaitEnd has cleared the list.
    /// </summary>
    public GameClearCondition GetCondition(Type_ClearCondition e)
    {
        foreach (GameClearCondition condition in conditions)
        {
            if (condition.m_eClearConditionType == e)
            {
                return condition;
            }
        }

        return null;
    }

    public int GetConditionCount()
    {
        return conditions.Count;
    }

    void Update()
    {
        // The only per-frame work: it drives the time-based condition checks.
        CheckConditions();
    }

    /// <summary>The stage being played (the result screens' name for Stage).</summary>
    public DBC_Attribute_Stage CurrentStageData { get { return stage; } }

    /// <summary>True while the stage is still being played.</summary>
    public bool IsEnableGame { get { return !isMissionEnd; } }

    /// <summary>True once the stage ended cleared: the clear screen is showing.</summary>
    public bool bShowGameClear { get { return isMissionEnd && isClear; } }

    /// <summary>The friend ranked right below a new high score (ScoreBoastEnabled is then set).</summary>
    public string ScoreID = string.Empty;

    /// <summary>Set while a goal effect plays; the special gauge refuses to fire meanwhile.</summary>
    public bool bGoalEffect = false;

    public void RefreshUI()
    {
        // Recomputes the wave gauge from the current despawn and total counts.
        UpdateWaveGauge();
    }


    /// <summary>ST23's gauge skill ends without touching any clear condition.</summary>
    public void GreatDrawSuccess()
    {
    }
}
