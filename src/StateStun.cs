using UnityEngine;

/// <summary>
/// Stuns an NPC for arg milliseconds. A boss gets a stun effect attached to its Hit3 child, or to
/// itself when that child is missing. When time runs out, UpdateState removes the effect and plays
/// the Stand animation. Exit removes the effect as well.
/// </summary>
public class StateStun : FSMState<GameActor>
{
	public override void Enter ( GameActor entity, int arg )
	{
		// There is no default here, so an arg of 0 gives a stun of zero length.
		NextStateTime = arg * 0.001f;
		NextStateDeltaTime = 0;

		entity.ApplyAni( eMecanimState.Stun );

		if( entity.IsBoss () )
		{
            GameObject goDummy = Global.GetChildObject( entity.gameObject, "Hit3" );

			// The null check stops a second effect from being spawned if the state is entered
			// again while an effect still exists.
			if(m_Eff_Obj == null)
			{
				Vector3 vPos = entity.transform.position;
				// Without a Hit3 child, the effect sits 0.7 above the actor's origin.
				vPos.y += 0.7f;

				if(goDummy != null)
					vPos = goDummy.transform.position;

				Quaternion rotation = Quaternion.identity;
				rotation.eulerAngles = new Vector3 (-20f , 0f , 0f);

				m_Eff_Obj = GameParticleManager.Instance.Spawn( "AllGhost_Stun", vPos , rotation );

				if(m_Eff_Obj != null)
				{
					if(goDummy != null)
						m_Eff_Obj.transform.parent = goDummy.transform;
					else
						m_Eff_Obj.transform.parent = entity.transform;
				}
			}
		}

		AnimSpeed = 1f;
	}
	
	public override void Update (GameActor me)
	{
		if( IsNextState() )
		{
			UpdateState( me );

		}
	}
	
	public override void Exit (GameActor entity)
	{
		if(m_Eff_Obj != null)
		{
			m_Eff_Obj.transform.parent = null;

			GameParticleManager.Instance.Despawn(m_Eff_Obj );

			m_Eff_Obj = null;
		}

	}

	public override void UpdateState ( GameActor entity )
	{
		// Both cleanup paths clear the field, so whichever runs second skips the despawn.
		if(m_Eff_Obj != null)
		{
			m_Eff_Obj.transform.parent = null;

			GameParticleManager.Instance.Despawn(m_Eff_Obj );

			m_Eff_Obj = null;
		}

		entity.ApplyAni( eMecanimState.Stand );

		entity.ReSetSuperAnimState();
	}   


	GameObject m_Eff_Obj = null;
}
