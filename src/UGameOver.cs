/*
 * Shows one of three end-of-stage panels. Init hides all three, and InitGameOver hides them again
 * before it turns on the panel for the given type. For game over it sets a fixed UI text, for
 * mission fail it sets the caller's text, and for stage clear it leaves the text unchanged. It
 * then replays that panel's fade tween from the start.
 */
using UnityEngine;

public class UGameOver : MonoBehaviour 
{
    public enum eGAMEOVER_TYPE
	{
		GAME_OVER,
		STAGE_CLEAR,
		MISSION_FAIL
	}

	public GameObject GameOver_Obj;
	public GameObject StageClear_Obj;
	public GameObject MissionFail_Obj;

	// Use this for initialization
	void Start()
	{
		Init();
	}

	public void Init()
	{
		NGUITools.SetActive(GameOver_Obj, false);
		NGUITools.SetActive(StageClear_Obj, false);
		NGUITools.SetActive(MissionFail_Obj, false);
	}

	public void InitGameOver(eGAMEOVER_TYPE e, string text )
	{
		// Clears any panel shown by an earlier call, so only one is visible.
		Init();

		GameObject targetObj = null;

		switch(e)
		{
			case eGAMEOVER_TYPE.GAME_OVER:
			{
				NGUITools.SetActive(GameOver_Obj, true);
				targetObj = GameOver_Obj;

				UILabel loseText = GameOver_Obj.GetComponentInChildren<UILabel>();
				if( null != loseText )
				{
					loseText.text = Global.GetUIText(Type_UIText.UI_TEXT_308);
				}	
			}
			break;
			case eGAMEOVER_TYPE.MISSION_FAIL:
			{
				NGUITools.SetActive(MissionFail_Obj, true);
				targetObj = MissionFail_Obj;

				UILabel loseText = MissionFail_Obj.GetComponentInChildren<UILabel>();
				if( null != loseText )
				{
					// The text argument is only used for MISSION_FAIL.
					loseText.text = text;
				}	
			}
			break;
			
			case eGAMEOVER_TYPE.STAGE_CLEAR:
			{
				NGUITools.SetActive(StageClear_Obj, true);
				targetObj = StageClear_Obj;
			}
			break;
		}

		// A panel without a TweenAlpha just appears without a fade.
		if( null != targetObj )
		{
			TweenAlpha alpha = targetObj.GetComponent<TweenAlpha>();
			if( null != alpha )
			{
				alpha.ResetToBeginning();
				alpha.Toggle();
			}
		}
	}
}
