using UnityEngine;

/*
	* 플레이어에게 유혹당한 상태 입니다.
	* Move
*/

public class StateBossTemptation : FSMState<BossActor>
{
    public StateBossTemptation()
    {
    }

	public virtual
	void StartTemptation(BossActor entity, int arg)
{
		entity.ChangeAni(eMecanimState.Move);
	}

    /// <summary>
    /// Each frame walks the boss toward eri.team at 2 units per second. Within 1 unit it only
    /// switches to Stand. Once team is gone, EndTemptation reverts to the previous state.
    /// </summary>
    public override void Update(BossActor owner)
    {
		PlayerActor player = Global.GetPlayerActor();
		PlayerEri eri = player.gameObject.GetComponent<PlayerEri>();

        if (eri.team == null)
        {
            EndTemptation(owner);
            return;
        }

        Vector3 Dest = eri.team.transform.position;
        Vector3 dir = Dest - owner.transform.position;
        // Zeroing y keeps the walk and the facing horizontal, whatever the height difference to
        // the target.
        dir.y = 0f;

        if (dir.magnitude > 1f)
        {
            Vector3 delta = dir.normalized * 2.0f * Time.deltaTime;
            owner.transform.position += delta;
        }
        else
        {
            owner.ChangeAni(eMecanimState.Stand);
        }

        owner.Anim.SetFloat("Dir", dir.normalized.x);
        owner.transform.rotation = Quaternion.LookRotation(dir);
    }

    public override void Exit(BossActor owner)
    {
    }

    public virtual
    void EndTemptation(BossActor entity)
	{
        entity.RevertPreState();
    }

	public override
	void Enter(BossActor entity, int arg)
	{
		StartTemptation(entity, arg);
	}

	/// <summary>
	/// Any UpdateState call ends temptation at once.
	/// </summary>
	public override
	void UpdateState(BossActor entity)
	{
		EndTemptation(entity);
	}
}
