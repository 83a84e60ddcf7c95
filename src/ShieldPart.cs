/*
 * Shield piece that absorbs hits for its parent actor: each hit costs a defense point and plays an
 * impact sound, the shield is switched off when the points reach zero, and only later hits pass
 * damage on to the parent GameActor.
 */
using UnityEngine;

public class ShieldPart : ActorPart
{
    public SkinnedMeshRenderer mShield_meshRenderer;
    public int mDefensePoint = 2;

    /// <summary>
    /// Shows or hides the shield mesh together with the collider.
    /// </summary>
    override public void ApplyColliderEnable(bool render)
    {
        base.ApplyColliderEnable(render);

        if (null != mShield_meshRenderer)
        {
            mShield_meshRenderer.renderer.enabled = render;

        }
    }
    override public void ApplyDamage(PlayerActor attacker)
    {
        // 먼저 방어력을 까 먹고
        mDefensePoint--;

        GameSoundManager.Instance.PlaySFX("Impact_Shield", false);

        // With the default of 2, the first hit leaves 1, the second reaches 0 and switches the
        // shield off, and a third goes to -1 and damages the parent.
        if (mDefensePoint == 0)
        {
            ApplyColliderEnable(false);
        }
        else if (mDefensePoint < 0)
        {
            ApplyColliderEnable(false);

            GameActor target = parentObject.GetComponent<GameActor>();
            if (null != target)
            {
                if (target.HP <= 0)
                    return;

                NPCData npc_data = target.GetNPCData();

                // 체력 감소.
                int damagePoint = 1;
                // Without NPC data the parent takes a flat 1 point; bHead is this part's own flag.
                if (npc_data != null)
                {
                    damagePoint = attacker.CalcDamage(npc_data.EntityType, bHead);
                }

                attacker.HitEffect(target.gameObject, base.transform.position, 0);

                target.ApplyDamage(damagePoint, base.transform.position, bHead);
            }
        }
    }

    override public void SetColliderEnable(bool render)
    {
        ApplyColliderEnable(render);
    }

    override public void OnDamage(PlayerActor attacker)
    {
        ApplyDamage(attacker);
    }
}
