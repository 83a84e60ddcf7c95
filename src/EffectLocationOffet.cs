using UnityEngine;

public class EffectLocationOffet : EffectBase {
    public Vector3 mPositionOffset;
    // 이펙트가 적용되는 캐릭터에 로테이션 값임
    public Vector3 mRotationOffset;

    private Vector3 mOriginPosition;
    private Quaternion mOriginRotation;
	// Use this for initialization

    void Awake()
    {
        OriginalRot = gameObject.transform.rotation;
        
	}

    void Start()
    {

	}
	
	// Update is called once per frame
	void Update () {

        // Position and rotation are overwritten every frame, so changes made to the transform
        // elsewhere do not last.
        gameObject.transform.position = mPickPosition + mPositionOffset;

        gameObject.transform.rotation = Quaternion.Euler(mRotationOffset);

	}
}
