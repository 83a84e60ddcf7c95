/*
 * Draws a beam between the "Hit1" child of the owning character and the "Hit1" child of the
 * opposing character. If either child is missing, the character itself is used instead.
 * DoStartEffect only resolves these two anchors and spawns nothing. Update aims this object along
 * the anchor-to-anchor line and sizes the particle to 95% of the gap.
 */
using UnityEngine;

public class EffectBustersAttackSub : EffectBustersAttack
{
    /// <summary>
    /// Anchor the beam starts from: the owner's "Hit1" child, or the owner itself.
    /// </summary>
    private GameObject mHostDummy;
    /// <summary>
    /// Anchor the beam ends at: the opposing character's "Hit1" child, or that character itself.
    /// </summary>
    private GameObject mTargetDummy;

    private void Start()
    {
        this.mParticle = base.GetComponent<ParticleSystem>();
    }

    public override void DoStartEffect(string effect)
    {
        this.mHostDummy = Global.FindChildObject(base.TargetCharacter, "Hit1");
        if (null == this.mHostDummy)
        {
            this.mHostDummy = base.TargetCharacter;
        }
        this.mTargetDummy = Global.FindChildObject(base.TargetCharacterToX, "Hit1");
        if (null == this.mTargetDummy)
        {
            this.mTargetDummy = base.TargetCharacterToX;
        }
    }

    public override void OnStartEffect(string effect)
    {
        this.DoStartEffect(effect);
    }

    private void Update()
    {
        if (this.mParticle != null)
        {
            Vector3 zero;
            zero = new Vector3();
            // Without a target anchor the end point stays at the world origin and mPositionOffset
            // is not added.
            if (null != this.mTargetDummy)
            {
                zero = this.mTargetDummy.transform.position + base.mPositionOffset;
            }
            Vector3 forward = zero - this.mHostDummy.transform.position;
            base.transform.position = zero;
            base.transform.rotation = Quaternion.LookRotation(forward);
            if (this.mHostDummy != null)
            {
                // This places the beam start 0.2 units along the beam from the host dummy.
                base.transform.position = this.mHostDummy.transform.position + (forward.normalized * 0.2f);
            }
            float magnitude = forward.magnitude;
            ParticleSystemRenderer renderer = (ParticleSystemRenderer) this.mParticle.renderer;
            // A 10 unit gap with startSize 2 gives 10 / 2 × 0.95 = 4.75.
            renderer.lengthScale = (magnitude / this.mParticle.startSize) * 0.95f;
        }
    }
}
