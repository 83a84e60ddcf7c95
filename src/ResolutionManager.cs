/*
 * Sets up a landscape auto-rotating screen and letterboxes the game cameras to a 16:9 picture.
 * When enabled it loads the saved sound, push, vibration and full-screen settings into Global,
 * then applies the full-screen flag. UpdateResolution first gives each camera, except the
 * RenderTargetCam layer and the camera named ClearCamera, a 16:9 aspect and the whole viewport.
 * When not full screen, it then shrinks those viewports to a centred band.
 */
using UnityEngine;

public class ResolutionManager : UnityEngine.MonoBehaviour
{
	public bool bFullScreen = false;
	
	// Use this for initialization
	private void Start()
	{
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.orientation = ScreenOrientation.AutoRotation;

		DontDestroyOnLoad( this );	
	}
	
	// Update is called once per frame
	private void Update() 
	{
	}
	
	private void OnEnable()
	{
		Global.IsPlayBGM = GameDataSerializeManager.GetBool("BGM", true);
		Global.IsPlayEffectSound = GameDataSerializeManager.GetBool("EFFECT_SOUND", true);
		
		Global.bPushAllow = GameDataSerializeManager.GetBool("PUSH_ALLOW", true);
		Global.bVibration = GameDataSerializeManager.GetBool("VIBRATION", true);
		Global.bScreenFullFlag = GameDataSerializeManager.GetBool("FULL_SCREEN", false);
		
		SetFullScreen(Global.bScreenFullFlag);
	}

	public void SetFullScreen(bool b)
	{
		bFullScreen = b;
		UpdateResolution();
	}
	
	public void UpdateResolution()
	{		
		Camera[] cams = Camera.allCameras;
		
		float rescale = 16.0f / 9.0f;
		foreach (var cam in cams)
		{
			if (cam.gameObject.layer == LayerMask.NameToLayer("RenderTargetCam"))
				continue;

			if (cam.name == "ClearCamera")
				continue;
					
			cam.aspect = rescale;
			cam.rect = new Rect(0, 0, 1, 1);
		}
		
		// Dividing by 16 and 9 tells which side is too long for 16:9. Example: 2400x1080 gives
		// width 150 and height 120, so bars go left and right.
		float width = Screen.width / 16.0f;
		float height = Screen.height / 9.0f;
		
		if(!bFullScreen)
		{
			if(width > height)
			{
				float px = (width - height) * 0.5f;
				px /= width;

				foreach (var cam in cams)
				{
					if (cam.gameObject.layer == LayerMask.NameToLayer("RenderTargetCam"))
						continue;

					if (cam.name == "ClearCamera")
						continue;

					Rect newReact = cam.rect;
					// Screen.width * px / Screen.width is just px. The old rect is squeezed into
					// the centre band, so in the 2400x1080 case px is 0.1, and x 0, width 1 become
					// x 0.1, width 0.8 (1920 of 2400 pixels).
					newReact.x = Screen.width * px / Screen.width + cam.rect.x * (1.0f - 2.0f * px);
					newReact.width = cam.rect.width * (1.0f - 2.0f * px);
										
					cam.rect = newReact;
				}
			}
			else if(width < height)
			{
				// Same as above for screens taller than 16:9, with bars top and bottom; when both
				// sides match, rects stay full.
				float px = (height - width) * 0.5f;
				px /= height;

				foreach (var cam in cams)
				{
					if (cam.gameObject.layer == LayerMask.NameToLayer("RenderTargetCam"))
						continue;

					if (cam.name == "ClearCamera")
						continue;

					Rect newReact = cam.rect;
					newReact.y = Screen.height * px / Screen.height + cam.rect.y * (1.0f - 2.0f * px);
					newReact.height = cam.rect.height * (1.0f - 2.0f * px);
					
					cam.rect = newReact;
				}
			}
		}
	}
}
