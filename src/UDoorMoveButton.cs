/*
 * Hides this object's buttons and sprites on stages whose StageTableName is 3. Update repeats the
 * check until stage info exists, then stops checking.
 */
using UnityEngine;

public class UDoorMoveButton : MonoBehaviour
{
    bool m_hide = false; // 한번만 숨기기.

	// Use this for initialization
	void Start () 
    {
	    
	}

    void hide()
    {
        if (m_hide) // 한번만 숨기기.
        {
            return;
        }

        // The flag is set only once stage info exists, so every frame retries until then. After
        // that first check the result stays fixed, even if the stage changes.
        if (null != GameStageManager.Instance.GetStageInfo())
        {
            m_hide = true;

            if (GameStageManager.Instance.GetStageInfo().StageTableName == 3)
            {
                UIButton[] Buttons = GetComponentsInChildren<UIButton>();
                foreach (UIButton button in Buttons)
                {
                    // Turning off each collider stops the hidden buttons from receiving input.
                    button.collider.enabled = false;
                }

                UISprite[] Sprites = GetComponentsInChildren<UISprite>();
                foreach (UISprite Sprite in Sprites)
                {
                    Sprite.enabled = false;
                }
            }
        }

    }
    // Update is called once per frame
    void Update()
    {
        hide();        
    }
}
