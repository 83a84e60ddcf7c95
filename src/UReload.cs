/*
 * Keeps a fill sprite floating one unit above the player on the GUI layer. It animates the sprite
 * as a timed reload, or sets it directly as a shot-reload rate.
 */
using UnityEngine;

public class UReload : MonoBehaviour 
{
	bool m_bReload = false;
	float reloadtime = 0.0f;
	float starttime = 0.0f;

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		PlayerActor actor = Global.GetPlayerActor();
		if(null == actor) {
			return;
		}
		Vector3 pos = actor.transform.position;
		pos.y += 1.0f;
		// Main-camera viewport coordinates are reused as GUI-camera viewport coordinates to map
		// the world point onto the GUI.
		Vector3 viewPos = Camera.main.WorldToViewportPoint(pos);

		Camera camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));	// gui를 표시하는 camera찾기
		viewPos = camera.ViewportToWorldPoint(viewPos);

		viewPos.z = 0;
		this.transform.position = viewPos;

		if(false == m_bReload) {
			return;
		}

		float difftime = Time.time - starttime;
		UISprite spr = GetComponent<UISprite>();
		if(null != spr)
		{
			// Fill is elapsed time over reload time, capped at 1: a 2 s reload reads 0.5 after 1
			// s, and the timer stops once the sprite is full.
			spr.fillAmount = Mathf.Min(1.0f, difftime / reloadtime);
			if(spr.fillAmount == 1.0f)
			{
				m_bReload = false;
			}
		}
	}

	public void OnReload(float reload_time)
	{
		reloadtime = reload_time;
		starttime = Time.time;

		UISprite spr = GetComponent<UISprite>();
		if(null != spr)
		{
			spr.fillAmount = 0f;
		}

		m_bReload = true;
	}

	public void OnShotReload(float rate)
	{
		UISprite spr = GetComponent<UISprite>();
		if(null != spr)
		{
			spr.fillAmount = rate;

			// A full rate wraps back to empty.
			if(spr.fillAmount == 1.0f)
				spr.fillAmount = 0.0f;
		}
	}

	public void Hide()
	{
		UISprite spr = GetComponent<UISprite>();
		if(null != spr)
		{
			spr.fillAmount = 0f;
		}
	}
}
