/*
 * Walks the actor sideways at 1.5 units per second toward the camera limit point it is nearer to.
 * Once it is more than 4 units past either limit on x, it hands over to the good-disappear state.
 */
using UnityEngine;

public class StateMoveInGround : FSMState<GameActor>
{
	Vector3 moveDir;
	
	float moveSpeed = 1.5f;
	
	public StateMoveInGround()
	{}
	
	public override void Enter(GameActor entity,int arg)
	{
		MoveCamera moveCamera = Camera.main.GetComponent<MoveCamera>();

		float disX = Mathf.Abs(Vector3.Distance(moveCamera._minusPosition , entity.transform.position));
		float disY = Mathf.Abs(Vector3.Distance(moveCamera._plusPosition , entity.transform.position));
		
		// If the minus point is nearer, the actor walks left (x = -1), and a tie sends it right.
		// The animator's Dir float gets the same sign.
		if (disX < disY)
		{
			moveDir = new Vector3(-1 , 0 , 0);
		}
		else
		{
			moveDir = new Vector3(1 , 0 , 0);
		}
		
		Animator anim = entity.GetAnimator();
		
		entity.ApplyAni(eMecanimState.Move);
		
		if (null != anim)
		{
			anim.SetFloat("Dir",moveDir.x);
		}
	}
	
	public override void Update (GameActor a)
	{
        // The direction stays fixed after Enter, and the move happens before the camera lookup, so
        // the actor keeps walking even if that lookup fails.
        Vector3 moveVelocity = moveSpeed * moveDir * Time.deltaTime;
        
		a.transform.position += moveVelocity;
		
		MoveCamera moveCamera = Camera.main.GetComponent<MoveCamera>();
		if (null == moveCamera)
		{
			return;
		}
		
		if (a.transform.position.x < moveCamera._minusPosition.x - 4.0f || a.transform.position.x > moveCamera._plusPosition.x + 4.0f)
		{
			UpdateState(a);
		}
	}
	
	public override void Exit(GameActor a)
	{}
	 
	public override void UpdateState(GameActor entity)
	{
		entity.ChangeState(eState.DISAPPEARGOOD);
	}
}
