/*
 * On Awake, collects the children named Item_1 to Item_5 into the Item list and deactivates each
 * one. Init and Update do nothing.
 */
using UnityEngine;
using System.Collections.Generic;
public class UEquipItem : MonoBehaviour 
{
    private List<GameObject> Item = new List<GameObject>();

    void InitItem()
    {
        for (int index = 1; index <= 5; ++index)
        {
            string SpriteName = "Item_" + index.ToString();
            GameObject pkItem = Global.GetChildObject(gameObject, SpriteName);
            Item.Add(pkItem);
        }

        foreach (GameObject pkItem in Item)
        {
            pkItem.SetActive(false);
        }

    }

    public void Init()
    {
    }
	void Update () 
    {

    }
    void Awake()
    {
        InitItem();
    }
}
