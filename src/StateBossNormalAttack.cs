/*
 * Starts a boss attack from the current pattern's skill and resets the per-attack fields. For a
 * moving attack it attaches the fire effect to the shot dummy and turns the boss to face the
 * player. For a Position skill it lays out the same marker row as the ready state. It also
 * replaces the three-way ranged shot with a fan of three projectiles aimed around the boss's
 * facing.
 */
using UnityEngine;

public class StateBossNormalAttack : StateBossAttack
{
	public override void Enter(BossActor entity, int arg)
	{
		int SkillID = entity.GetPattern().Skill;
		m_pData = DBC_Attribute_BossSkill.GetById(SkillID);
		if (m_pData == null)
		{
			NextPattern(entity);
			return;
		}

		AnimSpeed = 1f;

		// arg is in milliseconds and overrides Skill_ContinueTime; for example, 2000 gives two
		// seconds.
		if (arg != 0)
			NextStateTime = arg * 0.001f;
		else
			NextStateTime = m_pData.Skill_ContinueTime * 0.001f;

		NextStateDeltaTime = 0f;

		// Move가 도중에 바뀌더라도, 처음 패턴대로 처리.
		m_ePrevStep = entity.eStep;

		entity.ChangeAni(eMecanimState.Attack);

		switch((Type_BossSkill)m_pData.Skill_Type)
		{
		case Type_BossSkill.Move_Attack:
		{
			Vector3 attack_pos = entity.transform.position;
			GameObject Shot_Dummy_GameObject = Global.FindChildObject(entity.gameObject, "Shot_Dummy");
			if (null != Shot_Dummy_GameObject)
			{
				attack_pos = Shot_Dummy_GameObject.transform.position;
			}
			else
			{
				Shot_Dummy_GameObject = entity.gameObject;
			}
			

			_ActiveAttackEffect = GameParticleManager.Instance.Spawn(m_pData.Skill_Fire_Effect, attack_pos);

			if (null != _ActiveAttackEffect)
			{
				_ActiveAttackEffect.transform.parent = Shot_Dummy_GameObject.transform;
			}


			Vector3 vec = Global.GetPlayerActor().transform.position - entity.transform.position;
			// Zeroing y keeps the turn on the horizontal plane, so the boss never tilts up or down
			// toward the player.
			vec.y = 0;
			entity.transform.rotation = Quaternion.LookRotation(vec);
		}
		break;
		case Type_BossSkill.Position:
			{
				PlayerActor player = Global.GetPlayerActor();
				Vector3 Boss_Pos = entity.transform.position;
				Boss_Pos.z = player.transform.position.z;
				entity.Attack_Position_List.Clear();
				// Always an odd-sized row. SideCount 2 gives five markers spaced 1.5 apart,
				// centred on the boss x at the player's z.
				int SideCount = m_pData.Position_Count / 2;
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
					GameParticleManager.Instance.Spawn(m_pData.Skill_Ready_Effect, attack_pos, rotation);
				}
			}
			break;
		}

		IsEndAttack = false;

		CurrentAttackCount = 0;

		Meat_Pos = Vector3.zero;

		Projectile_List.Clear();
	}

	protected override void Ranged_3WayTargetSkill(BossActor entity)
	{

		GameObject Shot_Dummy_GameObject = Global.FindChildObject(entity.gameObject, "Shot_Dummy");
		Vector3 shotdummypos = entity.transform.position;
		if (null != Shot_Dummy_GameObject )
		{
			shotdummypos = Shot_Dummy_GameObject.transform.position;
		}
		
		// i = -1, 0, 1 spreads the shots 10 degrees apart around the reverse of the boss's
		// heading. With a boss yaw of 0 they leave at 170, 180 and 190 degrees.
		for (int i = -1; i <= 1; ++i)
		{
			Quaternion rotation = Quaternion.identity;
			rotation.eulerAngles = new Vector3(0, 180 + (i * 10) + entity.transform.rotation.eulerAngles.y, 0);

			GameObject go = GameParticleManager.Instance.Spawn(m_pData.Skill_Fire_Effect, shotdummypos, rotation);
			EffectBase projectile = null;
			if (null != go)
			{
				projectile = go.GetComponent<EffectBase>();
				if(null!=projectile)
				{
					projectile.TargetCharacter = entity.gameObject;
					projectile.iSkillID = m_pData.ID;
					
					projectile.Init(Global.GetPlayerActor().gameObject, Vector3.zero);
				}
			}
		}
	}

	// 이벤트 등을 위한 오버라이딩용
	// The fire effect of the running attack, on the shot dummy.
	GameObject _ActiveAttackEffect = null;
	/// <summary>
	/// These per-attack fields are reset at the end of each Enter.
	/// </summary>
	bool IsEndAttack = false;
	int CurrentAttackCount = 0;
	Vector3 Meat_Pos = Vector3.zero;
	System.Collections.Generic.List<GameObject> Projectile_List = new System.Collections.Generic.List<GameObject>();
}
