/*
 * Stretches a particle beam each frame from the target character's right-gun bone to the opposing
 * character, or to m_vDestination when there is none. DoStartEffect finds the bone and spawns a
 * second particle there, kept in mLocusEnd. Update places this object at the far end and turns it
 * to face along the bone-to-end line. It also keeps the spawned particle 0.2 units out from the
 * bone and scales the particle length to fit the gap.
 */
using UnityEngine;

public class EffectBustersAttack : EffectBase
{
    protected GameObject mLocusEnd;
    protected GameObject mLocusStart;
    protected ParticleSystem mParticle;
    /// <summary>
    /// Added to the end point in both cases, whether it comes from TargetCharacterToX or
    /// m_vDestination.
    /// </summary>
    public Vector3 mPositionOffset;

    public override void DoStartEffect(string effect)
    {
        this.mLocusStart = Global.FindChildObject(base.TargetCharacter, "Bone_Gun_R_Shot");
        if (null != this.mLocusStart)
        {
            this.mLocusEnd = GameClassParticleManager.Instance.CreateEffect(effect, this.mLocusStart.transform.position, new Vector3(0f, 0f, 0f));
        }
    }

    public override void OnStartEffect(string effect)
    {
        this.DoStartEffect(effect);
    }

    private void Start()
    {
        this.mParticle = base.GetComponent<ParticleSystem>();
    }

    private void Update()
    {
        // Nothing is drawn until Start has cached the particle system and DoStartEffect has found
        // the bone and created the start particle.
        if (((this.mParticle != null) && (this.mLocusStart != null)) && (this.mLocusEnd != null))
        {
            Vector3 vector;
            if (null != TargetCharacterToX)
            {
                vector = TargetCharacterToX.transform.position + mPositionOffset;
            }
            else
            {
                vector = m_vDestination + mPositionOffset;
            }
            Vector3 forward = vector - this.mLocusStart.transform.position;
            base.transform.position = vector;
            base.transform.rotation = Quaternion.LookRotation(forward);
            if (this.mLocusEnd != null)
            {
                this.mLocusEnd.transform.position = this.mLocusStart.transform.position + (forward.normalized * 0.2f);
            }
            float magnitude = forward.magnitude;
            ParticleSystemRenderer renderer = (ParticleSystemRenderer) this.mParticle.renderer;
            // Length is the gap measured in particle start sizes; a 6 unit gap with startSize 2
            // gives lengthScale 3.
            renderer.lengthScale = magnitude / this.mParticle.startSize;
        }
    }
}
