/*
 * Walks the boss for the pattern's move time, then picks the next state from the pattern. It keeps
 * moving, goes to ATTACK_READY, or goes directly to ATTACK when the skill has no ready time.
 */
using UnityEngine;

public class StateBossMove : FSMState<BossActor>
{
	/// <summary>
	/// eStep at entry. If eStep has changed by the time the move ends, ChangeNextState does not
	/// advance the pattern.
	/// </summary>
	private STEP_INFO _BeforeState;

	public virtual void InitState(BossActor entity, int arg)
	{
		NextStateDeltaTime = 0;
		// There is no default here, so arg 0 gives a zero-length move.
		NextStateTime = arg * 0.001f;

		entity.SetMoveDir();
		entity.ChangeAni(eMecanimState.Move);
		_BeforeState = entity.eStep;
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
			a.UpdateMove();
		}
	}

	public override void Exit(BossActor a)
	{
	}

	public virtual void ChangeNextState(BossActor entity)
	{
		DBC_Attribute_BossPattern pattern;

		if (_BeforeState == entity.eStep)
			entity.SetNextPattern();

		pattern = entity.GetPattern();

		if (pattern.Move_Time != 0)
		{
			// Move가 유지되어야 할 경우, 자신을 다시 불러준다.
			InitState(entity, pattern.Move_Time);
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
