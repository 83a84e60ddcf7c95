/*
 * Handles the pause button: it freezes time, pauses the player and opens a continue-or-give-up
 * message box, with a second box to confirm giving up. Confirming restores the time scale and
 * returns to the lobby; cancelling reopens the pause box through OnPause.
 */
using UnityEngine;

public class UPause : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void OnPause()
	{
		// Pausing is refused while any tutorial step is active.
		if (GameTutorialManager.Get.GetCurrentState() != Type_Tutorial.None) {
			return;
		}

		SceneGame parent = Global.GetSceneGame();
		if(null == parent) {
			return;
		}

		// Pausing only happens when none of the checked message panels is already open.
		if(false == parent.MsgDlgTwoBtnPanel.activeSelf && false == parent.MsgDlgOneBtnPanel.activeSelf && 
		   false == parent.MsgDlgWeaponPanel.activeSelf && false == parent.MsgDlgWeaponPanel.activeSelf) {
			Time.timeScale = 0.0f;
			Global.GetPlayerActor().IsPause = true;
			parent.ResetCountUI();
			parent.OnMessageBox(4, GameContinue, Giveup, null);
		}
	}

	void Giveup()
	{
		GameObject Parent = GameObject.Find("SceneGame");
		if(null == Parent) {
			return;
		}

		SceneGame scene = Parent.GetComponent<SceneGame>();
		if(null == scene) {
			return;
		}

		scene.OnMessageBox(5, GiveupConfirm, GiveupCancel, null);
	}

	void GameContinue()
	{	
		GameObject Parent = GameObject.Find("SceneGame");
		if(null == Parent) {
			return;
		}
		
		SceneGame scene = Parent.GetComponent<SceneGame>();
		if(null == scene) {
			return;
		}
		scene.InitCountUI(3);	// 계속하기 카운트
	}

	void GiveupConfirm() 
	{
		Time.timeScale = 1.0f;
		GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
	}

	void GiveupCancel() 
	{
		OnPause();
	}
}
