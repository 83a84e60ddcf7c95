/*
 * Shows an icon for each of the player's artifact slots. Init hides every slot object, and returns
 * early if there is no artifact data or the slot list is empty. Otherwise it turns on the slot
 * objects in order, one for each artifact found in the artifact table, and sets their child
 * sprites named "Symbol" to that artifact's icon.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class UGameSymbolEquip : MonoBehaviour 
{
	public List<GameObject> Symbol_List = new List<GameObject>();
	

	// Use this for initialization
	void Awake () 
	{
	}
	
	void OnEnable()
	{
	}

	void Update()
	{
	}
	
	public void Init()
	{
		// 모든 심볼은 켜지는 그룹은 제외한다
		foreach( GameObject sym in Symbol_List )
		{
			NGUITools.SetActive(sym, false);
		}

		if (null == Global.CurrentPlayerInfo.artifact) return;
		if (null == Global.CurrentPlayerInfo.artifact.SlotList) return;
		if (0 == Global.CurrentPlayerInfo.artifact.SlotList.Count) return;

        // 현재 보유 심볼 개수만큼 On
        int count = 0;
        foreach (ArtifactSlotData symbol in Global.CurrentPlayerInfo.artifact.SlotList)
		{
			DBC_Attribute_Artifact dbSymbol = DBC_Attribute_Artifact.GetById( symbol.ArtifactID );
            if (null == dbSymbol) continue;

			NGUITools.SetActive(Symbol_List[count], true);

			UISprite[] spriteObjs = Symbol_List[count].GetComponentsInChildren<UISprite>();

			foreach( UISprite spr in spriteObjs )
			{
				if( spr.name.Equals( "Symbol" ) )
				{
					spr.spriteName = dbSymbol.Icon;
				}
			}

            // count only advances for artifacts found in the table, so the shown slots stay packed
            // from index 0. For example, if the second of three artifacts is missing from the
            // table, slots 0 and 1 are used.
            count += 1;
		}
	}
}
