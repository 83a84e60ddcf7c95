/*
 * Tutorial steps for the Eri character, chosen by GameTutorialManager.StateStep each time the
 * state is entered. Each step either pauses the game and shows the Eri typing image, or resumes
 * time and clears the UI. It also locks or frees player movement and skill points, and stops or
 * restarts wave spawns, depending on the manager's IsSpawn and IsDeath flags. If the player is
 * still running RepeatTalkRotation at step 1, the image is put off and Update shows it once that
 * invoke has ended.
 */
using UnityEngine;

public class StateTutorialEri : FSMTutorialState
{
    /// <summary>
    /// False only while step 1 is waiting for RepeatTalkRotation to finish; Update sets it back to
    /// true after showing the image.
    /// </summary>
    private bool m_IsShown = false;
    public override void OnEnter( int arg )
    {
        PlayerActor playerActor = Global.GetPlayerActor();
        switch (GameTutorialManager.Get.StateStep)
        {
            case 1:
                {
                    playerActor.IsLockMove = true;
                    playerActor._igonre_Skill_point = true;
                    GameStageManager.Instance.Get_WaveManager.IsStopSpawn = true;
                    m_IsShown = true;
                    // While RepeatTalkRotation is still invoked the image is deferred, and the
                    // game keeps running until Update sees the invoke end.
                    if (playerActor.IsInvoking("RepeatTalkRotation") == true)
                    {
                        m_IsShown = false;
                    }
                    else
                    {
                        Time.timeScale = 0.0f;
                        GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
                    }
                }
                break;
            case 2:
                GameTutorialManager.Get.InitUI();
                GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
                break;
            case 3:
                // IsSpawn is consumed here: the first entry after it was set pauses and explains,
                // then clears it, so any later entry at this step resumes play instead.
                if (GameTutorialManager.Get.IsSpawn == true)
                {
                    GameStageManager.Instance.Get_WaveManager.IsStopSpawn = true;
                    Time.timeScale = 0.0f;
                    GameTutorialManager.Get.IsSpawn = false;
                    playerActor.IsLockMove = false;
                    playerActor._igonre_Skill_point = false;
                    GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
                }
                else
                {
                    Time.timeScale = 1.0f;
                    GameTutorialManager.Get.InitUI();
                }
                break;
            case 4:
                // IsDeath is consumed the same way: on a death, spawns resume, the tracked
                // tutorial actors are cleared and the player is locked again for the explanation.
                if (GameTutorialManager.Get.IsDeath == true)
                {
                    GameTutorialManager.Get.InitUI();
                    GameStageManager.Instance.Get_WaveManager.IsStopSpawn = false;
                    GameTutorialManager.Get.IsDeath = false;
                    GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
                    GameTutorialManager.Get.Tutorial_Actors.Clear();
                    playerActor.IsLockMove = true;
                    playerActor._igonre_Skill_point = true;
                }
                else
                {
                    Time.timeScale = 1.0f;
                    GameTutorialManager.Get.InitUI();
                }
                break;
            case 5:
                // Deaths are checked before spawns, so when both flags are set only IsDeath is
                // consumed on this entry.
                if (GameTutorialManager.Get.IsDeath == true)
                {
                    GameStageManager.Instance.Get_WaveManager.IsStopSpawn = false;
                    GameTutorialManager.Get.IsDeath = false;
                    GameTutorialManager.Get.Tutorial_Actors.Clear();
                    GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
                }
                else if (GameTutorialManager.Get.IsSpawn == true)
                {
                    GameStageManager.Instance.Get_WaveManager.IsStopSpawn = true;
                    GameTutorialManager.Get.IsSpawn = false;
                    playerActor.IsLockMove = false;
                    playerActor._igonre_Skill_point = false;
                }
                else
                {
                    Time.timeScale = 1.0f;
                    GameTutorialManager.Get.InitUI();
                }
                break;
        }
    }

    public override void Update()
    {
        if (GameTutorialManager.Get.StateStep == 1)
        {
            if (m_IsShown == false)
            {
                PlayerActor playerActor = Global.GetPlayerActor();
                if (playerActor.IsInvoking("RepeatTalkRotation") == false)
                {
                    m_IsShown = true;
                    playerActor.IsLockMove = true;
                    playerActor._igonre_Skill_point = true;
                    Time.timeScale = 0.0f;
                    GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
                }
            }
        }
    }

    public override void Exit()
    {
    }

    public override void UpdateState()
    {
    }

    public virtual void Enter( int arg )
    {
        OnEnter( arg );
    }
}
