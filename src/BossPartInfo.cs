using UnityEngine;

public class BossPartInfo : MonoBehaviour
{
	public bool bWeakPoint = false;

	public GameObject parentObject { get; set; }

	public void SetColliderEnable( bool render )
	{
		if( null == collider ) {
			return;
		}

		// The collider is always made solid, not a trigger; without a collider nothing changes.
		collider.isTrigger = false;
		collider.enabled = render;
	}

	// Whether the part takes hits: set while the boss fades or its meshes are shown or hidden, and
	// switches the part's collider with it.
	public bool IsEnableData
	{
		get { return null != collider && collider.enabled; }
		set { SetColliderEnable( value ); }
	}
}
