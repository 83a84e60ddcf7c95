/*
 * Stuns the boss for the given time, 1.5 seconds by default. It plays the Stun animation with a
 * stun effect attached at the Hit3 child, then returns the boss to its previous state through
 * RevertPreState.
 */
using UnityEngine;

public class StateBossStun : FSMState<BossActor>
{
	private GameObject _ActiveStunEffect;
	public virtual void InitState(BossActor entity, int arg)
	{
		if (arg != 0)
			NextStateTime = arg * 0.001f;
		else
			NextStateTime = 1.5f;

		NextStateDeltaTime = 0;

		entity.ChangeAni(eMecanimState.Stun);

		
		GameObject Hit3_GameObject = Global.FindChildObject(entity.gameObject, "Hit3");
		

		// An effect still held from an earlier stun is kept, so a second one is not stacked on
		// top.
		if (null == _ActiveStunEffect)
		{
			Vector3 pos = entity.transform.position;
			// Without a Hit3 child, the effect sits 0.7 above the boss root and is parented to the
			// boss itself.
			pos.y += 0.7f;
			if (null != Hit3_GameObject )
			{
				pos = Hit3_GameObject.transform.position;
			}

			Quaternion rotation = Quaternion.identity;
			rotation.eulerAngles = new Vector3(-20, 0, 0);

			_ActiveStunEffect = GameParticleManager.Instance.Spawn("AllGhost_Stun", pos, rotation);


			if (null != _ActiveStunEffect)
			{
				if ( null != Hit3_GameObject )
				{
					_ActiveStunEffect.transform.parent = Hit3_GameObject.transform;
				}
				else
				{
					_ActiveStunEffect.transform.parent = entity.transform;
				}
			}

			
		}
		
		AnimSpeed = 1f;
	}

	public override void Update(BossActor a)
	{
		if (IsNextState())
		{
			ChangeNextState(a);
		}
	}

	public virtual void ExitState(BossActor entity)
	{
		if (null != _ActiveStunEffect)
		{
			_ActiveStunEffect.transform.parent = null;
			GameParticleManager.Instance.Despawn(_ActiveStunEffect);
			_ActiveStunEffect = null;
		}
	}

	public virtual void ChangeNextState(BossActor entity)
	{
		if (null != _ActiveStunEffect)
		{
			// Despawned here and again in ExitState. Nulling the field makes whichever runs second
			// do nothing.
			_ActiveStunEffect.transform.parent = null;
			GameParticleManager.Instance.Despawn(_ActiveStunEffect);
			_ActiveStunEffect = null;
		}
		entity.RevertPreState();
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
