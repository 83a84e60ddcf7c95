using UnityEngine;

public class BossPartInfo : MonoBehaviour
{
	public bool bWeakPoint = false;

	public GameObject obj_root { get; set; }

	public void SetColliderEnable( bool render )
	{
		if( null == collider ) {
			return;
		}

		// The collider is always made solid, not a trigger; without a collider nothing changes.
		collider.isTrigger = false;
		collider.enabled = render;
	}

}
