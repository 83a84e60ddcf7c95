/*
 * Base MonoBehaviour for notice popups. IsEventInvite returns false unless a subclass overrides
 * it.
 */
using UnityEngine;

public class UNoticePopup : MonoBehaviour
{
	public virtual bool IsEventInvite()
	{
		return false;
	}
}
