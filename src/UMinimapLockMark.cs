/*
 * Disables lock-mark sprites for minimap doors, keyed by the single digit that follows "Mark_" in
 * each child sprite's name, so only doors 0 to 9 can be keyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UMinimapLockMark : MonoBehaviour 
{
	Dictionary<int, UISprite> sprDic = new Dictionary<int, UISprite>();

	void Start()
	{
		Init();
	}

	void Init()
	{
		GetSprites ();
	}

	void GetSprites()
	{
		var sprs = this.GetComponentsInChildren<UISprite> ();
		foreach (var item in sprs) 
		{
			var numObj = item.gameObject.name.Substring ("Mark_".Length, 1);
			var doorNum = System.Convert.ToInt32 (numObj);
			// A repeated digit keeps the first sprite found.
			if (sprDic.ContainsKey (doorNum))
				continue;
			sprDic.Add (doorNum, item);
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	public void SetEnableDoor(int num)
	{
		if (sprDic.Count == 0)
			GetSprites ();
		if (sprDic.ContainsKey (num)) 
		{
			sprDic [num].enabled = false;
		}
	}
}
