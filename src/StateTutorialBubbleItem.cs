/*
 * Tutorial step that pauses the game, shows the bubble-item typing image, hides the hand UI and
 * places the indicator next to a BubbleItem found in the scene.
 */
using UnityEngine;

public class StateTutorialBubbleItem : FSMTutorialState
{
    public override void OnEnter( int arg )
    {
        Time.timeScale = 0.0f;
        GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_BubbleItem);
        NGUITools.SetActive(GameTutorialManager.Get.HandUI, false);
        NGUITools.SetActive( GameTutorialManager.Get.Indicate_UI, true );

        BubbleItem item = GameObject.FindObjectOfType<BubbleItem>();

        if (null != item)
        {
            item.OnTutorial();
            // Shifts the item 0.8 units left, maps it through viewport coordinates into GUI camera
            // space and sets z to 0 so the indicator sits beside it.
            Vector3 ScreenWorld = item.transform.position;
            ScreenWorld.x -= 0.8f;

            Vector3 pos = Camera.main.WorldToViewportPoint(ScreenWorld);
            Camera uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
            pos = uiCamera.ViewportToWorldPoint(pos);
            pos.z = 0.0f;
            GameTutorialManager.Get.Indicate_UI.transform.position = pos;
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
