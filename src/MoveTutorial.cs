/*
 * Runs a scripted tutorial in numbered steps. SetTutorial hides every panel and then runs one
 * step's setup, and Click either moves to the next step or, in steps 5 and 7, goes through
 * sub-stages counted by PlayStep_3. External game events (SpawnActor, ActorAttack, MoveAttack,
 * SpawnLootItem, SpawnBubbleItem, ActorDeath, SetSkillStart, SetSkilEnd, ClearBonus, StageEnd)
 * drive steps 5 and 7 forward. Every prompt reads its text through GetOrderString using the shared
 * Next_Order cursor and then increments it, so the order of calls fixes which message appears.
 * Prompts pause the game through Time.timeScale and accept clicks only after IsClickEnable is set,
 * often by a delayed Invoke; step 8 saves completion and loads the lobby.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoveTutorial : MonoBehaviour
{
  public GameObject UI_Explain = null;
  public GameObject Explain = null;

  public GameObject Move_Indicate = null;
  public GameObject HandlingUI = null;
  public int CurrentStep = 0;
  public GameObject Hight_Center_UI = null;
  public GameObject Explain_Center_UI = null;
  public GameObject Explain_Center_UI_Btn = null;

  public GameObject ExplainSKill_UI = null;
  public GameObject ExplainSKillBtn_UI = null;

  /// <summary>
  /// Message cursor. Each prompt shows the message whose MentOder equals this value and then
  /// increments it, so the texts follow the order of calls. Only SetTutorial(1) resets it, to 1.
  /// </summary>
  private int Next_Order = 0;
  /// <summary>
  /// Gate for Click. Methods that finish showing a prompt set it true, either directly or through a
  /// delayed Invoke, and Click clears it on entry, so one click uses up one prompt.
  /// </summary>
  private bool IsClickEnable = false;
  /// <summary>
  /// Messages for one tutorial type, filled by Init. If no entry matches the cursor, the prompt
  /// shows an empty string.
  /// </summary>
  private List<DBC_Message_Tutorial> Messages = new List<DBC_Message_Tutorial>();
  private GameObject Last_Shot_Actor;
  /// <summary>
  /// Counts clicks within step 1. At 0 a click shows the second intro message through ExplainWorld;
  /// at 1 a click moves on to step 2.
  /// </summary>
  private int m_nCurrentLabel = 0;
  private bool IsMoveLeft = false;
  /// <summary>
  /// Distance walked in the required direction during the step 3 movement drill. It is reset to 0
  /// at each phase change.
  /// </summary>
  private float MoveAccumulationPosition = 0;
  /// <summary>
  /// Player x from the previous tracked frame, so each frame measures only that frame's movement.
  /// </summary>
  private float CurrentXPosition = 0;
  private bool IsMovableEnd = false;
  private bool IsStageEnd = false;
  /// <summary>
  /// Set by ContinueAttack. ClearBonus checks it to decide whether to skip a message number.
  /// </summary>
  private bool IsEndSkipTutorial = false;
  /// <summary>
  /// Set by ClearBonus. Once it is true, SetSkilEnd no longer runs ContinueAttack.
  /// </summary>
  private bool IsContinueAttack = false;
  /// <summary>
  /// Sub-stage counter for step 7. SpawnActor moves it from 0 to 1, and after that each step-7
  /// click that does not end the tutorial adds one. The value selects what the next click and the
  /// spawn callbacks do.
  /// </summary>
  private int PlayStep_3 = 0;
  private bool _SkillExplain = false;
  /// <summary>
  /// Set false in Start and set true by ExplainSkillButton once the skill button prompt is shown.
  /// </summary>
  public bool SkillExplain
  {
    get { return _SkillExplain; }
    set { _SkillExplain = value; }
  }

  /// <summary>
  /// Hides every panel before the first frame, so nothing shows until a step turns it on.
  /// </summary>
  void Awake()
  {
    InitUI();
  }

  /// <summary>
  /// Deactivates all nine tutorial panels. Every step and most callbacks call this first, so a
  /// panel is visible only if the current path turns it back on.
  /// </summary>
  private void InitUI()
  {
    NGUITools.SetActive(UI_Explain, false);
    NGUITools.SetActive(Explain, false);
    NGUITools.SetActive(Move_Indicate, false);
    NGUITools.SetActive(HandlingUI, false);
    NGUITools.SetActive(Hight_Center_UI, false);
    NGUITools.SetActive(Explain_Center_UI, false);
    NGUITools.SetActive(Explain_Center_UI_Btn, false);
    NGUITools.SetActive(ExplainSKill_UI, false);
    NGUITools.SetActive(ExplainSKillBtn_UI, false);

    // The true argument includes inactive children, which matters because the panels were just
    // deactivated.
    UILabel[] labels = base.gameObject.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      switch (labels[i].name.ToString())
      {
        case "Move_Tutorial_Label":
          labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_305);
          break;

        default:
          break;
      }
    }

  }

  void Start()
  {
    SkillExplain = false;
  }

	void Update ()
  {
    PlayerActor player = Global.GetPlayerActor();

    if (player == null)
    {
      return;
    }

    // With timeScale at 0 the animator does not advance on its own. It is ticked with NGUI's
    // RealTime.deltaTime so the player stays animated while a prompt has the game paused.
    if (Time.timeScale == 0)
    {
      Animator animator = player.GetAnim();
      if (animator != null)
      {
        animator.Update(RealTime.deltaTime);
      }
    }
    

    // 이동시 이펙트 위치 조절
    if (CurrentStep == 3)
    {
      // The arrow indicator is active only during the drill. MoveEnd calls InitUI, which
      // deactivates it, and that is what stops the tracking below.
      if (Move_Indicate.activeSelf == true)
      {
        // The arrow sits over the HeadDummy child if there is one, otherwise over the player's
        // root. The point goes from world space to main-camera viewport to GUI-camera world space,
        // and z is flattened to 0 for the UI plane.
        GameObject head = Global.FindChild(player.gameObject, "HeadDummy");
        Vector3 worldPos = player.transform.position;
        if (null != head)
        {
          worldPos = head.transform.position;
        }

        Vector3 viewPos = Camera.main.WorldToViewportPoint(worldPos);
        Camera gUICam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
        viewPos = gUICam.ViewportToWorldPoint(viewPos);
        viewPos.z = 0.0f;
        Move_Indicate.transform.position = viewPos;

        // The hand indicator uses a separate point, half a unit above the player's feet.
        worldPos = player.transform.position;
        worldPos.y += 0.5f;
        viewPos = Camera.main.WorldToViewportPoint(worldPos);
        viewPos = gUICam.ViewportToWorldPoint(viewPos);
        viewPos.z = 0.0f;

        GameTutorialManager.Get.Indicate_Hand_UI.transform.position = viewPos;

        GameObject LeftUI = Global.FindChild(Move_Indicate, "Left");
        GameObject RightUI = Global.FindChild(Move_Indicate, "Right");

        // IsMoveLeft is true in the first half, set by MoveExplain. Here only leftward travel
        // (x decreasing) counts, and the left arrow is shown.
        if (IsMoveLeft == true)
        {
          if (LeftUI != null)
          {
            if (LeftUI.activeSelf == false)
              LeftUI.SetActive(true);
          }

          if (RightUI != null)
          {
            if (RightUI.activeSelf == true)
              RightUI.SetActive(false);
          }

          // Only frames where x decreased add to the total. Rightward frames are ignored, not
          // subtracted.
          if (player.transform.position.x < CurrentXPosition)
          {
            float MoveFactor = Mathf.Abs(CurrentXPosition - player.transform.position.x);
            MoveAccumulationPosition += MoveFactor;
          }

          // The threshold is strictly above 4. For example, moving left 0.5 per frame reaches
          // exactly 4.0 after eight frames, so MoveRight fires on the ninth frame at 4.5.
          if (MoveAccumulationPosition > 4.0f)
          {
            MoveRight();
          }
        }
        else
        {
          // ThirdStep clears IsMovableEnd. While it is false, the right phase mirrors the left
          // phase with the arrows swapped.
          if (IsMovableEnd == false)
          {
            if (LeftUI != null)
            {
              if (LeftUI.activeSelf == true)
                LeftUI.SetActive(false);
            }

            if (RightUI != null)
            {
              if (RightUI.activeSelf == false)
                RightUI.SetActive(true);
            }

            if (player.transform.position.x > CurrentXPosition)
            {
              float MoveFactor = Mathf.Abs(CurrentXPosition - player.transform.position.x);
              MoveAccumulationPosition += MoveFactor;
            }

            // Passing 4.0 to the right ends the drill. MoveEnd shows the next message and hides
            // Move_Indicate, and the total is zeroed so a later drill starts from 0.
            if (MoveAccumulationPosition > 4.0f)
            {
              MoveEnd();
              MoveAccumulationPosition = 0.0f;

              LeftUI.SetActive(false);
              RightUI.SetActive(false);
            }
          }
        }

        // Updated on every tracked frame, including frames with no movement in the required
        // direction.
        CurrentXPosition = player.transform.position.x;
      }
    }
    else if(CurrentStep == 7)
    {
      // In step 7 sub-stage 2, the hand follows the player's feet and the arrow (shown by the
      // sub-stage-1 click) follows the head. The projection is the same as in step 3, with no
      // distance counting.
      if (PlayStep_3 == 2)
      {
        if (GameTutorialManager.Get.Indicate_Hand_UI.activeSelf == true)
        {
          Vector3 worldPos = player.transform.position;
          worldPos.y += 0.5f;
          Vector3 viewPos = Camera.main.WorldToViewportPoint(worldPos);
          Camera gUICam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
          viewPos = gUICam.ViewportToWorldPoint(viewPos);
          viewPos.z = 0.0f;

          GameTutorialManager.Get.Indicate_Hand_UI.transform.position = viewPos;
        }
        
        if (Move_Indicate.activeSelf == true)
        {
          GameObject head = Global.FindChild(player.gameObject, "HeadDummy");
          Vector3 worldPos = player.transform.position;
          if (null != head)
          {
            worldPos = head.transform.position;
          }

          Vector3 viewPos = Camera.main.WorldToViewportPoint(worldPos);
          Camera gUICam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
          viewPos = gUICam.ViewportToWorldPoint(viewPos);
          viewPos.z = 0.0f;

          Move_Indicate.transform.position = viewPos;

        }
      }
    }
  }

	/// <summary>
	/// Loads the messages for tutorial type 1 and clears the three end-of-run flags. CurrentStep,
	/// Next_Order and PlayStep_3 are left to SetTutorial(1) and SeventhStep.
	/// </summary>
	public void Init()
  {
    InitUI();

    int _TutorialType = 1;

    Messages = DBC_Message_Tutorial.Select(d => d.TutorialType == _TutorialType);

    IsEndSkipTutorial = false;
    IsStageEnd = false;
    IsContinueAttack = false;
  }

  /// <summary>
  /// Sets CurrentStep and runs that step's setup after hiding all panels. A step number outside 1
  /// to 8 only hides the panels.
  /// </summary>
  public void SetTutorial(int step)
  {
    InitUI();

    CurrentStep = step;

    switch (step)
    {
      case 1:
        // Only step 1 resets the cursor, so entering at a later step continues from whatever
        // Next_Order holds.
        Next_Order = 1;
        FirstStep();
        break;
      case 2:
        SecondStep();
        break;
      case 3:
        ThirdStep();
        break;
      case 4:
        FourthStep();
        break;
      case 5:
        FifthStep();
        break;
      case 6:
        SixthStep();
        break;
      case 7:
        SeventhStep();
        break;

      case 8:
        // Ends the tutorial. It picks the stage matching these table values at map level 1, falls
        // back to the fixed ID when none matches, saves the completion flag under the enum's name,
        // and switches to the lobby frame through the load scene.
        int _StageTableName = 16;
        int _StageID = 5001;
        DBC_Attribute_Stage stage = DBC_Attribute_Stage.First(d => d.StageTableName == _StageTableName && d.Map_Level == 1);

        if (stage != null)
        {
          Global.CurrentPlayerInfo.selectStageID = stage.ID;
        }
        else
        {
          Global.CurrentPlayerInfo.selectStageID = _StageID;
        }

        GameDataSerializeManager.SetBool(Type_Tutorial.Tuto_Vanhelsing.ToString(), true);
        GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
        break;
      default:
        break;
    }
  }

  /// <summary>
  /// Resumes time, sets the player's bStop and bDestroyFlag, and shows the current message in the
  /// button panel with its first button hidden. One second later EnableExplainBtn reveals the
  /// button, pauses the game and accepts the click. Trace: message 1 is shown and Next_Order
  /// becomes 2; the click shows message 2 through ExplainWorld (Next_Order becomes 3); the next
  /// click enters step 2.
  /// </summary>
  private void FirstStep()
  {
    Time.timeScale = 1;
    PlayerActor _Player = Global.GetPlayerActor();
    if (null != _Player)
    {
      _Player.bStop = true;
      _Player.bDestroyFlag = true;
    }

    // 설명 버튼 활성화
    NGUITools.SetActive(Explain_Center_UI_Btn, true);

    UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
    if (btns.Length > 0)
    {
      GameObject _Highlighter = btns[0].gameObject;
      NGUITools.SetActive(_Highlighter, false);
    }

    m_nCurrentLabel = 0;
    Invoke("EnableExplainBtn", 1.0f);

    Next_Order++;
  }

  /// <summary>
  /// Second intro prompt in step 1, with the same layout as FirstStep. Right after this returns,
  /// Click raises m_nCurrentLabel to 1, which sends the following click to step 2 instead of back
  /// here.
  /// </summary>
  private void ExplainWorld()
  {
    // 설명 버튼 활성화
    NGUITools.SetActive(Explain_Center_UI_Btn, true);

    UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
    if (btns.Length > 0)
    {
      GameObject _Highlighter = btns[0].gameObject;
      NGUITools.SetActive(_Highlighter, false);
    }

    m_nCurrentLabel = 0;
    Next_Order++;

    Invoke("EnableExplainBtn", 1.0f);
  }

  /// <summary>
  /// Delayed finish for most prompts: shows the first button that was hidden earlier, pauses the
  /// game and opens the click gate. Invoke runs on scaled time, so its delay elapses only while
  /// timeScale is above zero.
  /// </summary>
  private void EnableExplainBtn()
  {
    UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
    if (btns.Length > 0)
    {
      GameObject _Highlighter = btns[0].gameObject;
      NGUITools.SetActive(_Highlighter, true);
    }

    Time.timeScale = 0;

    IsClickEnable = true;
  }

  /// <summary>
  /// Shows the explanation panel with its four labels set from UI text rather than the message
  /// table, so this step does not advance Next_Order. The Touch sprite stays hidden and clicks are
  /// refused until Touch_Enable runs two seconds later.
  /// </summary>
  private void SecondStep()
  {
    // 설명 패널 활성화
    NGUITools.SetActive(UI_Explain, true);

    GameObject Touch = Global.FindChild(UI_Explain, "Touch");
    if (null != Touch)
    {
      UISprite Spr = Touch.GetComponent<UISprite>();

      if (null != Spr)
      {
        Spr.enabled = false;
      }
    }

    IsClickEnable = false;

    Invoke("Touch_Enable", 2.0f);

    UILabel[] labels = UI_Explain.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      switch (labels[i].name.ToString())
      {
        case "HP_Label":
          labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT235);
          break;
        case "Mission_Label":
          labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT236);
          break;
        case "Gold_Label":
          labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT237);
          break;
        case "Score_Label":
          labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT238);
          break;
        default:
          break;
      }

    }

  }

  /// <summary>
  /// Reverses SecondStep's lock by showing the Touch sprite and accepting clicks.
  /// </summary>
  private void Touch_Enable()
  {
    GameObject Touch = Global.FindChild(UI_Explain, "Touch");
    if (null != Touch)
    {
      UISprite Spr = Touch.GetComponent<UISprite>();

      if (null != Spr)
      {
        Spr.enabled = true;
      }
    }
    IsClickEnable = true;
  }

  /// <summary>
  /// Shows the next message in the Explain panel, and two seconds later MoveExplain starts the
  /// drill. IsMovableEnd is cleared so Update's right phase can run.
  /// </summary>
  private void ThirdStep()
  {
    IsMovableEnd = false;
    NGUITools.SetActive(Explain, true);

    UILabel[] labels = Explain.GetComponentsInChildren<UILabel>(true);

    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    Next_Order++;
    Invoke("MoveExplain", 2.0f);
  }

  /// <summary>
  /// Starts the left phase: shows the hand at the player's feet and the arrow indicator, pauses
  /// time, records the starting x and clears bStop. In a run from step 1, ThirdStep shows message
  /// 3, this shows 4, MoveRight shows 5 and MoveEnd shows 6.
  /// </summary>
  private void MoveExplain()
  {
    PlayerActor _Player = Global.GetPlayerActor();
    NGUITools.SetActive(GameTutorialManager.Get.Indicate_Hand_UI, true);

    Vector3 worldPos = _Player.transform.position;
    worldPos.y += 0.5f;
    Vector3 viewPos = Camera.main.WorldToViewportPoint(worldPos);
    Camera gUICam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
    viewPos = gUICam.ViewportToWorldPoint(viewPos);
    viewPos.z = 0.0f;

    GameTutorialManager.Get.Indicate_Hand_UI.transform.position = viewPos;
    Time.timeScale = 0;
    IsMoveLeft = true;
    MoveAccumulationPosition = 0.0f;

    UILabel[] labels = Explain.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    NGUITools.SetActive(Move_Indicate, true);

    PlayerActor player = Global.GetPlayerActor();
    if (null != player)
    {
      CurrentXPosition = player.transform.position.x;
      player.bStop = false;
    }

    Next_Order++;
  }

  /// <summary>
  /// Called by Update once leftward travel passes 4. It switches to the right phase, zeroes the
  /// total, pauses again, shows the next message and rebases CurrentXPosition at the current x.
  /// </summary>
  private void MoveRight()
  {
    Time.timeScale = 0;
    IsMoveLeft = false;
    MoveAccumulationPosition = 0.0f;
    UILabel[] labels = Explain.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    NGUITools.SetActive(Move_Indicate, true);

    PlayerActor player = Global.GetPlayerActor();
    if (null != player)
    {
      CurrentXPosition = player.transform.position.x;
      player.bStop = false;
    }

    Next_Order++;
  }

  /// <summary>
  /// Ends the drill. InitUI hides the arrow, which stops Update's tracking, and the hand is hidden
  /// too. The player is stopped and placed at the x midpoint between the camera's
  /// PlayerStartPosition and PlayerEndPostion children, keeping the start marker's y and z; markers
  /// at x -4 and 6 give x 1. The camera is reset, time resumes, and the click gate opens at once,
  /// before the one-second button reveal.
  /// </summary>
  private void MoveEnd()
  {
    InitUI();
    NGUITools.SetActive(GameTutorialManager.Get.Indicate_Hand_UI, false);
    PlayerActor player = Global.GetPlayerActor();
    if (null != player)
    {
      player.bStop = true;
    }

    GameObject CamLeft = Global.FindChild(Camera.main.gameObject, "PlayerStartPosition");
    GameObject CamRight = Global.FindChild(Camera.main.gameObject, "PlayerEndPostion");

    Vector3 xL = CamLeft.transform.position;
    Vector3 xR = CamRight.transform.position;
    Vector3 vMid = (xL + xR) / 2;

    player.transform.position = new Vector3(vMid.x, CamLeft.transform.position.y, CamLeft.transform.position.z);

    MoveCamera camScript = Camera.main.GetComponent<MoveCamera>();

    if(null != camScript)
    {
      camScript.InitializeCamera();
    }

    Time.timeScale = 1;

    // 설명 버튼 활성화
    NGUITools.SetActive(Explain_Center_UI_Btn, true);

    UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
    if (btns.Length > 0)
    {
      GameObject _Highlighter = btns[0].gameObject;
      NGUITools.SetActive(_Highlighter, false);
    }

    IsClickEnable = true;

    Invoke("EnableExplainBtn", 1.0f);

    Next_Order++;
  }

  /// <summary>
  /// Shows the handling panel with the next message. Clicks are accepted immediately, and this step
  /// does not pause the game.
  /// </summary>
  private void FourthStep()
  {
    // 설명 패널 활성화
    NGUITools.SetActive(HandlingUI, true);

    UILabel[] labels = HandlingUI.GetComponentsInChildren<UILabel>(true);

    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    Next_Order++;

    IsClickEnable = true;
  }

  /// <summary>
  /// Begins step 5. If a player exists, it resumes time and clears bDestroyFlag, then shows the
  /// highlight panel with its button hidden. No click is enabled here; step 5 waits for SpawnActor,
  /// ActorAttack or MoveAttack.
  /// </summary>
  private void FifthStep()
  {
    if (null != Global.GetPlayerActor())
    {
      Time.timeScale = 1;
      Global.GetPlayerActor().bDestroyFlag = false;
    }

    // 설명 버튼 활성화
    NGUITools.SetActive(Hight_Center_UI, true);

    UILabel[] labels = Hight_Center_UI.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    UIButton[] btns = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
    if (btns.Length > 0)
    {
      GameObject _Highlighter = btns[0].gameObject;
      NGUITools.SetActive(_Highlighter, false);
    }

    Next_Order++;
  }

  /// <summary>
  /// Called when an actor appears, and stores the actor's object. In step 5 it resumes time, opens
  /// the click gate and puts the actor into ATTACK. In step 7 it drives sub-stages 0 and 1.
  /// </summary>
  public void SpawnActor(GameActor actor)
  {
    Last_Shot_Actor = actor.gameObject;

    if (CurrentStep == 5)
    {
      Time.timeScale = 1;
      IsClickEnable = true;
      if (null != actor)
      {
        actor.ApplyState(eState.ATTACK);
      }
    }
    else if (CurrentStep == 7)
    {
      // Sub-stage 0: shows the next message and moves to sub-stage 1. One second later ShotEnable
      // clears the player's bDestroyFlag.
      if (PlayStep_3 == 0)
      {
        InitUI();

        // 설명 버튼 활성화
        NGUITools.SetActive(Hight_Center_UI, true);

        UILabel[] labels = Hight_Center_UI.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
          if (labels[i].name == "Ment")
          {
            labels[i].text = GetOrderString();
          }
        }

        Next_Order++;

        UIButton[] btns = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
        if (btns.Length > 0)
        {
          GameObject _Highlighter = btns[0].gameObject;
          NGUITools.SetActive(_Highlighter, false);
        }

        PlayStep_3++;

        Invoke("ShotEnable", 1.0f);
      }
      else if (PlayStep_3 == 1)
      {
        // Sub-stage 1: shows the button panel and places Move_Indicate_UI 0.3 units right of and
        // 0.5 units above the start marker in world space. The button becomes clickable after two
        // seconds, and PlayStep_3 stays at 1 until that click.
        InitUI();

        // 설명 버튼 활성화
        NGUITools.SetActive(Explain_Center_UI_Btn, true);

        UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
          if (labels[i].name == "Ment")
          {
            labels[i].text = GetOrderString();
          }
        }

        UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
        if (btns.Length > 0)
        {
          GameObject _Highlighter = btns[0].gameObject;
          NGUITools.SetActive(_Highlighter, false);
        }

        GameObject CamStart = Global.FindChild(Camera.main.gameObject, "PlayerStartPosition");
        if (null != CamStart)
        {
          NGUITools.SetActive(GameTutorialManager.Get.Move_Indicate_UI, true);
          Vector3 worldPos = CamStart.transform.position;
          worldPos.x += 0.3f;
          worldPos.y += 0.5f;
          Vector3 viewPos = Camera.main.WorldToViewportPoint(worldPos);
          Camera gUICam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
          viewPos = gUICam.ViewportToWorldPoint(viewPos);
          viewPos.z = 0.0f;

          GameTutorialManager.Get.Move_Indicate_UI.transform.position = viewPos;
        }

        Invoke("EnableExplainBtn", 2.0f);

        Next_Order++;
      }
    }

    return;
  }

  /// <summary>
  /// Delayed by SpawnActor, and does nothing when no player exists.
  /// </summary>
  private void ShotEnable()
  {
    PlayerActor player = Global.GetPlayerActor();
    if (null != player)
    {
      player.bDestroyFlag = false;
    }
  }

  /// <summary>
  /// In step 7 sub-stage 2 it hides both move indicators. In every step it empties the manager's
  /// Tutorial_Actors list.
  /// </summary>
  public void ActorDeath()
  {
    if (CurrentStep == 7)
    {
      if (PlayStep_3 == 2)
      {
        NGUITools.SetActive(GameTutorialManager.Get.Move_Indicate_UI, false);
        NGUITools.SetActive(Move_Indicate, false);
      }
    }

    GameTutorialManager.Get.Tutorial_Actors.Clear();
  }

  /// <summary>
  /// Acts only in step 7 sub-stage 2. It shows the next message and accepts a click, which moves to
  /// sub-stage 3.
  /// </summary>
  public void SpawnLootItem()
  {
    if (CurrentStep == 7)
    {
      if (PlayStep_3 == 2)
      {
        // 설명 버튼 활성화
        NGUITools.SetActive(Explain_Center_UI_Btn, true);

        UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
          if (labels[i].name == "Ment")
          {
            labels[i].text = GetOrderString();
          }
        }

        UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
        if (btns.Length > 0)
        {
          GameObject _Highlighter = btns[0].gameObject;
          NGUITools.SetActive(_Highlighter, false);
        }

        IsClickEnable = true;
        Invoke("EnableExplainBtn", 1.0f);

        Next_Order++;
      }
    }
  }

  /// <summary>
  /// Acts only in sub-stage 3 and also sets the player's bDestroyFlag. The click that follows
  /// schedules ExplainSkill.
  /// </summary>
  public void SpawnBubbleItem()
  {
    if (CurrentStep == 7)
    {
      if (PlayStep_3 == 3)
      {
        // 설명 버튼 활성화
        NGUITools.SetActive(Explain_Center_UI_Btn, true);

        UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
          if (labels[i].name == "Ment")
          {
            labels[i].text = GetOrderString();
          }
        }

        UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
        if (btns.Length > 0)
        {
          GameObject _Highlighter = btns[0].gameObject;
          NGUITools.SetActive(_Highlighter, false);
        }

        IsClickEnable = true;
        Invoke("EnableExplainBtn", 1.0f);

        Next_Order++;
        
        Global.GetPlayerActor().bDestroyFlag = true;
      }
    }
  }
  /// <summary>
  /// Scheduled two seconds after the sub-stage 3 click. It finds SpecialGauge under UIGameRoot and
  /// returns before any UI change if either is missing. Otherwise it calls IncreaseGauge five
  /// times, shows the skill panel with the next message and opens the click gate.
  /// </summary>
  private void ExplainSkill()
  {
    GameObject UIRoot = GameObject.Find("UIGameRoot");

    if (null == UIRoot)
    {
      return;
    }

    GameObject SpecialGauge = Global.FindChild(UIRoot, "SpecialGauge");

    if (null == SpecialGauge)
    {
      return;
    }

    USpecialGauge Script = SpecialGauge.GetComponent<USpecialGauge>();

    if(null != Script)
    {
      for(int i=0; i<5; ++i)
      {
        Script.IncreaseGauge();
      }
    }

    // 설명 버튼 활성화
    NGUITools.SetActive(Explain_Center_UI_Btn, true);

    UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    NGUITools.SetActive(ExplainSKill_UI, true);

    UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
    if (btns.Length > 0)
    {
      GameObject _Highlighter = btns[0].gameObject;
      NGUITools.SetActive(_Highlighter, false);
    }

    IsClickEnable = true;
    Next_Order++;

    Invoke("EnableExplainBtn", 1.0f);
  }

  /// <summary>
  /// Runs on the sub-stage 4 click. It pauses the game, shows the skill button panel and the next
  /// message, and sets SkillExplain. No click gate is opened, so progress waits for SetSkilEnd to
  /// run ContinueAttack.
  /// </summary>
  private void ExplainSkillButton()
  {
    if (CurrentStep == 7)
    {
      Time.timeScale = 0;
      NGUITools.SetActive(ExplainSKillBtn_UI, true);
      // 설명 버튼 활성화
      NGUITools.SetActive(Explain_Center_UI_Btn, true);

      UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
      for (int i = 0; i < labels.Length; i++)
      {
        if (labels[i].name == "Ment")
        {
          labels[i].text = GetOrderString();
        }
      }


      Next_Order++;

      UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
      if (btns.Length > 0)
      {
        GameObject _Highlighter = btns[0].gameObject;
        NGUITools.SetActive(_Highlighter, false);
      }

      SkillExplain = true;
    }
  }

  /// <summary>
  /// Resumes time, clears bDestroyFlag and hides all panels.
  /// </summary>
  public void SetSkillStart()
  {
    Time.timeScale = 1;
    Global.GetPlayerActor().bDestroyFlag = false;
    InitUI();
  }

  /// <summary>
  /// Skipped once ClearBonus has set IsContinueAttack.
  /// </summary>
  public void SetSkilEnd()
  {
    if (IsContinueAttack == true)
      return;

    ContinueAttack();
  }

  /// <summary>
  /// Shows the next message with clicks enabled, and sets IsEndSkipTutorial so ClearBonus does not
  /// skip a number. The click that follows moves PlayStep_3 from 5 to 6.
  /// </summary>
  private void ContinueAttack()
  {
    IsEndSkipTutorial = true;
    Time.timeScale = 1;

    // 설명 버튼 활성화
    NGUITools.SetActive(Explain_Center_UI_Btn, true);

    UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
    if (btns.Length > 0)
    {
      GameObject _Highlighter = btns[0].gameObject;
      NGUITools.SetActive(_Highlighter, false);
    }

    Invoke("EnableExplainBtn", 2.0f);
    IsClickEnable = true;
    Next_Order++;
  }

  public void ClearBonus()
  {
    // If ContinueAttack never ran, its message number is skipped here, so the same entry is shown
    // either way. Starting from N, either ContinueAttack shows N and this shows N+1, or this skips
    // N and shows N+1.
    if (!IsEndSkipTutorial)
    {
      Time.timeScale = 1;
      Next_Order++;
    }

    // Stops a later SetSkilEnd from running ContinueAttack.
    IsContinueAttack = true;

    NGUITools.SetActive(Explain_Center_UI, true);

    UILabel[] labels = Explain_Center_UI.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    Next_Order++;
  }

  /// <summary>
  /// Shows the final message and sets IsStageEnd. Once the button is enabled two seconds later, a
  /// click in step 5 or 7 goes to SetTutorial(8).
  /// </summary>
  public void StageEnd()
  {
    InitUI();

    // 설명 버튼 활성화
    NGUITools.SetActive(Explain_Center_UI_Btn, true);

    UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    UIButton[] btns = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
    if (btns.Length > 0)
    {
      GameObject _Highlighter = btns[0].gameObject;
      NGUITools.SetActive(_Highlighter, false);
    }

    Invoke("EnableExplainBtn", 2.0f);

    IsStageEnd = true;

    Next_Order++;
  }

  /// <summary>
  /// Step 5 only: shows the next message with the button hidden. One second later
  /// EnableHighlightBtn pauses the game, reveals the button and accepts the click.
  /// </summary>
  public void ActorAttack()
  {
    if (CurrentStep == 5)
    {
      InitUI();

      // 설명 버튼 활성화
      NGUITools.SetActive(Hight_Center_UI, true);

      UILabel[] labels = Hight_Center_UI.GetComponentsInChildren<UILabel>(true);
      for (int i = 0; i < labels.Length; i++)
      {
        if (labels[i].name == "Ment")
        {
          labels[i].text = GetOrderString();
        }
      }

      UIButton[] btns = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
      if (btns.Length > 0)
      {
        GameObject _Highlighter = btns[0].gameObject;
        NGUITools.SetActive(_Highlighter, false);
      }

      Next_Order++;

      Invoke("EnableHighlightBtn", 1.0f);
    }
  }

  /// <summary>
  /// Delayed counterpart of EnableExplainBtn for the highlight panel.
  /// </summary>
  private void EnableHighlightBtn()
  {
    Time.timeScale = 0;
    UIButton[] btns = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
    if (btns.Length > 0)
    {
      GameObject _Highlighter = btns[0].gameObject;
      NGUITools.SetActive(_Highlighter, true);
    }

    IsClickEnable = true;
  }

  /// <summary>
  /// Step 5 variant that pauses at once and shows the button and opens the click gate immediately,
  /// instead of after a delay.
  /// </summary>
  public void MoveAttack()
  {
    if (CurrentStep == 5)
    {
      InitUI();
      Time.timeScale = 0;

      // 설명 버튼 활성화
      NGUITools.SetActive(Hight_Center_UI, true);

      UILabel[] labels = Hight_Center_UI.GetComponentsInChildren<UILabel>(true);
      for (int i = 0; i < labels.Length; i++)
      {
        if (labels[i].name == "Ment")
        {
          labels[i].text = GetOrderString();
        }
      }

      UIButton[] btns = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
      if (btns.Length > 0)
      {
        GameObject _Highlighter = btns[0].gameObject;
        NGUITools.SetActive(_Highlighter, true);
      }

      Next_Order++;

      IsClickEnable = true;
    }
  }

  /// <summary>
  /// Pauses and shows the highlight panel with its button and click gate active at once. The click
  /// then enters step 7.
  /// </summary>
  private void SixthStep()
  {
    Time.timeScale = 0;
    // 설명 버튼 활성화
    NGUITools.SetActive(Hight_Center_UI, true);

    UILabel[] labels = Hight_Center_UI.GetComponentsInChildren<UILabel>(true);
    for (int i = 0; i < labels.Length; i++)
    {
      if (labels[i].name == "Ment")
      {
        labels[i].text = GetOrderString();
      }
    }

    UIButton[] btns = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
    if (btns.Length > 0)
    {
      GameObject _Highlighter = btns[0].gameObject;
      NGUITools.SetActive(_Highlighter, true);
    }

    Next_Order++;

    IsClickEnable = true;
  }

  /// <summary>
  /// Resets the sub-stage counter and resumes time. From here SpawnActor and clicks drive step 7.
  /// </summary>
  private void SeventhStep()
  {
    PlayStep_3 = 0;
    Time.timeScale = 1;

    InitUI();
  }

  /// <summary>
  /// Used by Click to leave most steps. From step 7 it reaches step 8 and the lobby.
  /// </summary>
  private void SetNextStep()
  {
    CurrentStep++;

    SetTutorial(CurrentStep);
  }

  /// <summary>
  /// Returns the Ment_ENG of the first message whose MentOder equals Next_Order, or an empty string
  /// if none has it. It does not change Next_Order; callers increment it.
  /// </summary>
  string GetOrderString()
  {
    DBC_Message_Tutorial _Data = Messages.Find(d => d.MentOder == Next_Order);

    if (_Data == null) return string.Empty;

    return _Data.Ment_ENG;
  }

  public void Click()
  {
    // 클릭 할 수 있을 때만 단계 넘기도록
    if (IsClickEnable == false)
      return;

    // Cleared first, so repeated clicks do nothing until the next prompt opens the gate again.
    IsClickEnable = false;

    // Every accepted click hides all panels and resumes time before deciding what comes next.
    InitUI();
    Time.timeScale = 1;

    // Steps other than 5 and 7 advance one step per click, except for the extra intro click in
    // step 1.
    if (CurrentStep != 5 && CurrentStep != 7)
    {
      if (CurrentStep == 1 && m_nCurrentLabel == 0)
      {
        ExplainWorld();
        m_nCurrentLabel++;
        return;
      }

      SetNextStep();
    }
    else
    {
      // IsStageEnd takes priority over the sub-stage logic in steps 5 and 7.
      if (IsStageEnd == true)
      {
        SetTutorial(8);
        return;
      }

      if (CurrentStep == 7)
      {
        // The two-second delay runs only because time was just resumed above. PlayStep_3 is
        // already 4 when ExplainSkill fires.
        if (PlayStep_3 == 3)
        {
          // 스킬 설명 UI 불러오기
          Invoke("ExplainSkill", 2.0f);
        }
        else if (PlayStep_3 == 4)
        {
          ExplainSkillButton();
        }
        else if(PlayStep_3 == 1)
        {
          // Sub-stage 1 click: releases bStop and shows only the left arrow. Update keeps the
          // arrow over the player while PlayStep_3 is 2.
          PlayerActor _Player = Global.GetPlayerActor();
          if (_Player != null)
            _Player.bStop = false;

          NGUITools.SetActive(Move_Indicate, true);
          GameObject Left = Global.FindChild(Move_Indicate, "Left");
          GameObject Right = Global.FindChild(Move_Indicate, "Right");
          if (Left != null)
          {
            NGUITools.SetActive(Left, true);
          }
          if (Right != null)
          {
            NGUITools.SetActive(Right, false);
          }
        }
        else if (PlayStep_3 == 6)
        {
          // Sub-stage 6 is reached after ContinueAttack's click. This click moves to step 8 and
          // returns before the increment below.
          SetNextStep();
          return;
        }
      }
      // Sub-stages with no branch above only advance here. Every step-7 click that reaches this
      // point moves PlayStep_3 up by one.
      if (CurrentStep == 7)
      {
        PlayStep_3++;
      }
    }
  }
}
