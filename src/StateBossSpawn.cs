/*
 * Runs a boss intro. On entry it saves the main camera pose, shows the player info UI and makes
 * the boss visible. It starts the boss music unless this is the second boss, plays the Intro
 * animation, shows the boss name and disables the joystick. Update drives the camera through three
 * phases held in TrackCameraState, timed by its own NextStateDeltaTime accumulation: fly to the
 * boss's Dummy_Camera, hold there for six seconds, then fly back. ChangeNextState picks the first
 * pattern state and also starts a second boss if one exists. ExitState restores the camera and
 * input.
 */
using UnityEngine;


public class StateBossSpawn : FSMState<BossActor>
{
	/// <summary>
	/// Set on the first frame of phase 2, so the return speed is computed only once.
	/// </summary>
	bool isAlreadyHide = false;
	/// <summary>
	/// Camera pose captured at entry. Phase 2 flies back to it, and ExitState sets it again.
	/// </summary>
	Vector3 CamPosition;
	Quaternion CamRotation;
	/// <summary>
	/// Units per second. Phase 0 uses distance over 1 second, and phase 2 uses distance over 1.5
	/// seconds.
	/// </summary>
	float GoCamSpeed;
	int TrackCameraState;
	bool isLastBoss;

	public virtual void InitState(BossActor entity, int arg)
	{
		// Defaults to 9 seconds, but Update only compares against NextStateTime in phase 2, after
		// overwriting it with 1.5.
		if (arg != 0)
			NextStateTime = arg * 0.001f;
		else
			NextStateTime = 9f;

		NextStateDeltaTime = 0;

		PlayerActor _Player = Global.GetPlayerActor();
		if (null != _Player )
		{
			_Player.ShowPlayerInfoUI();
		}
		CamPosition = Camera.main.transform.position;
		CamRotation = Camera.main.transform.rotation;

		entity.SetMeshRenderEnable(true);

		if (!entity.IsSecondBoss)
			GameStageManager.Instance.EnableBossBGM(entity, true);

		entity.ChangeAni(eMecanimState.Intro);

		isAlreadyHide = false;
		TrackCameraState = 0;

		// 카메라 추적 모드 초기화
		AnimSpeed = 1f;

		GameObject CameraDummy = Global.FindChildObject(entity.gameObject, "Dummy_Camera");
		if (null != CameraDummy)
			GoCamSpeed = (CameraDummy.transform.position - Camera.main.transform.position).magnitude / 1f;


        //보스 이름 표시
        GameObject _SceneGameRoot = GameObject.Find("SceneGame");


        if (null != _SceneGameRoot)
        {
            SceneGame _sg = _SceneGameRoot.GetComponent<SceneGame>();

            if (null != _sg)
            {
                string temp = string.Empty;

                // The name is shown on two lines, type name above boss name.
                temp = entity.Attribute_Boss.BossTypeName_ENG + "\n" + entity.Attribute_Boss.BossName_ENG;
                
                _sg.OnBossName(temp);
            }
        }

		// Input stays off until ExitState turns it back on.
		GameStageManager.Instance.Joystick.SetInputEnable(false);
	}

	public override void Update(BossActor a)
	{
		// Looked up every frame. A missing Dummy_Camera skips the fly-in and leaves the camera
		// where it is during the hold.
		GameObject CameraDummy = Global.FindChildObject(a.gameObject, "Dummy_Camera");

		NextStateDeltaTime += Time.deltaTime;

		if (TrackCameraState == 0)
		{
			if (null != CameraDummy)
			{
				Vector3 toFoward = CameraDummy.transform.position - Camera.main.transform.position;
				Vector3 add = toFoward.normalized * Time.deltaTime * GoCamSpeed;
				// Snaps on overshoot. It also snaps when the step is zero, which happens when the
				// camera already sits on the dummy.
				if (add.magnitude >= toFoward.magnitude || add.magnitude == 0)
				{
					Camera.main.transform.position = CameraDummy.transform.position;
					Camera.main.transform.rotation = CameraDummy.transform.rotation;

					TrackCameraState = 1;
					// Resetting the timer starts the six-second hold in phase 1.
					NextStateDeltaTime = 0;
				}
				else
				{
					Camera.main.transform.position += add;
					// Quaternion.Lerp clamps its t, so the rotation finishes blending after one
					// second of the fly-in.
					Camera.main.transform.rotation = Quaternion.Lerp(CamRotation, CameraDummy.transform.rotation, NextStateDeltaTime);
				}
			}
			else
			{
				TrackCameraState = 1;
				NextStateDeltaTime = 0;
			}
		}
		else if (TrackCameraState == 1)
		{
			if (null != CameraDummy)
			{
				Camera.main.transform.position = CameraDummy.transform.position;
				Camera.main.transform.rotation = CameraDummy.transform.rotation;
			}

			// After six seconds at the dummy, the name banner is hidden and the return flight
			// begins.
			if (NextStateDeltaTime >= 6)
			{
				TrackCameraState = 2;
				NextStateDeltaTime = 0;

                GameObject _SceneGameRoot = GameObject.Find("SceneGame");


                if (null != _SceneGameRoot)
                {
                    SceneGame _sg = _SceneGameRoot.GetComponent<SceneGame>();

                    if (null != _sg)
                    {
                        _sg.OffBossName();
                    }
                }
			}
		}
		else if (TrackCameraState == 2)
		{
			Vector3 toFoward = CamPosition - Camera.main.transform.position;

			if (!isAlreadyHide)
			{
				// For example, 6 units back gives 4 units per second. The 1.5 second NextStateTime
				// acts as a cap, ending the state even if the camera has not arrived.
				GoCamSpeed = toFoward.magnitude / 1.5f;
				NextStateTime = 1.5f;
				isAlreadyHide = true;
			}
			Vector3 add = toFoward.normalized * GoCamSpeed * Time.deltaTime;
			if (add.magnitude >= toFoward.magnitude || add.magnitude == 0)
			{
				Camera.main.transform.rotation = CamRotation;
				Camera.main.transform.position = CamPosition;
				ChangeNextState(a);
				// Returning here stops the timer check below from calling ChangeNextState a second
				// time in the same frame.
				return;
			}
			Camera.main.transform.position += add;
			if (null != CameraDummy)
				Camera.main.transform.rotation = Quaternion.Lerp(CameraDummy.transform.rotation, CamRotation, NextStateDeltaTime);

			if (NextStateDeltaTime >= NextStateTime)
			{
				NextStateDeltaTime = 0;
				ChangeNextState(a);
			}
		}
	}

	public virtual void ExitState(BossActor entity)
	{
		Camera.main.transform.rotation = CamRotation;
		Camera.main.transform.position = CamPosition;

		PlayerActor _Player = Global.GetPlayerActor();
		if (null != _Player )
		{
			_Player.HidePlayerInfoUI();
		}

		entity.SetTransparentOff(false);

		 if (entity.IsSpawInWave)
         {
			GameClearManager.Instance.RefreshUI();

			//전체정리 함수 호출
			 if (null != GameStageManager.Instance.Get_WaveManager &&
				null != GameStageManager.Instance.Get_WaveManager.actorMng
			 )
			 {
				GameStageManager.Instance.Get_WaveManager.actorMng.SetActiveEnemyLIst(false, entity);
				GameStageManager.Instance.Get_WaveManager.IsLastBoss = isLastBoss;
			 }
		}

		GameStageManager.Instance.Joystick.SetInputEnable(true);
	}

	public virtual void ChangeNextState(BossActor entity)
	{
		DBC_Attribute_BossPattern pattern;

		pattern = entity.GetPattern();
		// Move_Time takes priority over the skill. With no move time and no skill, or an unknown
		// skill ID, no state change is made.
		if (pattern.Move_Time != 0)
		{
			entity.ChangeState(eState.MOVE, pattern.Move_Time);
		}
		else 
		{
			if(pattern.Skill != 0)
			{
				DBC_Attribute_BossSkill Skill = DBC_Attribute_BossSkill.GetById(pattern.Skill);
				if(Skill != null)
				{
					if ( Skill.Ready_Time == 0)
					{
						entity.ChangeState(eState.ATTACK, Skill.Skill_ContinueTime);
					}
					else
					{
						entity.ChangeState(eState.ATTACK_READY, Skill.Ready_Time);
					}
				}
			}
		}

        

        // After this boss's intro, any boss flagged IsSecondBoss in the wave's boss list is made
        // visible. It is then sent into its own first state by the same move, ready and attack
        // rules.
        System.Predicate<BossActor> _Pred = delegate (BossActor d) { return d.IsSecondBoss == true; };

        BossActor _FindBoss = GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors.Find(_Pred);

        if (null != _FindBoss)
        {
			_FindBoss.SetMeshRenderEnable(true);

			DBC_Attribute_BossPattern pattern2 = _FindBoss.GetPattern();
			if( pattern2.Move_Time != 0)
			{
				_FindBoss.ChangeState(eState.MOVE, pattern2.Move_Time);
			} else {
				if(pattern2.Skill != 0)
				{
					DBC_Attribute_BossSkill Skill = DBC_Attribute_BossSkill.GetById(pattern2.Skill);
					if(Skill != null)
					{
						if ( Skill.Ready_Time == 0)
						{
							_FindBoss.ChangeState(eState.ATTACK, Skill.Skill_ContinueTime);
						}
						else
						{
							_FindBoss.ChangeState(eState.ATTACK_READY, Skill.Ready_Time);
						}
					}
				}
			}
        }
	}

	// 이벤트 등을 위한 오버라이딩용
	public override void Enter(BossActor entity, int arg)
	{
		InitState(entity, arg);
	}
	public override void Exit(BossActor entity)
	{
		ExitState(entity);
	}
	public override void UpdateState(BossActor entity)
	{
		ChangeNextState(entity);
	}
}
