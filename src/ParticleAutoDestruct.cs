// Returns a pooled particle effect to its pool once its particles have died out.
using UnityEngine;

public class ParticleAutoDestruct : MonoBehaviour
{
	// An effect without particles (a shot that despawns itself on arrival) has nothing to die out.
	void LateUpdate()
	{
		ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
		if (systems.Length == 0)
		{
			return;
		}
		foreach (ParticleSystem system in systems)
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
