/*
 * Fills one page of the inventory grid. Each child cell in SymbolInvenList shows the artifact at
 * the same position in the page's Items, and cells past the item count are hidden. A cell click
 * comes back through OnSelectInvenItem, which checks only that cell's toggle and forwards the
 * symbol to the owning USymbolInven.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class USymbolInvenPageItem : MonoBehaviour
{
    public List<GameObject> SymbolInvenList; // UI 컴포넌트
    private List<USymbolInvenItem> mSymbolInvenItemList = new List<USymbolInvenItem>(); // 컴포넌트 객체 리스트
    
    public ArtifactInvenPageInfo CurrentPageInfo
    {
        get { return m_ArtifactData; }
        set { m_ArtifactData = value; }
    }

    //UI
    private ArtifactInvenPageInfo m_ArtifactData;
    private USymbolInven mOwner;

    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// All toggles are cleared on every call, even when the same page is given again without
    /// forcing. An item the player info cannot resolve leaves its cell active with its previous
    /// content.
    /// </summary>
    public void ChangeInfo(USymbolInven owner, ArtifactInvenPageInfo data, bool forceUpdate)
    {
        if (data == null)
            return;

        OnCheck(null);

        if (!forceUpdate && m_ArtifactData == data)
            return;

        this.m_ArtifactData = data;

        mOwner = owner;

        for (int i = 0; i < SymbolInvenList.Count; i++)
        {
            if (i < m_ArtifactData.Items.Count)
            {
                NGUITools.SetActive(SymbolInvenList[i], true);
                // mSymbolInvenItemList lines up with SymbolInvenList by index, as built in Init.
                mSymbolInvenItemList[i].SetOwner(this);

                ClientArtifactData data1 = Global.CurrentPlayerInfo.GetClientArtifactData(m_ArtifactData.Items[i]);
                if (data1 != null)
                {
                    mSymbolInvenItemList[i].ChangeInfo(data1, forceUpdate);
                }
            }
            else
                NGUITools.SetActive(SymbolInvenList[i], false);
        }
    }

    /// <summary>
    /// A SymbolInvenList entry without a USymbolInvenItem stores null at its index.
    /// </summary>
    void Init()
    {
        for (int i = 0; i < SymbolInvenList.Count; ++i)
        {
            mSymbolInvenItemList.Add(SymbolInvenList[i].GetComponent<USymbolInvenItem>());
        }
    }

    public void OnSelectInvenItem(USymbolInvenItem item, ClientArtifactData symbol)
    {
        OnCheck(item.gameObject);

        if (mOwner != null)
        {
            mOwner.OnSelectSymbol(symbol);
        }
    }

    /// <summary>
    /// Passing null unchecks every cell; otherwise only the cell equal to selectObj is checked.
    /// </summary>
    public void OnCheck(GameObject selectObj)
    {
        for (int i = 0; i < SymbolInvenList.Count; i++)
        {
            UIToggle toggle = SymbolInvenList[i].GetComponent<UIToggle>();
            if (toggle != null)
            {
                if (selectObj != null && SymbolInvenList[i] == selectObj)
                {
                    toggle.value = true;

                }
                else
                    toggle.value = false;
            }
        }
    }

    public void SetOwner(USymbolInven owner)
    {
        mOwner = owner;
    }
}
