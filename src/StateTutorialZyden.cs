/*
 * Runs the Zyden tutorial. OnEnter sets the time scale, the input lock and a skill-point override
 * on the player for each step. Update places the gauge pointer at step 2 and sweeps the hand
 * pointer across the tutorial actors at step 4. The IsDeath and IsSpawn flags are cleared once
 * handled, and mGaugePad is reset whenever the hand pointer is shown so its bounds are rebuilt.
 */
using UnityEngine;

public class StateTutorialZyden : FSMTutorialState {

	bool mGaugePad = false;

	Vector3 PosDotMin;
	Vector3 PosDotMax;
	Vector3 PosDot;
	bool isSwtichPosDot = false;

	public virtual void Enter(int arg){
		OnEnter ( arg );
	}

	public override void OnEnter(int arg)
	{
		// Cached once because several branches set both the input lock and _igonre_Skill_point on
		// the same player.
		PlayerActor mPlayer = Global.GetPlayerActor();

		switch(GameTutorialManager.Get.StateStep)
		{
		case 1:
		{
			mPlayer.IsInputLocked = true; 
			// Set together with the input lock here, and cleared together with it in later steps.
			mPlayer._igonre_Skill_point = true;
			GameTutorialManager.Get.mHealthMode = true;
			
			Time.timeScale = 0;
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zyden);
		}break;
		case 2:
		{			
			GameTutorialManager.Get.InitUI();						
			Time.timeScale = 0;
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zyden);					
			NGUITools.SetActive(GameTutorialManager.Get.Gauage_Indicate_UI, true);				
		}break;	
		case 3:
		{
			if(GameTutorialManager.Get.IsSpawn)
			{
				GameTutorialManager.Get.InitUI();
				Time.timeScale = 0;
				GameTutorialManager.Get.IsSpawn = false;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zyden);
			}else
			{
				Time.timeScale = 1;
				GameTutorialManager.Get.InitUI();
			}
		}break;
		case 4:
		{
			// The death branch locks the player again and shows the next prompt without changing
			// the time scale.
			if(GameTutorialManager.Get.IsDeath)
			{
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameTutorialManager.Get.mHealthMode = false;				
				GameTutorialManager.Get.IsDeath = false;

				mPlayer.IsInputLocked = true;
				mPlayer._igonre_Skill_point = true;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zyden);
			}else
			{				
				GameTutorialManager.Get.InitUI();
				mPlayer.IsInputLocked = false;
				mPlayer._igonre_Skill_point = false;
				Time.timeScale = 1;
				NGUITools.SetActive(GameTutorialManager.Get.Indicate_Hand_UI, true);				
				mGaugePad = false;	
			}
		}break;
		case 5:
		{
			if(GameTutorialManager.Get.IsDeath)
			{
				Time.timeScale = 0;
				GameTutorialManager.Get.mHealthMode = false;
				GameTutorialManager.Get.IsDeath = false;
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zyden);
			}else if(GameTutorialManager.Get.IsSpawn)
			{
				GameTutorialManager.Get.mHealthMode = true;
				GameTutorialManager.Get.IsSpawn = false;
				mPlayer.IsInputLocked = false;
				mPlayer._igonre_Skill_point = false;
			}else
			{
				GameTutorialManager.Get.InitUI();
				Time.timeScale = 1;
			}
		}break;
		}
	}

	public override void Update()
	{
		if(GameTutorialManager.Get.StateStep == 2)
		{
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

		if(GameTutorialManager.Get.StateStep == 4)
		{
			if(GameTutorialManager.Get.Indicate_Hand_UI.activeSelf)
			{
				if(GameTutorialManager.Get.IsSpawn)
				{
					return;
				}
				
				if(!mGaugePad)
				{
					// A tempMin of 0 marks the first actor, and each later actor is compared only
					// with that first x. E.g. actors at x=-4 and x=-1 give min x=-5 and max x=0.
					float tempMin = 0;
					// One actor gives a span of 1 unit on either side of it.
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
					// Moves 5 world units per second of scaled time, so a 2-unit span takes 0.4 s
					// per pass and the pointer freezes while timeScale is 0.
					Vector3 slow = delta.normalized * Time.deltaTime * 5f;					
					if(!isSwtichPosDot)
					{
						PosDot+=slow;
						
						// Clamping only x and flipping isSwtichPosDot makes the pointer bounce
						// between the two bounds.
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
					// Converts the world point to the GUI camera's space through a shared viewport
					// position; z is zeroed to keep it on the UI plane.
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
	/// Nothing is restored on exit, so the player's lock and skill-point override stay as the last
	/// OnEnter set them.
	/// </summary>
	public override void Exit (){		
	}
	
	public override void UpdateState(){	
	}
}
