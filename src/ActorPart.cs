/*
 * Base hittable piece of an actor, flagged as head or shield and tied to a parent object; OnDamage
 * and SetColliderEnable forward to virtual Apply methods that subclasses replace, and the base
 * ApplyDamage does nothing.
 */
using UnityEngine;

public class ActorPart : MonoBehaviour
{
    public bool bHead;
    public bool bShield;
    public GameObject parentObject;

    bool m_bRender;
    public bool IsRender
    {
        get { return m_bRender; }
        set { m_bRender = value; }
    }

    virtual public void ApplyDamage(PlayerActor attacker)
    {

    }

    /// <summary>
    /// IsRender is set before the null check, so it records the request even on a part without a
    /// collider.
    /// </summary>
    virtual public void ApplyColliderEnable(bool render)
    {
        IsRender = render;

        // Collider 가 존재하지 않는 Actor 는 리턴 시킨다.
        if (null == this.collider) return;

        this.collider.isTrigger = false;
        this.collider.enabled = render;
    }

    virtual public void SetColliderEnable(bool render)
    {
        ApplyColliderEnable(render);
    }

    virtual public void OnDamage(PlayerActor attacker)
    {
        ApplyDamage(attacker);
    }
    // Shows or hides the part's object.
    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }
}
