// Returns a pooled particle effect to its pool once its particles have died out.
using UnityEngine;

public class ParticleAutoDestruct : MonoBehaviour
{
	void LateUpdate()
	{
		foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>())
		{
			if (system.IsAlive())
			{
				return;
			}
		}

		// The effect came from one of the two particle pools.
		if (GameParticleManager.Instance.IsSpawned(gameObject))
		{
			GameParticleManager.Instance.Despawn(gameObject);
		}
		else
		{
			GameClassParticleManager.Instance.Despawner(gameObject);
		}
	}
}
