/*
 * Declares the per-frame update and page-jump operations every list box implements.
 */
using UnityEngine;

public abstract class UListBoxInfoBase {
	
	public abstract void Update();
	
	public abstract void ChangeItemPosition(int nIndex, int nCount);
}
