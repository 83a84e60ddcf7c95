/*
 * Charges up before an attack. Enter sets a timer of arg ms or 2 seconds, attaches the NPC's
 * charging effect to its "Shot_Dummy" child and plays Attack_Ready. When the time runs out the
 * actor moves to ATTACK, and Exit despawns the charge effect.
 */
using UnityEngine;

public class StateReady : FSMState<GameActor>
{
    /// <summary>
    /// Charge effect attached in Enter; Exit despawns it and clears it.
    /// </summary>
    private GameObject go_ChargeEffect = null;

    public override void Enter(GameActor entity, int arg)
    {
        if (arg != 0)
            NextStateTime = arg / 1000f;
        else
            NextStateTime = 2f;
        NextStateDeltaTime = 0f;

        // The effect spawns only when ChargingEffect is not empty and the actor has a "Shot_Dummy"
        // child.
        if (entity.GetNPCData().ChargingEffect.Length > 0)
        {
            GameObject go_ShotObject = Global.FindChildObject(entity.gameObject, "Shot_Dummy");
            if (null != go_ShotObject)
            {
                Quaternion q = Quaternion.identity;
                q.eulerAngles = new Vector3(-90f, 0f, 0f);
                
                Vector3 createPos = go_ShotObject.transform.position;
                GameObject go = GameParticleManager.Instance.Spawn(
                        entity.GetNPCData().ChargingEffect,
                        createPos,
                        q);

                if (null != go)
                {
                    // Parented to the muzzle so the charge follows the actor while it plays.
                    go.transform.parent = go_ShotObject.transform;
                    go_ChargeEffect = go;
                }

                
            }
        }

        entity.ApplyAni(eMecanimState.Attack_Ready);
    }

    public override void Update(GameActor a)
    {
        AnimSpeed = a.GetAnimator().speed;
        if (IsNextState())
        {
            SetNextState(a);
        }
    }

    public override void Exit(GameActor entity)
    {
        if (null != go_ChargeEffect)
        {
            // Despawned on every exit, whether the timer ran out or the state was left some other
            // way.
            GameParticleManager.Instance.Despawn(go_ChargeEffect);
            go_ChargeEffect = null;
        }
    }

    public override void UpdateState(GameActor entity)
    {
        SetNextState(entity);
    }

    public virtual void SetNextState(GameActor entity)
    {
        // Enters ATTACK with arg 0, so the attack state uses its own AttackContime.
        entity.ApplyState(eState.ATTACK, 0);
        return;
    }
}
