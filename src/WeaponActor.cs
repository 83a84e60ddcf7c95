/*
 * A GameActor that does nothing per frame and, when damaged, only stops the rendering of its own
 * EffectBase.
 */
using UnityEngine;

public class WeaponActor : GameActor
{
	public WeaponActor()
	{
		
	}
	

	protected override void Update()
	{
		
	}
	
	public override void OnDamage(float Dmg , Vector3 dmgPos ,bool bHead = false)
	{
		EffectBase eb = GetComponent<EffectBase>();
		if (null != eb)
		{
			eb.StopRender();
		}
	}
}
