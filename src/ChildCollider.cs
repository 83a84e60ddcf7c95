// A collider under an effect: passes its trigger hits to the effect, which switches it on and off.
using UnityEngine;

public class ChildCollider : MonoBehaviour
{
	public EffectBase Effect;

	public void EnableCollider(bool enable)
	{
		if (collider != null)
		{
			collider.enabled = enable;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (Effect != null)
		{
			Effect.OnTriggerEnter(other);
		}
	}
}
