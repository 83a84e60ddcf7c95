/*
 * Fence made of FencePart children that can be shown or hidden together with its collider, and
 * that absorbs hits. Each Damage call lowers Fence_Energy by one and plays a sound and a particle
 * effect. When the count reaches zero the collider and parts switch off, and SetEnable will no
 * longer turn them back on.
 */
using UnityEngine;

public class FenceActor : MonoBehaviour
{
    private string m_ParticleName;
    private string m_SoundName;
    public int Fence_Energy = 3;

    public string ParticleName
    {
        get { return m_ParticleName; }
        set { m_ParticleName = value; }
    }
    public string SoundName
    {
        get { return m_SoundName; }
        set { m_SoundName = value; }
    }

	void Awake ()
    {
	}

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetEnable(bool enable)
    {
        FencePart[] mas = this.GetComponentsInChildren<FencePart>();

        // Enabling is refused while Fence_Energy is zero or below, so a destroyed fence stays
        // hidden; disabling always applies.
        if (enable == true)
        {
            if (Fence_Energy > 0)
            {
                foreach (var ms in mas)
                {
                    ms.gameObject.SetActive(enable);
                }
                if (null != collider)
                {
                    collider.enabled = enable;
                }
            }
        }
        else
        {
            foreach (var ms in mas)
            {
                ms.gameObject.SetActive(enable);
            }
            if (null != collider)
            {
                collider.enabled = enable;
            }
        }
    }

    public void Damage(GameObject other)
    {
        // Starting from the default of 3, the third hit brings the count to 0 and hides the fence.
        Fence_Energy--;

        GameSoundManager.Instance.PlaySFX(SoundName, false);
        // 파티클 효과 보이기.
        GameParticleManager.Instance.Spawn(ParticleName, other.transform.position);


        if (Fence_Energy <= 0)
        {
            collider.enabled = false;
            FencePart[] mas = this.GetComponentsInChildren<FencePart>();
            foreach (var ms in mas)
            {
                ms.gameObject.SetActive(false);
            }
        }
    }

    public void Init(bool enable)
    {
        // 초기화.
        SetEnable(enable);
    }

    public void OnDamage(GameObject other)
    {
        // 데미지 효과.
        Damage(other);
    }


}
