using UnityEngine;

/// <summary>
/// Tutorial step that shows the move-tutorial panel and, if the panel has a MoveTutorial component,
/// resets it and starts tutorial 1. Unlike most steps it leaves Time.timeScale unchanged.
/// </summary>
public class StateTutorialVanhelsing : FSMTutorialState
{
    public override void OnEnter( int arg )
    {
        NGUITools.SetActive(GameTutorialManager.Get.MoveTutorial_UI, true);
        // 버튼 이동 시키고
        MoveTutorial moveTutorial = GameTutorialManager.Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
        if (null != moveTutorial)
        {
            moveTutorial.Init();
            moveTutorial.SetTutorial(1);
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
