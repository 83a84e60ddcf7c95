/*
 * Blinks a warning sprite for a set time. ViewMsg shows the sprite and restarts the timer. Update
 * then ramps the alpha up and down until view_time seconds pass, when the sprite is hidden again.
 */
using UnityEngine;

public class UDangerMsg : MonoBehaviour
{
    public float view_time = 2f;
    float elasped_time;
    bool bView;
    UISprite sprite;

    bool bPlus;
    // Use this for initialization
	void Start () 
    {
        sprite = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if ( !bView)
            return;

        elasped_time += Time.deltaTime;
        float alpha = sprite.alpha;
        if (bPlus)
        {
            // At 4 per second, a fade from 1 to 0 or back takes 0.25 s. With the default 2 s of
            // view_time, that gives about four blinks.
            alpha += Time.deltaTime * 4f;
        }
        else
        {
            alpha -= Time.deltaTime * 4f;
        }
        if(alpha <= 0f)
        {
            alpha = 0f;
            bPlus = true;
        }
        else if ( alpha >= 1f)
        {
            alpha = 1f;
            bPlus = false;                        
        }
        sprite.alpha = alpha;

        if ( elasped_time > view_time)
        {
            bView = false;
            // The colour is reset to opaque white so the next ViewMsg starts from full alpha.
            sprite.color = new Color(1f, 1f, 1f, 1f);
            elasped_time = 0f;
            SetEnable();
        }
	}

    public void ViewMsg()
    {
        bView = true;
        elasped_time = 0f;
        SetEnable();
    }
    
    void SetEnable()
    {
        sprite.enabled = bView;
    }
}
