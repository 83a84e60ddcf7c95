/*
 * Tutorial steps for the Kael character, picked by GameTutorialManager.StateStep when the state is
 * entered. The step and the manager's IsSpawn, IsDeath and IsSpawnActorClick flags decide what
 * entering does. It either freezes time and shows the Kael typing image, or resumes time, clears
 * the UI and turns on indicators, while locking or freeing the player and stopping or restarting
 * spawns. At steps 3 and 6, Update keeps the indicators pinned above their targets on the GUI
 * layer every frame.
 */
using UnityEngine;

public class StateTutorialKael : FSMTutorialState
{
    public override void OnEnter( int arg )
    {
        switch (GameTutorialManager.Get.StateStep)
        {
            // Steps 1 and 5 share the same opening: lock the player, stop spawning, freeze time
            // and explain.
            case 1:
            case 5:
                Global.GetPlayerActor().IsLockMove = true;
                GameStageManager.Instance.Get_WaveManager.IsStopSpawn = true;
                Time.timeScale = 0.0f;
                GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Kael);
                break;
            case 2:
                // IsSpawn is cleared after the first explanation, so a later entry at step 2
                // resumes time instead.
                if (GameTutorialManager.Get.IsSpawn == true)
                {
                    Time.timeScale = 0.0f;
                    GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Kael);
                    GameTutorialManager.Get.IsSpawn = false;
                }
                else
                {
                    Time.timeScale = 1.0f;
                    GameTutorialManager.Get.InitUI();
                }
                break;
            case 3:
                // Once the spawned actor has been clicked, only the UI is cleared, and the time
                // scale, movement and spawn settings are left as they were.
                if (GameTutorialManager.Get.IsSpawnActorClick)
                {
                    GameTutorialManager.Get.InitUI();
                }
                else
                {
                    if (GameTutorialManager.Get.IsDeath == true)
                    {
                        GameTutorialManager.Get.InitUI();
                        GameTutorialManager.Get.IsDeath = false;
                        GameTutorialManager.Get.IsSpawn = false;
                        GameTutorialManager.Get.Tutorial_Actors.Clear();
                        GameStageManager.Instance.Get_WaveManager.IsStopSpawn = false;
                        Global.GetPlayerActor().IsLockMove = true;
                        Time.timeScale = 0.0f;
                        GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Kael);
                    }
                    else
                    {
                        // With no death yet, play resumes and the indicator over the first
                        // tutorial actor is shown, which Update then keeps in position.
                        GameTutorialManager.Get.InitUI();
                        Time.timeScale = 1.0f;
                        NGUITools.SetActive( GameTutorialManager.Get.GameActorIndicate_UI, true );
                        Global.GetPlayerActor().IsLockMove = false;
                    }
                }
                break;
            case 4:
                if (GameTutorialManager.Get.IsSpawn == true)
                {
                    // IsLockMove is set false here and true again below, so the player ends up
                    // locked while the explanation is shown.
                    Global.GetPlayerActor().IsLockMove = false;
                    GameTutorialManager.Get.InitUI();
                    GameTutorialManager.Get.IsDeath = false;
                    GameTutorialManager.Get.IsSpawn = false;
                    GameStageManager.Instance.Get_WaveManager.IsStopSpawn = false;
                    Global.GetPlayerActor().IsLockMove = true;
                    Time.timeScale = 0.0f;
                    GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Kael);
                }
                else
                {
                    GameTutorialManager.Get.InitUI();
                    Time.timeScale = 1.0f;
                }
                break;
            case 6:
                // A death ends the step: spawning restarts, the click flag resets, the tracked
                // actors are cleared and time freezes for the explanation.
                if (GameTutorialManager.Get.IsDeath == true)
                {
                    GameTutorialManager.Get.InitUI();
                    GameStageManager.Instance.Get_WaveManager.IsStopSpawn = false;
                    GameTutorialManager.Get.IsSpawnActorClick = false;
                    GameTutorialManager.Get.Tutorial_Actors.Clear();
                    Time.timeScale = 0.0f;
                    GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Kael);
                }
                else
                {
                    // Without a death, spawning stays stopped while time runs, and the click flag
                    // decides whether the actor indicator or the player-move indicator is shown.
                    GameStageManager.Instance.Get_WaveManager.IsStopSpawn = true;
                    Time.timeScale = 1.0f;
                    if (GameTutorialManager.Get.IsSpawnActorClick == false)
                    {
                        Global.GetPlayerActor().IsLockMove = false;
                        GameTutorialManager.Get.InitUI();
                        NGUITools.SetActive(GameTutorialManager.Get.GameActorIndicate_UI, true);
                    }
                    else
                    {
                        NGUITools.SetActive(GameTutorialManager.Get.GameActorIndicate_UI, false);
                        NGUITools.SetActive(GameTutorialManager.Get.PlayerMoveIndicate_UI, true);
                    }
                }
                break;
        }
    }

    public override void Update()
    {
        // The actor indicator follows the first entry of Tutorial_Actors, which must exist
        // whenever the indicator is active in these steps.
        if (GameTutorialManager.Get.StateStep == 3 ||
            GameTutorialManager.Get.StateStep == 6)
        {
            if (GameTutorialManager.Get.GameActorIndicate_UI.activeSelf == true)
            {
                Vector3 Pos = GameTutorialManager.Get.Tutorial_Actors[0].transform.position;
                // The target is raised 0.5 units, converted through the main camera's viewport
                // into GUI camera world space, and set to z 0 so it sits on the UI plane.
                Pos.y += 0.5f;

                Vector3 pos = Camera.main.WorldToViewportPoint(Pos);
                Camera uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
                pos = uiCamera.ViewportToWorldPoint(pos);
                pos.z = 0.0f;
                GameTutorialManager.Get.GameActorIndicate_UI.transform.position = pos;
            }
        }

        if (GameTutorialManager.Get.StateStep == 6)
        {
            if (GameTutorialManager.Get.PlayerMoveIndicate_UI.activeSelf == true)
            {
                Vector3 Pos = Global.GetPlayerActor().transform.position;
                // The player-move indicator uses the same mapping but sits 1 unit above the
                // player.
                Pos.y += 1.0f;

                Vector3 pos = Camera.main.WorldToViewportPoint(Pos);
                Camera uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
                pos = uiCamera.ViewportToWorldPoint(pos);
                pos.z = 0.0f;
                GameTutorialManager.Get.PlayerMoveIndicate_UI.transform.position = pos;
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
