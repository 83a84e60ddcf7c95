/*
 * Shared base for pooled projectile and skill effects: callers set the skill id and owner through
 * the properties, call Init to aim the effect, and subclasses move it in their own update loop
 * until OnArrive applies damage and OnDespawn hands the object back to the particle pool. bTarget
 * is the flag the update loops check to know whether the effect is live, and bHit records that
 * damage has been dealt. The empty trigger and collider hooks are there for subclasses to
 * override.
 */
using UnityEngine;

public class EffectBase : MonoBehaviour {

	public float Speed;
    public float Travel_Time = 0.2f;

    public int iSkillID { get { return m_iSkillID; } set { m_iSkillID = value; } }
    private int m_iSkillID = 0;
    public bool bTarget { get { return m_bTarget; } set { m_bTarget = value; } }
    private bool m_bTarget = false;
    public Vector3 mPickPosition { get { return m_mPickPosition; } set { m_mPickPosition = value; } }
    private Vector3 m_mPickPosition;
    public GameObject TargetCharacter { get { return m_TargetCharacter; } set { m_TargetCharacter = value; } }
    private GameObject m_TargetCharacter = null;
    public GameObject TargetCharacterToX { get { return m_TargetCharacterToX; } set { m_TargetCharacterToX = value; } }
    private GameObject m_TargetCharacterToX = null;
    public Vector3 m_vDestination { get { return m_vDestinationToX; } set { m_vDestinationToX = value; } }
    private Vector3 m_vDestinationToX = new Vector3();
    public Quaternion OriginalRot { get { return m_OriginalRot; } set { m_OriginalRot = value; } }
    private Quaternion m_OriginalRot;
    public bool bHit { get { return m_bHit; } set { m_bHit = value; } }
    private bool m_bHit = false;

    public virtual void OnTriggerEnter(Collider other)
    {

    }


    public virtual void OnColliderAction(string colliderTag)
    { 

    }

    public virtual void Init(GameObject target, Vector3 pick_pos)
    {
        // Routes through the virtual DoInit, so a subclass can override either the entry point or
        // the setup step.
        DoInit(target, pick_pos);
    }

    public virtual void DoInit(GameObject target, Vector3 pick_pos)
    {
        TargetCharacterToX = target;
        m_vDestination = pick_pos;

        // Speed is derived only while it is zero, so the first Init fixes it for later reuses of a
        // pooled object: a target 4 units away with Travel_Time 0.2 gives Speed 20, kept even if
        // the next target is nearer.
        if (Speed == 0f)
        {
            Speed = (pick_pos - transform.position).magnitude / Travel_Time;
        }

        bTarget = true;

        // The collider is re-enabled here because OnDespawn disables it before the object goes
        // back to the pool.
        if (null != collider) collider.enabled = true;

        bHit = false;
    }

    protected virtual void OnArrive()
    {
        SendDamage();
    }

    protected virtual void SendDamage()
    {
        bHit = true;

        PlayerActor mPlayer = null;
        // Damage is routed through the owner's PlayerActor; if TargetCharacter carries none,
        // nothing is sent, although bHit is already true.
        mPlayer = TargetCharacter.GetComponent<PlayerActor>();

        if (null == mPlayer)
        {
            return;
        }

        if (null != TargetCharacterToX)
        {
            Vector3 vPos = transform.position;
            // The hit point keeps the effect's x and y but sits 0.5 in front of the victim on z.
            vPos.z = TargetCharacterToX.transform.position.z - 0.5f;
            mPlayer.SendDamage(TargetCharacterToX, vPos, 0);
        }
    }

    // Starts the named start effect (a muzzle flash and the like) at the effect's source.
    public virtual void OnStartEffect(string effect)
    {
        DoStartEffect(effect);
    }

    public virtual void DoStartEffect(string effect)
    {
    }

    public virtual void OnDespawn()
    {
        // Clearing bTarget first stops the subclass update loops before the pool reclaims the
        // object.
        bTarget = false;

        if (null != collider) collider.enabled = false;

        GameClassParticleManager.Instance.Despawner(this.gameObject);
    }

    #region 함수 공유 - 이펙트 사용처가 여러곳일 경우 각 클래스 마다 코딩안하고 코드 수정 용이하게 하기 위한 함수

    public virtual void Despawn()
    {
        OnDespawn();
    }

    #endregion


    // Aims the effect at the target's own position.
    public virtual void Init(GameObject target)
    {
        // The position is sampled once here and passed on to the two-argument Init.
        Init(target, target.transform.position);
    }
    // Where the shot left from, set by the hero that fires it.
    public Vector3 shotPos;
    public Vector3 origin_pos;
    public Vector3 m_vPosition;
    // Special skill of the firing hero; 0 for a normal shot.
    public int magnify = 0;
    public int user_skill = 0;

    // Hides the effect's renderers and stops its particles.
    public void StopRender()
    {
        // Only the visuals are turned off; colliders, bTarget and the update loop are left
        // untouched.
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
            r.enabled = false;
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
            ps.Stop();
    }
}
