/*
 * Runs the Victoria tutorial. OnEnter is called once per step to pause or resume time, lock or
 * free the player and show prompts. Update runs every frame to move two pointers. At step 2 a
 * gauge pointer is kept on the on-screen gauge, and at steps 4 to 6 a hand pointer sweeps left and
 * right across the tutorial actors. The manager's IsSpawn and IsDeath flags are cleared once
 * handled, so a step entered again takes its plain branch.
 */
using UnityEngine;

/// <summary>
/// Tutorial steps for this hero; each OnEnter branches on GameTutorialManager.Get.StateStep,
/// not on arg, and sets time scale, input lock and UI for that step.
/// </summary>
public class StateTutorialVictoria : FSMTutorialState {

	/// <summary>
	/// Stays false until Update has built the sweep bounds for the hand pointer; OnEnter clears it
	/// so the bounds are rebuilt from the current actors.
	/// </summary>
	bool mGaugePad = false;

	Vector3 PosDotMin;
	Vector3 PosDotMax;
	Vector3 PosDot;
	/// <summary>
	/// Sweep direction: false moves toward PosDotMax, true moves back toward PosDotMin.
	/// </summary>
	bool isSwtichPosDot = false;

	/// <summary>
	/// Public entry point that only forwards to OnEnter.
	/// </summary>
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
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
		}break;
		case 2:
		{			
			Global.GetPlayerActor().IsInputLocked = true;
			GameTutorialManager.Get.mHealthMode = true;
			
			Time.timeScale = 0;
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);					
			NGUITools.SetActive(GameTutorialManager.Get.Gauage_Indicate_UI, true);				
		}break;	
		case 3:
		{
			// A fresh spawn pauses time and frees the player's input while the prompt types;
			// clearing IsSpawn makes the next entry of this step resume normal speed instead.
			if(GameTutorialManager.Get.IsSpawn)
			{
				GameTutorialManager.Get.InitUI();

				Time.timeScale = 0;
				GameTutorialManager.Get.IsSpawn = false;

				Global.GetPlayerActor().IsInputLocked = false;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
			}else
			{
				Time.timeScale = 1;
				GameTutorialManager.Get.InitUI();
			}
		}break;
		case 4:
		{
			// Death is tested before spawn, so if both flags are set the death branch wins and
			// IsSpawn stays set for a later entry.
			if(GameTutorialManager.Get.IsDeath)
			{
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameTutorialManager.Get.mHealthMode = false;
				
				GameTutorialManager.Get.IsDeath = false;
			}else if(GameTutorialManager.Get.IsSpawn)
			{
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.mHealthMode = true;
				
				GameTutorialManager.Get.IsSpawn = false;
				
				Time.timeScale = 0;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
			}else
			{				
				GameTutorialManager.Get.InitUI();
				Global.GetPlayerActor().IsInputLocked = false;
				Time.timeScale = 1;
				NGUITools.SetActive(GameTutorialManager.Get.Indicate_Hand_UI, true);				
				// Makes Update recompute the sweep bounds on its next frame from the current actor
				// list.
				mGaugePad = false;	
			}
		}break;
		case 5:
		{
			if(GameTutorialManager.Get.IsDeath)
			{
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameTutorialManager.Get.IsDeath = false;
				GameTutorialManager.Get.IsSpawn = false;
				GameTutorialManager.Get.mHealthMode = false;

				Time.timeScale = 0;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
			}else
			{				
				GameTutorialManager.Get.InitUI();
				Time.timeScale = 1;
				NGUITools.SetActive(GameTutorialManager.Get.Indicate_Hand_UI, true);				
				mGaugePad = false;	
			}
		}break;
		case 6:
		{			
			if(GameTutorialManager.Get.IsDeath)
			{
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameTutorialManager.Get.mHealthMode = false;
				GameTutorialManager.Get.IsDeath = false;
				
				Time.timeScale = 0;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
			}else if(GameTutorialManager.Get.IsSpawn)
			{
				// Unlike step 4, the spawn branch here leaves Time.timeScale as it was and shows
				// the hand pointer right away.
				GameTutorialManager.Get.mHealthMode = true;
				NGUITools.SetActive(GameTutorialManager.Get.Indicate_Hand_UI, true);
				mGaugePad = false;				
				Global.GetPlayerActor().IsInputLocked = false;
				
				GameTutorialManager.Get.IsSpawn = false;
			}else
			{
				Time.timeScale = 1;
				GameTutorialManager.Get.InitUI();
			}
		}break;
		}
	}
	
	public override void Update()
	{
		if(GameTutorialManager.Get.StateStep == 2)
		{
			// The gauge under UIGameRoot is found again each frame, so the pointer follows it if
			// it moves; nothing happens if either lookup fails.
			if(GameTutorialManager.Get.Gauage_Indicate_UI.activeSelf)
			{
				GameObject GameRoot = GameObject.Find("UIGameRoot");
				
				if(null != GameRoot)
				{
					UVictoriaGauage Gauage_UI_Parent = GameRoot.GetComponentInChildren<UVictoriaGauage>();
					
					if(null != Gauage_UI_Parent)
					{
						GameTutorialManager.Get.Gauage_Indicate_UI.transform.position = Gauage_UI_Parent.transform.position;
					}
				}					
			}		
		}

		if(GameTutorialManager.Get.StateStep == 4 || GameTutorialManager.Get.StateStep == 5
		   || GameTutorialManager.Get.StateStep == 6)
		{
			if(GameTutorialManager.Get.Indicate_Hand_UI.activeSelf)
			{
				// While a spawn is pending, the pointer is left where it is.
				if(GameTutorialManager.Get.IsSpawn)
				{
					return;
				}
				
				if(!mGaugePad)
				{
					float tempMin = 0;
					// With one actor the sweep spans 1 unit on either side of it, e.g. an actor at
					// x=3 gives x from 2 to 4.
					if(GameTutorialManager.Get.Tutorial_Actors.Count == 1)
					{					
					    PosDotMin = GameTutorialManager.Get.Tutorial_Actors[0].transform.position;
						PosDotMin.x -= 1f;
					    PosDotMax = GameTutorialManager.Get.Tutorial_Actors[0].transform.position;
						PosDotMax.x += 1f;
						PosDot = PosDotMin;
					}else
					{
						foreach(GameActor actor in GameTutorialManager.Get.Tutorial_Actors)
						{
							// A tempMin of 0 marks the first actor, and each later actor is
							// compared only with that first x: one to its left sets the min bound,
							// any other sets the max bound. E.g. actors at x=2 and x=5 give min
							// x=1 and max x=6.
							if(tempMin == 0)
							{
								tempMin = actor.transform.position.x;
								PosDotMin = actor.transform.position;
								PosDotMin.x -= 1;
								
								PosDotMax = actor.transform.position;
								PosDotMax.x += 1f;
							}
							else if(actor.transform.position.x < tempMin)
							{						
								PosDotMin = actor.transform.position;
								PosDotMin.x -= 1;
							}else
							{					
								PosDotMax = actor.transform.position;
								PosDotMax.x += 1f;
							}					
						}
						
						PosDot = PosDotMin;
					}
					
					
					isSwtichPosDot = false;
					mGaugePad = true;
				}else
				{					
					Vector3 delta = PosDotMax - PosDotMin;					
					// Moves 8 world units per second along the min-to-max direction using scaled
					// deltaTime, so the pointer stands still while time is paused; a 2-unit span
					// takes 0.25 s per pass.
					Vector3 slow = delta.normalized * Time.deltaTime * 8f;					
					if(!isSwtichPosDot)
					{
						PosDot+=slow;
						
						// Only x is clamped at the ends, and reaching either end flips the
						// direction.
						if(PosDot.x > PosDotMax.x)
						{
							PosDot.x = PosDotMax.x;
							isSwtichPosDot = true;
						}
					}else
					{
						PosDot-=slow;
						
						if(PosDot.x < PosDotMin.x)
						{
							PosDot.x = PosDotMin.x;
							isSwtichPosDot = false;
						}
					}
					
					Vector3 pos = PosDot;
					// Maps the world point through the main camera's viewport onto the GUI-layer
					// camera, then zeroes z so it sits on the UI plane.
					Vector3 ViewportUI = Camera.main.WorldToViewportPoint(pos);
					Camera CamUI = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));

					ViewportUI = CamUI.ViewportToWorldPoint(ViewportUI);
					ViewportUI.z = 0;

					GameTutorialManager.Get.Indicate_Hand_UI.transform.position = ViewportUI;
				}												
			}
		}
	}

	/// <summary>
	/// Nothing is restored on exit, so time scale and input lock stay as the last OnEnter left
	/// them.
	/// </summary>
	public override void Exit (){		
	}
	
	public override void UpdateState(){	
	}
}
