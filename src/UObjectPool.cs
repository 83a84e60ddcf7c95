/*
 * Pool of GameObjects created as children of one parent from one prefab. Free items wait inactive
 * in a list and are reactivated when handed out. Init must be called first, because it sets the
 * parent and prefab and pre-creates poolCount items.
 */
using UnityEngine;

using System.Collections.Generic;


public class UObjectPool
{
	private GameObject m_parent;
	private GameObject m_prefeb;

	private List<GameObject> m_CachedItemList = new List<GameObject>();

	public void Init(GameObject parent, GameObject prefeb, int poolCount)
	{
		m_parent = parent;
		m_prefeb = prefeb;

		for (int i = 0; i < poolCount; ++i)
		{
			// Each item is created active by AllocItem and then freed, which leaves poolCount
			// inactive items in the cache.
			FreeItem(AllocItem());
		}
	}
	
	GameObject CreateItem()
	{
		GameObject itemObj = NGUITools.AddChild(m_parent, m_prefeb);
		NGUITools.SetActive(itemObj, true);
		return itemObj;
	}

	public GameObject AllocItem()
	{
		GameObject itemObj = null;

		if (m_CachedItemList.Count == 0)
		{
			itemObj = CreateItem();
		}
		else
		{					
			// Items are taken from the front of the list, so they are reused in the order they
			// were freed.
			itemObj = m_CachedItemList[0];
		
			m_CachedItemList.RemoveAt(0);

			NGUITools.SetActive(itemObj, true);
		}

		return itemObj;
	}

	public void FreeItem(GameObject itemObj)
	{
		if (null == itemObj)
			return;

		NGUITools.SetActive(itemObj, false);

		m_CachedItemList.Add(itemObj);
	}
	
	/// <summary>
	/// Only cached items are touched; items currently handed out are not in the list and stay as
	/// they are.
	/// </summary>
	public void DeactiveAll()
	{
		foreach (GameObject itemObject in m_CachedItemList)
		{
			NGUITools.SetActive(itemObject, false);
		}
	}

	/// <summary>
	/// Takes one specific cached object out of the free list and reactivates it. Nothing happens if
	/// the object is not cached.
	/// </summary>
	public void ReallocItem(GameObject itemObj)
	{
		for (int index = 0; index < m_CachedItemList.Count; ++index)
		{
			if (itemObj == m_CachedItemList[index])
			{
				NGUITools.SetActive(itemObj, true);
				m_CachedItemList.RemoveAt(index);
				break;
			}
		}
	}
}
