/*
 * Tutorial step that freezes time through Time.timeScale and shows the get-item typing image; its
 * update and exit hooks do nothing.
 */
using UnityEngine;

public class StateTutorialLootItem : FSMTutorialState
{
    public override void OnEnter( int arg )
    {
        Time.timeScale = 0.0f;
        GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_GetItem);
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
