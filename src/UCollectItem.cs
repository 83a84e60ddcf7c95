// The in-game HUD icon of a clear item; a pickup flies to it (UCollectDirect), which shows the icon again on arrival.
using UnityEngine;

public class UCollectItem : MonoBehaviour
{
	public UISprite ItemSprite;
	public string CollectEffect;

	public void Activate()
	{
		if (ItemSprite != null)
		{
			ItemSprite.enabled = true;
		}
	}

	public void OnCollectItem(Vector3 pos)
	{
		if (ItemSprite == null)
		{
			return;
		}

		GameObject effect = GameParticleManager.Instance.Spawn(CollectEffect, pos);
		if (effect == null)
		{
			return;
		}

		UCollectDirect direct = effect.GetComponent<UCollectDirect>();
		if (direct == null)
		{
			direct = effect.AddComponent<UCollectDirect>();
		}

		ItemSprite.enabled = false;
		direct.Init(pos, ItemSprite);
	}
}
