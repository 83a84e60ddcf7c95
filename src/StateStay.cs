/*
 * Holds an NPC still for a short time while it turns to face the map's position. When its time
 * runs out, it goes to MOVE with a random delay.
 */
using UnityEngine;

// 멈춰있는 상태
public class StateStay : FSMState<GameActor>
{
	/// <summary>
	/// 진입
	/// </summary>
	/// <param name="entity">GameActor</param>
	/// <param name="arg">유지 상태 시간 milisecond단위</param>
	public override void Enter ( GameActor entity, int arg )
	{
		if( arg != 0 ) NextStateTime = arg * 0.001f;
		else NextStateTime = 0.3f;

		NextStateDeltaTime = 0;

		entity.ApplyAni( eMecanimState.Stand );
		AnimSpeed = 1f;

	}
	
	public override void Update (GameActor me)
    {
        if (IsNextState())
        {
			UpdateState( me );
			return;
		}

		// The actor turns about the vertical axis toward the map object's position, keeping its
		// current pitch and roll.
		Vector3 vTarLook = (Global.GetMap () .transform.position - me.transform.position);
		vTarLook.Normalize( );
		Vector3 vTarRot = Quaternion.LookRotation( vTarLook ).eulerAngles;
		vTarRot.x = me.transform.rotation.eulerAngles.x;
		vTarRot.z = me.transform.rotation.eulerAngles.z;
		me.transform.rotation = Quaternion.Euler ( vTarRot );

	}
	
	public override void Exit (GameActor a)
	{
	}





	public override void UpdateState ( GameActor entity )
	{
        // The delay is a random integer from MoveTimeMin up to, but not including, MoveTimeMax.
        int delayTime = Random.Range ( entity.GetNPCData().MoveTimeMin, entity.GetNPCData().MoveTimeMax );
		entity.ApplyState( eState.MOVE, delayTime );
    }   
}
