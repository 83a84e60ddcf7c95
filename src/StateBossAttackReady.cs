/*
 * Runs a boss's attack wind-up. On entry it looks up the pattern's skill and sets a timer in
 * milliseconds. It also picks a ready animation and does setup for the skill type: a slide toward
 * the player, a row of ground markers, or a ready effect on the shot dummy. Update moves the boss
 * along the slide until the timer ends, then switches to ATTACK. Exit despawns the stored effect.
 */
using UnityEngine;

public class StateBossAttackReady : FSMState<BossActor>
{
	/// <summary>
	/// Target of the melee slide. Vector3.zero doubles as the "no slide pending" marker, so Update
	/// skips movement while it holds zero.
	/// </summary>
	protected Vector3 Meat_Pos;
	protected float Meat_Speed;
	protected GameObject _ActivePatternSkillReadyEffect;

	public virtual void InitState(BossActor entity, int arg)
	{
		int SkillID = entity.GetPattern().Skill;
		entity.Current_Skill = SkillID;
		DBC_Attribute_BossSkill Skill = DBC_Attribute_BossSkill.GetById(SkillID);
		// An unknown skill id skips the wind-up and goes straight to the next state.
		if (Skill == null)
		{
			ChangeNextState(entity);
			return;
		}

		// Both arg and Ready_Time are milliseconds, so arg 1500 gives 1.5 seconds; arg 0 falls
		// back to the skill table.
		if (arg != 0)
			NextStateTime = arg * 0.001f;
		else
			NextStateTime = Skill.Ready_Time * 0.001f;
		NextStateDeltaTime = 0;

		// Non-generic bosses pick an animation by Ani_Index, and any index other than 1 to 3
		// leaves the animation unchanged.
		if (entity.Attribute_Boss.BossTypeCheck)
		{
			entity.ChangeAni(eMecanimState.Attack_Ready);
		}
		else
		{
			switch (Skill.Ani_Index)
			{
			case 1:
				entity.ChangeAni(eMecanimState.Boss_Attack1_Ready);
				break;
			case 2:
				entity.ChangeAni(eMecanimState.Boss_Attack2_Ready);
				break;
			case 3:
				entity.ChangeAni(eMecanimState.Boss_Attack3_Ready);
				break;
			}
		}

		bool ShowReadySkillEffect = false;
		PlayerActor player = Global.GetPlayerActor();

		Meat_Pos = Vector3.zero;

		switch((Type_BossSkill)Skill.Skill_Type)
		{
			case Type_BossSkill.Melee:
				ShowReadySkillEffect = true;

				// Target uses the player's x and sits Melee_Distance minus 0.2 further in z, so
				// player z 10 and distance 3 give z 12.8. Its y is then snapped to the ground.
				Meat_Pos = new Vector3(player.transform.position.x, 0, player.transform.position.z + (float)Skill.Melee_Distance - 0.2f);
				Meat_Pos.y = Global.GetGroundHeight(Meat_Pos);

				// Speed lets the slide finish within the wind-up: 12 units over 1.5 s gives 8
				// units per second.
				Meat_Speed = (Meat_Pos - entity.transform.position).magnitude / NextStateTime;
				break;
			case Type_BossSkill.Position:
				{
					Vector3 Boss_Pos = entity.transform.position;
					Boss_Pos.z = player.transform.position.z;
					entity.Attack_Position_List.Clear();
					// Offsets run from -SideCount to +SideCount, 1.5 apart on x: a count of 5
					// gives -3, -1.5, 0, 1.5, 3. A count of 4 also gives five, and 0 or 1 gives
					// one.
					int SideCount = Skill.Position_Count/2;
					for(int i = -SideCount; i <= SideCount; ++i)
					{
						Vector3 attack_pos = Boss_Pos;
						attack_pos.x += i * 1.5f;
						entity.Attack_Position_List.Add(attack_pos);
					}
					Quaternion rotation = Quaternion.identity;
					rotation.eulerAngles = new Vector3(-90, 0, 0);
					foreach(var item in entity.Attack_Position_List)
					{
						Vector3 attack_pos = item;
						GameParticleManager.Instance.Spawn(Skill.Skill_Ready_Effect, attack_pos, rotation);
					}
				}
				break;
			case Type_BossSkill.Ranged:
				ShowReadySkillEffect = true;
				break;
		}

		if (ShowReadySkillEffect)
		{
			if (Skill.Skill_Ready_Effect.Length > 0)
			{
				Vector3 shotdummypos = entity.transform.position;

				// Without a Shot_Dummy child, the boss root is used as both spawn point and
				// parent.
				GameObject Shot_Dummy_GameObject = Global.FindChildObject(entity.gameObject, "Shot_Dummy");
				if (null != Shot_Dummy_GameObject )
				{
					shotdummypos = Shot_Dummy_GameObject.transform.position;
				}
				else
				{
					Shot_Dummy_GameObject = entity.gameObject;
				}
				_ActivePatternSkillReadyEffect = GameParticleManager.Instance.Spawn(Skill.Skill_Ready_Effect, shotdummypos);

				if (null != _ActivePatternSkillReadyEffect)
				{
					_ActivePatternSkillReadyEffect.transform.parent = Shot_Dummy_GameObject.transform;
				}
			}
		}
	}


	public override void Update(BossActor a)
	{
		AnimSpeed = a.Anim.speed;
		if (IsNextState())
		{
			ChangeNextState(a);
		}
		else
		{
			// When this frame's step would reach or pass the target, the boss snaps onto it and
			// the marker is cleared so movement stops.
			if (Meat_Pos != Vector3.zero)
			{
				Vector3 foward = Meat_Pos - a.transform.position;
				Vector3 add = foward.normalized * Meat_Speed * Time.smoothDeltaTime;
				if (add.magnitude >= foward.magnitude)
				{
					a.transform.position = Meat_Pos;
					Meat_Pos = Vector3.zero;
				}
				else
				{
					a.transform.position += add;
				}
			}
		}
	}

	public virtual void ExitState(BossActor entity)
	{
		if (null != _ActivePatternSkillReadyEffect)
		{
			// The effect is moved back under the manager before despawn, which detaches it from
			// the boss.
			_ActivePatternSkillReadyEffect.transform.parent = GameParticleManager.Instance.transform;
			GameParticleManager.Instance.Despawn(_ActivePatternSkillReadyEffect);
			_ActivePatternSkillReadyEffect = null;
		}
	}

	public virtual void ChangeNextState(BossActor entity)
	{
		entity.ChangeState(eState.ATTACK, 0);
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
