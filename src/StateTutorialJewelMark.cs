/*
 * Tutorial step that freezes time through Time.timeScale and shows the jewel-mark typing image,
 * with no per-frame or exit work.
 */
using UnityEngine;

public class StateTutorialJewelMark : FSMTutorialState
{
    public override void OnEnter( int arg )
    {
        Time.timeScale = 0.0f;
        GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_JewelMark);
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
