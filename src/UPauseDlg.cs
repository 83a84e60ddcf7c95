/*
 * Pause dialog whose buttons restore Time.timeScale to 1. One button then hides the dialog, and
 * the other changes to the lobby frame.
 */
using UnityEngine;

public class UPauseDlg : MonoBehaviour
{
	void Start()
	{

		
	}


	void Update()
	{
		
	}

	public void OnContinue()
	{
		Time.timeScale = 1.0f;		
		NGUITools.SetActive(gameObject, false);
	}

	public void OnExit()
	{
		Time.timeScale = 1.0f;		
		GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);		
	}
}
