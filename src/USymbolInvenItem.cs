/*
 * Shows one owned symbol in a page cell: its background, name, copy count, icon, and an equipped
 * marker when an equipment slot holds its attribute ID. The owning page registers itself through
 * SetOwner, and a click through OnSelectSymbol reports this cell and its data back to that page.
 * Child labels and sprites are found by name in Awake, and the cell's toggle starts unchecked.
 */
using UnityEngine;

public class USymbolInvenItem : MonoBehaviour
{
    public GameObject EquipSpriteObject;
    private ClientArtifactData mData;
    private USymbolInvenPageItem mOwner;
    //UI
    private UILabel m_labelSymbol;
    private UILabel m_labelSymbolName;
    private UISprite m_spriteBack;
    private UISprite m_spriteSymbol;

    void Awake()
    {
        Init();
        UnCheckToggle();
        return;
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
    /// Does nothing for null data, or for the same data object unless forced. Data without an
    /// ArtifactAttribute is stored, but the display is not redrawn.
    /// </summary>
    public void ChangeInfo(ClientArtifactData data, bool forceUpdate)
    {
        if (data == null)
            return;

        if (!forceUpdate && mData == data)
            return;

        mData = data;
        if (mData.ArtifactAttribute == null)
            return;

        // Without ArtifactData the fixed empty background is used. With an empty list the base
        // background is still shown, but the icon and count are blanked below.
        if (mData.ArtifactData != null)
            Global.SetSpriteName(m_spriteBack, mData.ArtifactAttribute.Icon_Base);
        else
            Global.SetSpriteName(m_spriteBack, "Artifact_BG_E");

        Global.SetLabelText(m_labelSymbolName, mData.ArtifactAttribute.Name_Eng);

        if (mData.ArtifactData == null || mData.ArtifactData.Count == 0)
        {
            Global.SetSpriteName(m_spriteSymbol, string.Empty);
            Global.SetLabelText(m_labelSymbol, string.Empty);
        }
        else
        {
            Global.SetSpriteName(m_spriteSymbol, mData.ArtifactAttribute.Icon);
            Global.SetLabelText(m_labelSymbol, mData.ArtifactData.Count.ToString());
        }

        // Slot IDs of 0 or less are skipped, so an empty slot never marks the symbol as equipped.
        bool bEquip = false;
        for (int i = 0; i < Global.CurrentPlayerInfo.artifact.SlotList.Count; ++i)
        {
            if (Global.CurrentPlayerInfo.artifact.SlotList[i].ArtifactID > 0 &&
                mData.ArtifactAttribute.ID == Global.CurrentPlayerInfo.artifact.SlotList[i].ArtifactID)
            {
                bEquip = true;
            }
        }

        if (bEquip)
        {
            NGUITools.SetActive(EquipSpriteObject, true);
        }
        else
        {
            NGUITools.SetActive(EquipSpriteObject, false);
        }
    }

    void Init()
    {
        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            string name = labels[i].name;

            if (name == null)
                continue;

            switch (name)
            {
                case "RuneCountLabel":
                    {
                        m_labelSymbol = labels[i];
                        break;
                    }
                case "RuneName":
                    {
                        m_labelSymbolName = labels[i];
                        break;
                    }
            }
        }

        UISprite[] sprites = this.gameObject.GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < sprites.Length; ++i)
        {
            string name = sprites[i].name;

            if (name == null)
                continue;

            switch (name)
            {
                case "Background":
                    {
                        m_spriteBack = sprites[i];
                        break;
                    }
                case "RuneSprite":
                    {
                        m_spriteSymbol = sprites[i];
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// The click is reported through the owning page; a cell without an owner ignores it.
    /// </summary>
    public void OnSelectSymbol()
    {
        if (mOwner != null)
        {
            mOwner.OnSelectInvenItem(this, mData);
        }
    }

    public void SetOwner(USymbolInvenPageItem owner)
    {
        mOwner = owner;
    }

    void UnCheckToggle()
    {
        UIToggle toggle = GetComponent<UIToggle>();
        if (toggle != null)
        {
            toggle.value = false;
        }
    }
}
