/*
 * Tutorial step that freezes time and shows the typing image for whatever tutorial the manager
 * reports as current, rather than a fixed one.
 */
using UnityEngine;

public class StateTutorialMonster : FSMTutorialState
{
    public override void OnEnter( int arg )
    {
        Time.timeScale = 0.0f;
        GameTutorialManager.Get.TypingImageUI(GameTutorialManager.Get.GetCurrentState());
    }
    public override void Update()
    {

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
