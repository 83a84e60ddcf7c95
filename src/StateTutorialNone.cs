/*
 * Neutral tutorial state that restores normal time, gives skill points back and clears the
 * tutorial UI, then moves straight on to any state reserved in GameTutorialManager.
 */
using UnityEngine;

public class StateTutorialNone : FSMTutorialState
{
    public override void OnEnter( int arg )
    {
        Time.timeScale = 1.0f;
        Global.GetPlayerActor()._igonre_Skill_point = false;
        GameTutorialManager.Get.InitUI();

        // 준비된 상태가 있다면 바로 전환해준다.
        if (GameTutorialManager.Get.Reserve_State != Type_Tutorial.None)
        {
            GameTutorialManager.Get.ChangeState(GameTutorialManager.Get.Reserve_State, 0);
            // The reservation is cleared only after ChangeState returns, so it is used once.
            GameTutorialManager.Get.Reserve_State = Type_Tutorial.None;
        }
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
