using UnityEngine;

/// <summary>
/// Per-map settings assigned in the Unity inspector.
/// </summary>
public class MapInfo : MonoBehaviour {
	
	/// <summary>
	/// 지정 펜스에 어떤 이팩트가 나오는가
	/// </summary>
	public string Fence_Hit_Effect;
	/// <summary>
	/// 지정 펜스에 어떤 사운드가 나오는가
	/// </summary>
	public string Fence_Hit_Sound;
	
}
