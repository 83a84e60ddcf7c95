// Stand-in for Thinksquirrel's CameraShake: nothing is drawn, so a shake does nothing and never runs.
using UnityEngine;

namespace Thinksquirrel.Utilities
{
	public class CameraShake : MonoBehaviour
	{
		public enum ShakeType
		{
		}

		public bool IsShaking()
		{
			return false;
		}

		public void Shake()
		{
		}

		public void Shake(ShakeType shakeType, int shakes, Vector3 distance, Vector3 speed, float decay, float speedDecay, float delay, float duration, bool synchronized)
		{
		}
	}
}
