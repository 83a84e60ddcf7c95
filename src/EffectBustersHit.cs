using UnityEngine;

/// <summary>
/// Keeps the hit effect pinned to the owner's "Hit1" child each frame, shifted by m_OffsetPosition;
/// if that child is absent the effect stays where it spawned.
/// </summary>
public class EffectBustersHit : EffectBase
{
	public Vector3 m_OffsetPosition;
	GameObject m_Target;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (m_Target != null)
			this.transform.position = m_Target.transform.position + m_OffsetPosition;
	}

	public override void DoStartEffect (string effect)
	{
		m_Target = Global.GetChild (TargetCharacter, "Hit1");
	}
	public override void OnStartEffect (string effect)
	{
		DoStartEffect (effect);
	}
}
