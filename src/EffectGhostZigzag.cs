/*
 * An enemy projectile that flies straight toward a point 0.5 above its target while parented to a
 * pooled "Dummy" object. DoInit sets the dummy's Animator bool "Zigzag" and its speed to
 * PlaySpeed. Because this effect is the dummy's child, any motion the dummy's animation produces
 * carries over to it, on top of the straight movement in FixedUpdate. The projectile is removed
 * once it is 3 units behind the player on z, or on any trigger contact. Unlike the other ghost
 * projectiles, contacts are not filtered by bHit. OnDespawn returns the dummy to the main pool
 * before releasing this effect.
 */
using UnityEngine;

public class EffectGhostZigzag : EffectBase
{
    /// <summary>
    /// Unit vector fixed in DoInit from the spawn position toward the destination.
    /// </summary>
    private Vector3 _MoveDirection;
    /// <summary>
    /// Pooled parent object spawned in DoInit; it is held so OnDespawn can return it.
    /// </summary>
    private GameObject mDummyObj = null;
    /// <summary>
    /// Animator speed multiplier for the dummy; 1 plays at normal rate and 2 at double.
    /// </summary>
    public float PlaySpeed = 1f;

    public override void Despawn()
    {
        this.OnDespawn();
    }

    private void FixedUpdate()
    {
        if (this.bTarget)
        {
            // Runs in FixedUpdate, where Time.deltaTime is the fixed step.
            Vector3 vector = (this._MoveDirection * this.Speed) * Time.deltaTime;
            base.transform.position += vector;
            PlayerActor player = Global.GetPlayerActor();
            if (null != player)
            {
                if (base.transform.position.z < (player.transform.position.z - 3f))
                {
                    this.OnDespawn();
                }
            }
        }
    }

    public override void Init(GameObject target, Vector3 pick_pos)
    {
        this.DoInit(target, pick_pos);
    }

    public override void OnTriggerEnter(Collider col)
    {
        PlayerActor component = col.gameObject.GetComponent<PlayerActor>();
        FenceActor actor2 = col.GetComponent<FenceActor>();
        if (null != component)
        {
            // Regular-owner damage is ShotDamage plus the attack-range bonus.
            GameActor actor3 = base.TargetCharacter.GetComponent<GameActor>();
            if (null != actor3)
            {
                float dmg = actor3.GetNPCData().ShotDamage;
                if (actor3.attack_range_data != null)
                {
                    dmg += actor3.attack_range_data.atk;
                }
                component.OnDamage(dmg);
                base.bHit = true;
            }
            // Checked independently of the branch above, so an owner with both components hits
            // twice.
            BossActor actor4 = base.TargetCharacter.GetComponent<BossActor>();
            if (null != actor4)
            {
                DBC_Attribute_BossSkill byId = DBC_Attribute_BossSkill.GetById(base.iSkillID);
                if (byId != null)
                {
                    float num2 = actor4.Attribute_Boss.Dmg * byId.Dmg;
                    // Here the debuff is cast before the damage is applied, the reverse of the
                    // other ghost projectiles.
                    if (byId.Debuff_Skill != 0)
                    {
                        component.GetSkill().OnSkill(byId.Debuff_Skill, Vector3.zero, null);
                    }
                    component.OnDamage(num2);
                    base.bHit = true;
                }
            }
        }
        else if (null != actor2)
        {
            actor2.Damage(base.gameObject);
            this.bHit = true;
        }
        // Every contact ends the projectile, whatever it touched.
        this.OnDespawn();
    }

    public override void OnDespawn()
    {
        if (bTarget)
        {
            if (null != mDummyObj)
            {
                // The dummy goes back to the main pool and the reference is cleared, so each
                // launch spawns its own dummy.
                GamePoolManager.Instance.MainPool.Despawn(mDummyObj.transform);
                mDummyObj = null;
            }
            bTarget = false;
            if (null != base.collider)
            {
                base.collider.enabled = false;
            }
            GameParticleManager.Instance.Despawn(this.gameObject);
        }
    }

    private void Start()
    {
    }

    public override void DoInit(GameObject target, Vector3 pick_pos)
    {
        Vector3 position = target.transform.position;
        position.y += 0.5f;
        this.m_vDestination = position;
        if (this.Speed == 0f)
        {
            // Speed 0 is derived from distance over Travel_Time, for example 10 units over 2 s
            // gives 5 units per second.
            this.Speed = (this.m_vDestination - base.transform.position).magnitude / this.Travel_Time;
        }
        this._MoveDirection = (this.m_vDestination - base.transform.position).normalized;
        if (null != base.collider)
        {
            base.collider.enabled = true;
        }
        Transform obj2 = GamePoolManager.Instance.MainPool.Spawn("Dummy");
        if (null != obj2)
        {
            // The dummy starts where the effect is, so parenting does not shift the effect at
            // launch.
            obj2.transform.position = transform.position;
            Animator component = obj2.GetComponent<Animator>();
            if (component != null)
            {
                component.SetBool("Zigzag", true);
                component.speed = PlaySpeed;
            }
            // From here on the effect follows the dummy's transform.
            transform.parent = obj2;
            mDummyObj = obj2.gameObject;
        }
        this.bTarget = true;
        this.bHit = false;
    }
}
