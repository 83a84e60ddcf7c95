/*
 * A delayed area attack. DoInit arms it, plays its sound and resets the timer. Update counts time
 * and, once mInterval seconds pass, detonates once. DoLaunch damages the player when the player's
 * x is within mBombRadius of the bomb, then schedules Despawn one second later. _IsTimeBomb
 * latches after the first detonation, so the timer cannot fire again until DoInit re-arms the
 * bomb. OnExplosion offers a second entry into the same detonation.
 */
using UnityEngine;

public class EffectGhostTimeBomb : EffectBase
{
    private bool _IsTimeBomb;
    /// <summary>
    /// Only the x distance is compared, so y and z play no part; a bomb at x 2 hits a player at x
    /// 2.8 because 0.8 &lt; 1.
    /// </summary>
    public float mBombRadius = 1f;
    /// <summary>
    /// Seconds from arming to detonation.
    /// </summary>
    public float mInterval = 3f;
    private float mLaunchTime;

    private void DoLaunch()
    {
        PlayerActor player = Global.GetPlayerActor();
        if (null != player)
        {
            float num = Mathf.Abs((float) (base.transform.position.x - player.transform.position.x));
            if (num < this.mBombRadius)
            {
                GameActor actor = base.TargetCharacter.GetComponent<GameActor>();
                if (null != actor)
                {
                    // Against a regular owner the damage is ShotDamage plus the attack-range
                    // bonus, for example 12 + 3 = 15.
                    float magicAttack = actor.GetNPCData().ShotDamage;
                    if (actor.attack_range_data != null)
                    {
                        magicAttack += actor.attack_range_data.atk;
                    }
                    player.OnDamage(magicAttack);
                }
                BossActor actor2 = base.TargetCharacter.GetComponent<BossActor>();
                // Checked independently, so an owner with both GameActor and BossActor deals both
                // amounts.
                if (null != actor2)
                {
                    DBC_Attribute_BossSkill byId = DBC_Attribute_BossSkill.GetById(base.iSkillID);
                    if (byId != null)
                    {
                        // Boss damage is the boss's Dmg times the skill's Dmg, and the debuff is
                        // cast only when Debuff_Skill is non-zero.
                        float num3 = actor2.Attribute_Boss.Dmg * byId.Dmg;
                        player.OnDamage(num3);
                        if (byId.Debuff_Skill != 0)
                        {
                            player.GetSkill().OnSkill(byId.Debuff_Skill, Vector3.zero, null);
                        }
                    }
                }
            }
        }
        // Scheduled whether or not the player was hit or found, so every detonation ends with
        // removal one second later.
        base.Invoke("Despawn", 1f);
    }

    public override void OnDespawn()
    {
        // Clearing bTarget stops Update from counting.
        base.bTarget = false;
        GameParticleManager.Instance.Despawn(base.gameObject);
    }

    public override void Despawn()
    {
        this.OnDespawn();
    }

    public override void Init(GameObject target, Vector3 pick_pos)
    {
        this.DoInit(target, pick_pos);
    }

    private void OnExplosion()
    {
        this.DoLaunch();
    }

    public override void DoInit(GameObject target, Vector3 pick_pos)
    {
        this.mLaunchTime = 0f;
        this._IsTimeBomb = false;
        base.bTarget = true;
        // The sound plays when the bomb is armed, not when it detonates.
        GameSoundManager.Instance.PlaySFX("GhostAttack_Werwolf", false);
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (this.bTarget)
        {
            this.mLaunchTime += Time.deltaTime;
            if (!this._IsTimeBomb)
            {
                if (this.mLaunchTime >= this.mInterval)
                {
                    // The timer resets and the latch is set before detonating, so this branch
                    // cannot run again for the same arming.
                    this.mLaunchTime = 0f;
                    this._IsTimeBomb = true;
                    this.DoLaunch();
                }
            }
        }
    }
}
