/*
 * The pet's basic shot. Update moves it each frame toward TargetCharacterToX's current position.
 * When the next step would pass the target, it snaps to m_vDestination and calls SendDamage.
 * OnArrive leads into the same SendDamage. SendDamage adds an artifact bonus to the pet's Dmg,
 * applies the total to a regular enemy or a boss, spawns the pet's hit effect, clears bTarget and
 * returns the shot to the particle pool.
 */
using UnityEngine;

public class EffectPetShot : EffectBase
{
    public override void Despawn()
    {
        this.OnDespawn();
    }

    public override void OnDespawn()
    {
        // Not guarded by bTarget, so each call asks the particle manager to despawn the object
        // again.
        GameParticleManager.Instance.Despawn(base.gameObject);
    }

    protected override void SendDamage()
    {
        GameActor actor = this.TargetCharacterToX.GetComponent<GameActor>();
        if (null != actor)
        {
            PetActor parent = this.TargetCharacter.GetComponent<PetActor>();
            if (null != parent)
            {
                int dmg = parent.PetData.Dmg;
                // The bonus is cut to an int and added, for example Dmg 100 with a returned 20.7
                // gives 120.
                int value = (int) PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_Attack, dmg);
                dmg += value;
                actor.OnDamage(dmg, base.transform.position, false);
                GameParticleManager.Instance.Spawn(parent.PetData.Hit_Effect, base.transform.position);
            }
        }
        // Checked independently, so a target with both GameActor and BossActor takes both hits.
        BossActor boss = this.TargetCharacterToX.GetComponent<BossActor>();
        if (null != boss)
        {
            PetActor pet = this.TargetCharacter.GetComponent<PetActor>();
            if (null != pet)
            {
                int num4 = pet.PetData.Dmg;
                int num5 = (int) PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_Attack, num4);
                num4 += num5;
                boss.OnHit(num4, base.transform.position, false);
                GameParticleManager.Instance.Spawn(pet.PetData.Hit_Effect, base.transform.position);
            }
        }
        // Clearing bTarget stops Update from moving the shot or calling SendDamage again.
        this.bTarget = false;
        this.OnDespawn();
    }

    protected override void OnArrive()
    {
        this.SendDamage();
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (this.bTarget)
        {
            Vector3 vector = this.TargetCharacterToX.transform.position - base.transform.position;
            Vector3 vector2 = (vector.normalized * this.Speed) * Time.smoothDeltaTime;
            // Arrival means the frame's step is longer than the remaining gap; at Speed 20 and a
            // smoothed frame of 0.05 s the step is 1 unit.
            if (vector2.magnitude > vector.magnitude)
            {
                // It snaps to the stored destination, not to the target's current position.
                base.transform.position = this.m_vDestination;
                this.SendDamage();
            }
            else
            {
                base.transform.position += vector2;
            }
        }
    }
}
