/// <summary>
/// Throws a projectile from its spawn point to a spot just above the player along a timed arc, then
/// replaces itself with an impact effect. DoInit fixes the start and the destination once and sets
/// bTarget, which FixedUpdate needs before it moves anything. Each physics step adds to the elapsed
/// time, interpolates along the straight line and lifts the point by a sine hump. When the elapsed
/// time reaches Travel_Time, the projectile snaps to the destination and calls OnDespawn, which
/// returns this object to GameParticleManager and spawns a follow-up effect named from the
/// thrower's data.
/// </summary>
public class EffectGhostArcThrow : EffectBase
{
    private UnityEngine.Vector3 m_v3StartPos;

    /// <summary>
    /// Seconds elapsed since DoInit; divided by Travel_Time it gives the flight fraction.
    /// </summary>
    private float s_lDelayTime;

    public EffectGhostArcThrow()
    {
    }
    private void Start()
    {
    }
    private void FixedUpdate()
    {
        if (!bTarget)
            return;
        s_lDelayTime += UnityEngine.Time.deltaTime;
        // Vector3.Lerp clamps the fraction to 0..1, so the base point stays at the destination
        // even if the last step passes Travel_Time.
        UnityEngine.Vector3 v3LerpPos = UnityEngine.Vector3.Lerp(m_v3StartPos, m_vDestination, s_lDelayTime / Travel_Time);
        v3LerpPos.x = v3LerpPos.x + UnityEngine.Vector3.up.x * UnityEngine.Mathf.Sin(UnityEngine.Mathf.Clamp01(s_lDelayTime / Travel_Time) * UnityEngine.Mathf.PI);
        // Vector3.up has only a y component, so the x and z lines add nothing and the hump is in y
        // only, peaking at 2 units mid-flight: with Travel_Time 1, at 0.5 s the offset is
        // sin(0.5·π)·2 = 2.
        v3LerpPos.y = v3LerpPos.y + UnityEngine.Vector3.up.y * UnityEngine.Mathf.Sin(UnityEngine.Mathf.Clamp01(s_lDelayTime / Travel_Time) * UnityEngine.Mathf.PI) * 2f;
        v3LerpPos.z = v3LerpPos.z + UnityEngine.Vector3.up.z * UnityEngine.Mathf.Sin(UnityEngine.Mathf.Clamp01(s_lDelayTime / Travel_Time) * UnityEngine.Mathf.PI);

        transform.position = v3LerpPos;
        if (s_lDelayTime >= Travel_Time)
        {
            transform.position = m_vDestination;
            OnDespawn();
            return;
        }
    }
    public override void DoInit(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        PlayerActor mainPlayer = Global.GetPlayerActor();
        if (null == mainPlayer)
        {
            OnDespawn();
            return;
        }
        // The destination is the player's position plus 0.3 in y at this moment; the arc does not
        // follow the player afterwards.
        this.m_v3StartPos = base.transform.position;
        UnityEngine.Vector3 pos = mainPlayer.transform.position;
        pos.y += 0.3f;
        m_vDestination = pos;
        // A zero Speed means Travel_Time is kept and Speed is derived from it; otherwise
        // Travel_Time is derived, e.g. a distance of 6 at Speed 3 gives Travel_Time 2.
        if (Speed == 0f)
            Speed = (m_vDestination - base.transform.position).magnitude / Travel_Time;
        else
            Travel_Time = (m_vDestination - base.transform.position).magnitude / Speed;
        this.s_lDelayTime = 0f;
        bTarget = true;
    }
    public override void OnDespawn()
    {
        bTarget = false;
        GameParticleManager.Instance.Despawn(base.gameObject);
        string strEffectName = string.Empty;
        // The impact name comes from the GameActor's AttackEffect, and a BossActor's skill effect
        // replaces it when the skill is found; both get the "_Bomb" suffix.
        GameActor actor = TargetCharacter.GetComponent<GameActor>();
        if (null != actor)
            strEffectName = actor.GetNPCData().AttackEffect + "_Bomb";
        BossActor boss = TargetCharacter.GetComponent<BossActor>();
        if (null != boss)
        {
            DBC_Attribute_BossSkill skill = DBC_Attribute_BossSkill.GetById(iSkillID);
            if (null != skill)
                strEffectName = skill.Skill_Fire_Effect + "_Bomb";
        }
        UnityEngine.Vector3 v3Pos = base.transform.position;
        v3Pos.y += 0.2f;
        UnityEngine.GameObject eftObj = GameParticleManager.Instance.Spawn(strEffectName, v3Pos);
        if (null == eftObj)
            return;
        EffectBase eftBase = eftObj.GetComponent<EffectBase>();
        if (null == eftBase)
            return;
        // The impact receives the attacker and, for bosses, the skill id before its DoInit runs.
        eftBase.TargetCharacter = this.TargetCharacter;
        if (null != boss)
            eftBase.iSkillID = this.iSkillID;
        eftBase.DoInit(null, UnityEngine.Vector3.zero);
    }

    public override void Init(UnityEngine.GameObject target, UnityEngine.Vector3 pick_pos)
    {
        DoInit(target, pick_pos);
    }
    public override void Despawn()
    {
        OnDespawn();
    }
}
