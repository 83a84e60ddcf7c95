/*
 * Runs the Zaha tutorial. OnEnter reads the manager's current step and its IsSpawnActorClick,
 * IsDeath and IsSpawn flags to pause or resume time, lock input and show prompts. Update keeps an
 * indicator above the first tutorial actor during steps 3 and 4. Flags are reset once handled, so
 * re-entering a step takes its plain branch.
 */
using UnityEngine;

public class StateTutorialZaha : FSMTutorialState {
	
	public virtual void Enter(int arg){
		OnEnter ( arg );
	}

	public override void OnEnter(int arg)
	{	
		switch(GameTutorialManager.Get.StateStep)
		{
		case 1:
		{
			Global.GetPlayerActor().IsInputLocked = true;
			GameTutorialManager.Get.mHealthMode = true;
			
			Time.timeScale = 0;
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zaha);
		}break;
		case 2:
		{
			if(GameTutorialManager.Get.IsSpawn)
			{
				Time.timeScale = 0;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zaha);
				GameTutorialManager.Get.IsSpawn = false;
			}else
			{
				Time.timeScale = 1;
				GameTutorialManager.Get.InitUI();
			}
		}break;
		case 3:
		{
			// A click on a spawned actor is checked first and only clears the UI, leaving the
			// other flags untouched.
			if(GameTutorialManager.Get.IsSpawnActorClick)
			{
				GameTutorialManager.Get.InitUI();
			}else
			if(GameTutorialManager.Get.IsDeath)
			{
				// On a death the actors are dropped and input is locked, but the time scale is
				// left unchanged.
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.IsDeath = false;
				GameTutorialManager.Get.IsSpawn = false;
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameTutorialManager.Get.mHealthMode = false;
				Global.GetPlayerActor().IsInputLocked = true;
			}else if(GameTutorialManager.Get.IsSpawn)
			{
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.mHealthMode = true;
				
				Time.timeScale = 0;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zaha);
				
				GameTutorialManager.Get.IsSpawn = false;
			}else
			{				
				GameTutorialManager.Get.InitUI();
				Time.timeScale = 1;
				NGUITools.SetActive(GameTutorialManager.Get.GameActorIndicate_UI, true);
				Global.GetPlayerActor().IsInputLocked = false;
			}
		}break;
		case 4:
		{
			if(GameTutorialManager.Get.IsDeath)
			{
				Global.GetPlayerActor().IsInputLocked = false;
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.IsDeath = false;
				GameTutorialManager.Get.IsSpawn = false;
				GameTutorialManager.Get.mHealthMode = false;

				// Input is left unlocked even though time is paused for the prompt.
				Global.GetPlayerActor().IsInputLocked = false;
				Time.timeScale = 0;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zaha);
			}else
			{				
				GameTutorialManager.Get.InitUI();
				Time.timeScale = 1;
				NGUITools.SetActive(GameTutorialManager.Get.GameActorIndicate_UI, true);
				Global.GetPlayerActor().IsInputLocked = false;
			}
		}break;
		}
	}

	public override void Update()
	{
		// 상태 표시.
		// 캐릭터 위치에 있음.
		if(GameTutorialManager.Get.StateStep == 3 || GameTutorialManager.Get.StateStep == 4)
		{
			if(GameTutorialManager.Get.GameActorIndicate_UI.activeSelf)
			{				
				// Reads the first actor, so Tutorial_Actors must not be empty while the indicator
				// is active; 0.5 units are added to y before the point is projected to the GUI
				// camera.
				Vector3 UIPos = GameTutorialManager.Get.Tutorial_Actors[0].transform.position;
				
				UIPos.y += 0.5f;
				Vector3 ViewportUI = Camera.main.WorldToViewportPoint(UIPos);
				Camera CamUI = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));

				ViewportUI = CamUI.ViewportToWorldPoint(ViewportUI);
				ViewportUI.z = 0;

				GameTutorialManager.Get.GameActorIndicate_UI.transform.position = ViewportUI;
			}
		}
	}

	/// <summary>
	/// Nothing is undone on exit.
	/// </summary>
	public override void Exit (){		
	}
	
	public override void UpdateState(){	
	}
}
