// Ends a pooled particle effect after a set time (milliseconds, like the skill durations).
using UnityEngine;

public class ParticleAutoTimeDestruct : MonoBehaviour
{
	// The effect goes back to the pool after the time.
	public void SetRemoveTime(int removeTime)
	{
		Invoke("RemoveEffect", removeTime / 1000.0f);
	}

	// Emission stops after the time, so the particles wind down.
	public void SetTimeStop(int stopTime)
	{
		Invoke("StopEmission", stopTime / 1000.0f);
	}

	void RemoveEffect()
	{
		GameParticleManager.Instance.Despawn(gameObject);
	}

	void StopEmission()
	{
		foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>())
		{
			system.enableEmission = false;
		}
	}
}
