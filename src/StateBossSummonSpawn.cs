/*
 * Shows a summoned boss and plays its Intro animation for six seconds by default, then starts its
 * pattern. It goes to MOVE when the pattern has a move time. Otherwise it goes to ATTACK_READY, or
 * to ATTACK with the skill's continue time when the skill's ready time is zero.
 */
using UnityEngine;


public class StateBossSummonSpawn : FSMState<BossActor>
{
	public virtual void InitState(BossActor entity, int arg)
	{
		if (arg != 0)
			NextStateTime = arg * 0.001f;
		else
			NextStateTime = 6f;

        entity.SetMeshRenderEnable(true);

		entity.ChangeAni(eMecanimState.Intro);
		AnimSpeed = 1f;
	}

	public override void Update(BossActor a)
	{
		if (IsNextState())
		{
			ChangeNextState(a);
		}
	}

	public override void Exit(BossActor a) { }

	public virtual void ChangeNextState(BossActor entity)
	{
		DBC_Attribute_BossPattern pattern;

		pattern = entity.GetPattern();
		// With no move time and no skill, or a skill ID with no table row, no state change is
		// made.
		if (pattern.Move_Time != 0)
		{
			entity.ChangeState(eState.MOVE, pattern.Move_Time);
		}
		else 
		{
			if(pattern.Skill != 0)
			{
				DBC_Attribute_BossSkill _Skill = DBC_Attribute_BossSkill.GetById(pattern.Skill);
				if(_Skill != null)
				{
					if ( _Skill.Ready_Time == 0)
					{
						entity.ChangeState(eState.ATTACK, _Skill.Skill_ContinueTime);
					}
					else
					{
						entity.ChangeState(eState.ATTACK_READY, _Skill.Ready_Time);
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
	public override void UpdateState(BossActor entity)
	{
		ChangeNextState(entity);
	}
}
