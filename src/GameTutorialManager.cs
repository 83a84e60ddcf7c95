/*
 * Runs the in-game tutorials as a finite state machine keyed by Type_Tutorial, with one state
 * object per tutorial, and shows the talk panel, hand, highlight and indicator widgets they use.
 * OnEnable calls Init, which registers the states, hides every widget and loads the talk rows from
 * DBC_Message_Tutorial grouped by type; Update then ticks the machine each frame. Gameplay code
 * reports spawns, clicks, deaths and similar events through the Set methods, which either
 * re-request the current state or, in the Vanhelsing tutorial, pass the event on to the
 * MoveTutorial component. StateStep and the talk rows are shared between the talk panel and
 * TalkSkip: each click on the talk image either finishes the text, moves to the next step, or ends
 * the tutorial and saves its completion flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameTutorialManager : MonoBehaviour {

    private static GameTutorialManager _instance = null;
    /// <summary>
    /// Lazy singleton accessor. It first looks for an existing component in the scene and only
    /// creates a new GameObject with this component attached when none is found, so repeated calls
    /// return the same instance.
    /// </summary>
    public static GameTutorialManager Get
    {
        get
        {
            if (null == _instance)
            {
                _instance = FindObjectOfType(typeof(GameTutorialManager)) as GameTutorialManager;
                if (null == _instance)
                {
                    var manager = new GameObject("GameSpawnManager");
                    _instance = manager.AddComponent(typeof(GameTutorialManager)) as GameTutorialManager;
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// One-based step within the current tutorial. ChangeState sets it to 1 when a different
    /// tutorial starts, and it is matched against each talk row's MentOder to pick the text and
    /// image.
    /// </summary>
    public int StateStep { get; set; }
    public Type_Tutorial Reserve_State { get; set; }

    protected FSMMachine FSM = new FSMMachine();

    // UI
    public GameObject Talk_Imgae_UI;
    public GameObject MinimapHighlight_UI;

    public GameObject Indicate_UI;
    public GameObject HandUI;

    public GameObject GameActorIndicate_UI;
    public GameObject PlayerMoveIndicate_UI;

    public GameObject Indicate_Hand_UI;
    public GameObject Gauage_Indicate_UI;

    public GameObject Move_Indicate_UI;
    public GameObject MoveTutorial_UI;

    private Vector3 Hand_Base_Pos;
    /// <summary>
    /// Talk rows grouped by tutorial type, filled by InitTalk. A type with no rows has no key, so
    /// lookups must check ContainsKey first.
    /// </summary>
    private Dictionary<Type_Tutorial, List<DBC_Message_Tutorial>> Type_Talk_Datas = new Dictionary<Type_Tutorial, List<DBC_Message_Tutorial>>();

    /// <summary>
    /// Cache of tutorials known to be finished. ChangeState refuses any state that is marked true
    /// here, and fills the cache from the saved flag the first time a finished tutorial is
    /// requested.
    /// </summary>
    private Dictionary<Type_Tutorial, bool> Complete_Dic = new Dictionary<Type_Tutorial, bool>();

    public bool IsSpawn { get; set; }
    public bool IsSpawnActorClick { get; set; }
    public bool IsDeath { get; set; }
    /// <summary>Set by the hero tutorial steps while the player must not lose health.</summary>
    public bool mHealthMode = false;
    /// <summary>
    /// Distinct actors spawned during the current hero tutorial. SetSpawnStep uses the count as a
    /// gate, and SetSpawnActorDeath compares the number of deaths against it.
    /// </summary>
    public List<GameActor> Tutorial_Actors { get; set; }

    /// <summary>
    /// Skills are allowed everywhere except the Vanhelsing tutorial, where the MoveTutorial
    /// component's SkillExplain flag decides. If that component is missing, the result falls
    /// through to true.
    /// </summary>
    public bool IsSkillEnable()
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
            if (null != moveTutorial)
            {
                return moveTutorial.SkillExplain;
            }
        }

        return true;
    }

    /// <summary>
    /// Records a spawned actor during a hero tutorial and, once enough actors exist for the current
    /// step, re-requests the current state. For example, in Eri at step 5 the first two distinct
    /// spawns return early and the third one reaches ChangeState.
    /// </summary>
    public void SetSpawnStep(GameActor actor)
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Kael || 
            GetCurrentState() == Type_Tutorial.Tuto_Victoria ||
            GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ||
            GetCurrentState() == Type_Tutorial.Tuto_Zaha ||
            GetCurrentState() == Type_Tutorial.Tuto_Eri ||
            GetCurrentState() == Type_Tutorial.Tuto_Zyden)
        {
            IsSpawn = true;
            // A repeated report for the same actor returns here, so it neither adds to the count
            // nor advances the state.
            if (!Tutorial_Actors.Contains(actor))
            {
                Tutorial_Actors.Add(actor);
            }
            else
            {
                return;
            }
            if (GetCurrentState() == Type_Tutorial.Tuto_Victoria)
            {
                if (StateStep == 4 || StateStep == 6)
                {
                    if (Tutorial_Actors.Count < 2)
                        return;
                }
            }
            else if (GetCurrentState() == Type_Tutorial.Tuto_Eri)
            {
                if (StateStep == 3)
                {
                    if (Tutorial_Actors.Count < 2)
                        return;

                }
                else if (StateStep == 5)
                {
                    if (Tutorial_Actors.Count < 3)
                        return;
                }
            }
            else if (GetCurrentState() == Type_Tutorial.Tuto_Zyden)
            {
                if (StateStep == 3)
                {
                    if (Tutorial_Actors.Count < 2)
                        return;

                }
                else if (StateStep == 5)
                {
                    if (Tutorial_Actors.Count < 4)
                        return;
                }
            }
            else if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
            {
                MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
                if (null != moveTutorial)
                {
                    moveTutorial.SpawnActor(actor);
                }
            }
            if(GetCurrentState() != Type_Tutorial.Tuto_Vanhelsing)
                ChangeState(GetCurrentState());
        }
    }

    /// <summary>
    /// This method and the Set methods that follow are no-ops outside the Vanhelsing tutorial.
    /// Inside it, each one forwards a single gameplay event to the MoveTutorial component on
    /// MoveTutorial_UI, and does nothing if that component is absent.
    /// </summary>
    public void SetActorAttack()
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
            if (null != moveTutorial)
            {
                moveTutorial.ActorAttack();
            }
        }
    }
    public void SetLootItem()
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
            if (null != moveTutorial)
            {
                moveTutorial.SpawnLootItem();
            }
        }
    }
    public void SetBubbleItem()
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
            if (null != moveTutorial)
            {
                moveTutorial.SpawnBubbleItem();
            }
        }
    }

    public void SetClearBonus()
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
            if (null != moveTutorial)
            {
                moveTutorial.ClearBonus();
            }
        }
    }

    public void SetStageEnd()
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
            if (null != moveTutorial)
            {
                moveTutorial.StageEnd();
            }
        }
    }

    public void SetMoveAttackReady()
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
            if (null != moveTutorial)
            {
                moveTutorial.MoveAttack();
            }
        }
    }
    public void SetSpeclaiSkillStart()
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
            if (null != moveTutorial)
            {
                moveTutorial.SetSkillStart();
            }
        }
    }
    public void SetSpecialSkillEnd()
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
            if (null != moveTutorial)
            {
                moveTutorial.SetSkilEnd();
            }
        }
    }
    /// <summary>
    /// Only moves the MoveTutorial component from step 5 to step 6. Calls made at any other step
    /// are ignored.
    /// </summary>
    public void SetMoveAttack()
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
            if (null != moveTutorial)
            {
                if (moveTutorial.CurrentStep == 5)
                {
                    moveTutorial.SetTutorial(6);
                }
            }
        }
    }

    /// <summary>
    /// Number of deaths reported for actors in Tutorial_Actors. It is reset when it reaches the
    /// list size and in Init.
    /// </summary>
    int Death_Count;

    /// <summary>
    /// Kael and Zaha tutorials only: sets the click flag when the clicked collider part belongs to
    /// a tutorial actor. Once the flag is set, further clicks are ignored until SetSpawnActorDeath
    /// clears it.
    /// </summary>
    public void SetSpawnActorClick(GameObject obj)
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Kael || GetCurrentState() == Type_Tutorial.Tuto_Zaha)
        {
            if (obj == null)
                return;
            if (IsSpawnActorClick)
                return;
            ActorPart part = obj.GetComponent<ActorPart>();
            if (null == part)
                return;
            // The clicked object is a part, so the actor is read from the part's parent object.
            GameActor targetActor = part.parentObject.GetComponent<GameActor>();

            foreach (GameActor actor in Tutorial_Actors)
            {
                if (targetActor == actor)
                {
                    IsSpawnActorClick = true;
                }
            }
            // Runs whether or not the click hit a tutorial actor. Because the state key is
            // unchanged, StateStep is kept as it is.
            ChangeState(GetCurrentState());

        }
    }

    /// <summary>
    /// Counts deaths of tutorial actors and acts once the count reaches the size of the list. For
    /// example, in Zyden with four spawned actors, the fourth death sets IsDeath and re-requests
    /// the state. With an empty list the count check is true on any call.
    /// </summary>
    public void SetSpawnActorDeath(GameActor actor)
    {
        if (GetCurrentState() == Type_Tutorial.Tuto_Kael || GetCurrentState() == Type_Tutorial.Tuto_Victoria 
            || GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ||
            GetCurrentState() == Type_Tutorial.Tuto_Zaha ||
            GetCurrentState() == Type_Tutorial.Tuto_Eri ||
            GetCurrentState() == Type_Tutorial.Tuto_Zyden)
        {
            foreach (GameActor gactor in Tutorial_Actors)
            {
                if (actor == gactor)
                    ++Death_Count;
            }
            if (Death_Count >= Tutorial_Actors.Count)
            {
                // Clearing the click flag and the counter here prepares the next wave of spawns.
                // The actor list itself is left unchanged.
                IsSpawnActorClick = false;
                Death_Count = 0;
                IsDeath = true;
                if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
                {
                    MoveTutorial moveTutorial = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
                    if (null != moveTutorial)
                    {
                        moveTutorial.ActorDeath();
                    }
                }
                else
                {
                    ChangeState(GetCurrentState());
                }
            }
        }
    }

    #region Mono
    void Start()
    {

    }

    /// <summary>
    /// Init runs on every enable, so disabling and re-enabling the object rebuilds the states,
    /// hides the UI and reloads the talk data.
    /// </summary>
    void OnEnable()
    {
        Init();
    }
    void Update()
    {
        FSM.Update();
    }
    #endregion

    /// <summary>
    /// Rebuilds the whole tutorial runtime. The completion cache is cleared so that saved flags are
    /// read again lazily by ChangeState.
    /// </summary>
    public void Init()
    {
        Complete_Dic.Clear();
        FSM.Awake();
        FSM.AddState(new StateTutorialNone(), Type_Tutorial.None);
        FSM.AddState(new StateTutorialLootItem(), Type_Tutorial.Tuto_GetItem);
        FSM.AddState(new StateTutorialBubbleItem(), Type_Tutorial.Tuto_BubbleItem);
        FSM.AddState(new StateTutorialRuneMark(), Type_Tutorial.Tuto_RuneMark);
        FSM.AddState(new StateTutorialJewelMark(), Type_Tutorial.Tuto_JewelMark);
        FSM.AddState(new StateTutorialStarMark(), Type_Tutorial.Tuto_StarMark);
        FSM.AddState(new StateTutorialHeartStage(), Type_Tutorial.Tuto_DropHeart);
        FSM.AddState(new StateTutorialRescueChild(), Type_Tutorial.Tuto_Child);
        FSM.AddState(new StateTutorialVanhelsing(), Type_Tutorial.Tuto_Vanhelsing);
        FSM.AddState(new StateTutorialKael(), Type_Tutorial.Tuto_Kael);
        FSM.AddState(new StateTutorialZaha(), Type_Tutorial.Tuto_Zaha);
        FSM.AddState(new StateTutorialVictoria(), Type_Tutorial.Tuto_Victoria);
        FSM.AddState(new StateTutorialEri(), Type_Tutorial.Tuto_Eri);
        FSM.AddState(new StateTutorialZyden(), Type_Tutorial.Tuto_Zyden);

        // Each monster intro type gets its own StateTutorialMonster instance, so they share
        // behaviour but not the objects themselves.
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_EggGhost);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_EggGhost02);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_Goblin);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_DeathAngel);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_Franken);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_Werwolf);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_Firewall);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_SmallWitch);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_Mirra);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_Zombie);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_FrozenCorpse);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_VirginGhost);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_ChinaGhost);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_LittleGoblin);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_Shield);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_Reaper);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_Yeti);
        FSM.AddState(new StateTutorialMonster(), Type_Tutorial.Intro_Dracula);
        Reserve_State = Type_Tutorial.None;
        IsSpawn = false;
        IsSpawnActorClick = false;
        IsDeath = false;
        Death_Count = 0;
        // A new list replaces the old one, so actors counted before the reset are dropped.
        Tutorial_Actors = new List<GameActor>();
        Tutorial_Actors.Clear();

        InitUI();
        InitTalk();
    }

    public float TypingGap = 5.0f;

    /// <summary>
    /// Hides every tutorial widget. It must run before TypingImageUI because it stores the hand's
    /// starting local position, which TypingImageUI restores each time it shows the hand.
    /// </summary>
    public void InitUI()
    {
        NGUITools.SetActive(Talk_Imgae_UI, false);
        NGUITools.SetActive(MinimapHighlight_UI, false);

        NGUITools.SetActive(Indicate_UI, false);
        NGUITools.SetActive(HandUI, false);

        NGUITools.SetActive(GameActorIndicate_UI, false);
        NGUITools.SetActive(PlayerMoveIndicate_UI, false);

        NGUITools.SetActive(Indicate_Hand_UI, false);
        NGUITools.SetActive(Gauage_Indicate_UI, false);

        NGUITools.SetActive(Move_Indicate_UI, false);
        NGUITools.SetActive(MoveTutorial_UI, false);

        Hand_Base_Pos = HandUI.transform.localPosition;
    }

    /// <summary>
    /// Groups the table rows by their integer TutorialType for values 1 through 36, cast to
    /// Type_Tutorial. Types without rows are left out of the dictionary, so GetStateStepCount
    /// returns 0 for them.
    /// </summary>
    private void InitTalk()
    {
        Type_Talk_Datas.Clear();
        List<DBC_Message_Tutorial> all_list = DBC_Message_Tutorial.Select();
        for (int i = 1; i < 37; i++)
        {
            List<string> talk = new List<string>();
            talk.Clear();
            List<DBC_Message_Tutorial> list = all_list.FindAll(d => d.TutorialType == i);
            if (list.Count > 0)
            {
                Type_Talk_Datas.Add((Type_Tutorial)i, list);
            }
        }
    }

    /// <summary>
    /// Shows the talk panel for the current step. It picks the icon sprite, places the hand back at
    /// its base position, restarts the icon fade, and fills in the step's English text.
    /// </summary>
    public void TypingImageUI(Type_Tutorial e)
    {
        NGUITools.SetActive(Talk_Imgae_UI, true);
        string image_name = "Tut_01";
        switch (e)
        {
            // Vanhelsing chooses its image by step: 4, 5 and 6 map to fixed sprites, and any other
            // step keeps the "Tut_01" default.
            case Type_Tutorial.Tuto_Vanhelsing:
                {
                    if (this.StateStep == 4)
                        image_name = "Tut_09";
                    else if (this.StateStep == 5)
                        image_name = "Tut_08";
                    else if (this.StateStep == 6)
                        image_name = "Tut_10";
                }
                break;
            case Type_Tutorial.Tuto_RuneMark:
                {
                    image_name = "Tut_09";
                }
                break;
            case Type_Tutorial.Tuto_StarMark:
                {
                    image_name = "Tut_10";
                }
                break;
            case Type_Tutorial.Tuto_JewelMark:
                {
                    image_name = "Tut_08";
                }
                break;
            case Type_Tutorial.Tuto_DropHeart:
                {
                    image_name = "Bubble_Heart";
                }
                break;
            case Type_Tutorial.Tuto_Child:
                {
                    image_name = "Tut_11";
                }
                break;
            // Other types take the image from the talk row whose MentOder equals StateStep. A row
            // with an empty Image field, or a type with no rows, keeps the default.
            default:
                {
                    if (this.Type_Talk_Datas.ContainsKey(e))
                    {
                        List<DBC_Message_Tutorial> list = this.Type_Talk_Datas[e];
                        DBC_Message_Tutorial message = list.Find(d => d.MentOder == this.StateStep);
                        if (message != null)
                        {
                            if (!string.IsNullOrEmpty(message.Image))
                                image_name = message.Image;
                        }
                        else
                        {
                            image_name = "Tut_01";
                        }
                    }
                }
                break;
        }

        NGUITools.SetActive(HandUI, true);
        HandUI.transform.localPosition = Hand_Base_Pos;

        // Only the child sprite named "Icon" is changed. Its TweenAlpha is reset and toggled so
        // that the fade plays again on every step.
        UISprite[] sprites = Talk_Imgae_UI.GetComponentsInChildren<UISprite>();
        foreach (UISprite sprite in sprites)
        {
            if (sprite.name.Equals("Icon"))
            {
                sprite.spriteName = image_name;

                TweenAlpha tweenalpha = sprite.gameObject.GetComponent<TweenAlpha>();
                if (null != tweenalpha)
                {
                    tweenalpha.ResetToBeginning();
                    tweenalpha.Toggle();
                }
            }
        }

        if (Type_Talk_Datas.ContainsKey(e))
        {
            UILabel label = Talk_Imgae_UI.GetComponentInChildren<UILabel>();
            DBC_Message_Tutorial message = Type_Talk_Datas[e].Find(d => d.MentOder == StateStep);
            if (message != null)
            {
                // Player input stays locked while the text is shown. TalkSkip unlocks it when a
                // click fills in the text or moves to the next step.
                Global.GetPlayerActor().IsInputLocked = true;
                label.text = message.Ment_ENG;
            }
        }
    }

    IEnumerator UpdateTypeText(string text, UILabel label)
    {
        Global.GetPlayerActor().IsInputLocked = true;
        label.text = string.Empty;
        foreach (char letter in text.ToCharArray())
        {
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(this.TypingGap));
            label.text += letter;
        }
        Global.GetPlayerActor().IsInputLocked = false;
    }

    /// <summary>
    /// Shows the minimap highlight and restarts its fade from the beginning each time it is called.
    /// </summary>
    public void OnMinimapHighlight()
    {
        NGUITools.SetActive(MinimapHighlight_UI, true);

        TweenAlpha tweenalpha = MinimapHighlight_UI.GetComponent<TweenAlpha>();
        if (null != tweenalpha)
        {
            tweenalpha.ResetToBeginning();
            tweenalpha.Toggle();
        }
    }

    public void OffMinimapHighlight()
    {
        NGUITools.SetActive(MinimapHighlight_UI, false);
    }

    /// <summary>
    /// Requests a tutorial state. Guards run in this order: completed tutorials are refused; None
    /// is always accepted; while another tutorial is active, only the same key is accepted; hero
    /// tutorials require a matching player class; saved completion flags are cached and refused;
    /// Vanhelsing runs only on one specific stage.
    /// </summary>
    public virtual void ChangeState(Type_Tutorial state, int arg = 0)
    {
        if (Complete_Dic.ContainsKey(state) && Complete_Dic[state])
        {
            return;
        }
        if (state == Type_Tutorial.None)
        {
            // Leaving to None skips every later check, including the class and save checks.
            FSM.ChangeState(state, arg);
            return;
        }
        if (GetCurrentState() != Type_Tutorial.None)
        {
            if (state != GetCurrentState())
            {
                return;
            }
        }
        PlayerActor player = Global.GetPlayerActor();
        if (state == Type_Tutorial.Tuto_Victoria)
        {
            // The class check is skipped when there is no player actor, so the request goes ahead
            // in that case.
            if (null != player)
            {
                if (player.Charactor.Class != 9)
                    return;
            }
        }
        else if (state == Type_Tutorial.Tuto_Zaha)
        {
            if (null != player)
            {
                if (player.Charactor.Class != 7)
                    return;
            }
        }
        else if (state == Type_Tutorial.Tuto_Kael)
        {
            if (null != player)
            {
                if (player.Charactor.Class != 1)
                    return;
            }
        }
        else if (state == Type_Tutorial.Tuto_Eri)
        {
            if (null != player)
            {
                if (player.Charactor.Class != 5)
                    return;
            }
        }
        else if (state == Type_Tutorial.Tuto_Zyden)
        {
            if (null != player)
            {
                if (player.Charactor.Class != 6)
                    return;
            }
        }

        if (state != Type_Tutorial.Tuto_Vanhelsing)
        {
            // The key is the enum name, matching the key that TalkSkip writes and
            // ResetSaveTutorial clears.
            bool serializeState = GameDataSerializeManager.GetBool(state.ToString(), false);
            if (serializeState)
            {
                Complete_Dic.Add(state, serializeState);
                return;
            }
        }
        else
        {
            if (GameStageManager.Instance.GetCurrentStage().StageTableName != 15)
                return;
        }
        // Re-entering the same state keeps StateStep. TalkSkip relies on this after it increments
        // the step.
        if (GetCurrentState() != state)
        {
            StateStep = 1;
        }
        FSM.ChangeState(state, arg);
    }

    public Type_Tutorial GetCurrentState()
    {
        return FSM.GetCurrentStateKey();
    }

    /// <summary>
    /// None means the current state. That makes None itself impossible to request through this
    /// method.
    /// </summary>
    public FSMTutorialState GetState(Type_Tutorial state = Type_Tutorial.None)
    {
        if (state == Type_Tutorial.None)
        {
            state = GetCurrentState();
        }

        return FSM.GetState(state);
    }

    public void RevertToPreviousState()
    {
        FSM.RevertToPreviousState();
    }

    /// <summary>
    /// Returns the number of talk rows for the tutorial, which TalkSkip treats as the last step. It
    /// returns 0 when the type has no rows.
    /// </summary>
    public int GetStateStepCount(Type_Tutorial e = Type_Tutorial.None)
    {
        if (e == Type_Tutorial.None)
        {
            e = GetCurrentState();
        }
        if (!Type_Talk_Datas.ContainsKey(e))
            return 0;

        return Type_Talk_Datas[e].Count;
    }

    /// <summary>
    /// Clears the in-memory cache and the saved flags for types 1 through 36, so that ChangeState
    /// can start those tutorials again.
    /// </summary>
    public void ResetSaveTutorial()
    {
        Complete_Dic.Clear();
        for (int i = 1; i < 37; i++)
        {
            Type_Tutorial type = (Type_Tutorial)i;
            GameDataSerializeManager.ClearData(type.ToString());
        }
    }

    public void OnClickTalkImage()
    {
        UILabel label = Talk_Imgae_UI.GetComponentInChildren<UILabel>();
        TalkSkip(label);
    }

    /// <summary>
    /// Each click does one thing: it finishes the text if it is incomplete, moves to the next step,
    /// or ends the tutorial. The current state must have talk rows, because the dictionary indexer
    /// throws otherwise.
    /// </summary>
    void TalkSkip(UILabel label)
    {
        Type_Tutorial currentstate = GetCurrentState();
        DBC_Message_Tutorial message = Type_Talk_Datas[currentstate].Find(d => d.MentOder == this.StateStep);
        if (message == null)
            return;
        // When the label does not yet match the full text, running coroutines are stopped and the
        // full text is shown. The step does not advance until the next click.
        if (!label.text.Equals(message.Ment_ENG))
        {
            this.StopAllCoroutines();
            label.text = string.Empty;
            label.text = message.Ment_ENG;
            Global.GetPlayerActor().IsInputLocked = false;
            return;
        }
        // With three rows and StateStep 3, the tutorial switches to None, is marked complete in
        // memory and is saved to disk. With StateStep 2 instead, the next branch raises the step
        // to 3 and re-enters the same state.
        if (Type_Talk_Datas[currentstate].Count == StateStep)
        {
            ChangeState(Type_Tutorial.None);
            if (Complete_Dic.ContainsKey(currentstate))
            {
                Complete_Dic[currentstate] = true;
            }
            else
            {
                Complete_Dic.Add(currentstate, true);
            }
            GameDataSerializeManager.SetBool(currentstate.ToString(), true);
            GameDataSerializeManager.Save();
        }
        else if (Type_Talk_Datas[currentstate].Count > StateStep)
        {
            Global.GetPlayerActor().IsInputLocked = false;
            StateStep++;
            ChangeState(currentstate);
        }
    }

    /// <summary>Set while a tutorial step moves the hero along a pattern; auto attack waits meanwhile.</summary>
    public bool IsTutorialPatternMove { get; set; }
}
