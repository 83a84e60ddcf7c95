using UnityEngine;

/// <summary>
/// Data only; holds offsets for other scripts to read.
/// </summary>
public class EffectOffset : MonoBehaviour {
    // 이펙트가 적용되는 캐릭터에 원점 으로 부터 이펙트가 표될될 위치
    public Vector3 Position_Offeset;
    // 이펙트가 적용되는 캐릭터에 로테이션 값임
    public Vector3 Rotation_Offtset;
}
