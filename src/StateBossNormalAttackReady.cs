/*
 * A variant of the boss wind-up that repeats the base setup with three differences. It does not
 * record the skill in Current_Skill, it resets AnimSpeed to 1, and it always plays the generic
 * Attack_Ready animation whatever the boss type. Timing, slide, markers and the ready effect match
 * the base. Update, ExitState and the switch to ATTACK are inherited.
 */
using UnityEngine;

public class StateBossNormalAttackReady : StateBossAttackReady
{
	public override void InitState(BossActor entity, int arg)
	{
		int SkillID = entity.GetPattern().Skill;
		DBC_Attribute_BossSkill Skill = DBC_Attribute_BossSkill.GetById(SkillID);
		if (Skill == null)
		{
			// With no skill row, the base switch to ATTACK runs at once, before the timer or
			// animation are set.
			base.ChangeNextState(entity);
			return;
		}
		AnimSpeed = 1f;

		// Milliseconds to seconds. A nonzero arg overrides the table's Ready_Time.
		if (arg != 0)
			NextStateTime = arg * 0.001f;
		else
			NextStateTime = Skill.Ready_Time * 0.001f;
		NextStateDeltaTime = 0;

		entity.ChangeAni(eMecanimState.Attack_Ready);

		bool ShowReadySkillEffect = false;
		PlayerActor player = Global.GetPlayerActor();

		// Zero means no slide; only the Melee case sets a target for the inherited Update to move
		// toward.
		Meat_Pos = Vector3.zero;

		switch((Type_BossSkill)Skill.Skill_Type)
		{
			case Type_BossSkill.Melee:
				ShowReadySkillEffect = true;

				Meat_Pos = new Vector3(player.transform.position.x, 0, player.transform.position.z + (float)Skill.Melee_Distance - 0.2f);
				Meat_Pos.y = Global.GetGroundHeight(Meat_Pos);

				Meat_Speed = (Meat_Pos - entity.transform.position).magnitude / NextStateTime;
				break;
			case Type_BossSkill.Position:
				{
					Vector3 Boss_Pos = entity.transform.position;
					Boss_Pos.z = player.transform.position.z;
					entity.Attack_Position_List.Clear();
					// Same layout as the base, SideCount markers on each side 1.5 apart, so an
					// even count gains one extra marker.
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

				GameObject Shot_Dummy_GameObject = Global.FindChildObject(entity.gameObject, "Shot_Dummy");
				if (null != Shot_Dummy_GameObject )
				{
					shotdummypos = Shot_Dummy_GameObject.transform.position;
				} else {
					// With no Shot_Dummy child, the effect spawns at the boss root and is parented
					// to it.
					Shot_Dummy_GameObject = entity.gameObject;
				}
				
				_ActivePatternSkillReadyEffect = 
					GameParticleManager.Instance.Spawn(Skill.Skill_Ready_Effect, shotdummypos);

				if (null != _ActivePatternSkillReadyEffect)
				{
					_ActivePatternSkillReadyEffect.transform.parent = Shot_Dummy_GameObject.transform;		
				}
			}
		}
	}



	// 이벤트 등을 위한 오버라이딩용
	public override void Enter(BossActor entity, int arg)
	{
		InitState(entity, arg);
	}
}
