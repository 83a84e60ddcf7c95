// Returns a pooled sound object to the sound pool once it has finished playing.
using UnityEngine;

public class SoundAutoDestruct : MonoBehaviour
{
	void LateUpdate()
	{
		if (audio != null && audio.isPlaying)
		{
			return;
		}

		GameSoundManager.Instance.Despawn(transform);
	}
}
