/*
 * Walks a tempted NPC toward the team object of the player's PlayerEri. It moves on the horizontal
 * plane at 2 units per second and stops within 1 unit. Update leaves for MOVE only once that team
 * is gone.
 */
using UnityEngine;

// 유혹,
public class StateTemptation : FSMState<GameActor>
{
    /// <summary>
    /// 진입
    /// </summary>
    /// <param name="entity">GameActor</param>
    /// <param name="arg">유지 상태 시간 milisecond단위</param>
    public override void Enter(GameActor entity, int arg)
    {
		Animator anime = entity.GetAnimator();

		anime.SetFloat( "Dir", 0f);
		entity.ApplyAni( eMecanimState.Move );
    }
    
    public override void Update(GameActor am)
    {
        PlayerActor pa = Global.GetPlayerActor();
		PlayerEri pe = pa.gameObject.GetComponent<PlayerEri>();

		if(pe.team == null)
		{
			UpdateState (am );
			return;
		}

        Vector3 vTempt = pe.team.transform.position;
        Vector3 vic = vTempt - am.transform.position;
        // Dropping the height keeps both the distance check and the facing on the horizontal
        // plane.
        vic.y = 0;

		// Movement stops within 1 unit: at a distance of 3, the actor covers about 2 units in one
		// second and then stands.
		if( vic.magnitude > 1f )
		{
			Vector3 vPlus = 2f * vic.normalized * Time.deltaTime;
			am.transform.position += vPlus;
		}
		else
		{
			am.ApplyAni( eMecanimState.Stand );
		}

		am.transform.rotation = Quaternion.LookRotation( vic );
    }


    public override void UpdateState(GameActor entity)
    {
		entity.ApplyState( eState.MOVE);
    }

    public override void Exit(GameActor a)
    {
    }
}
