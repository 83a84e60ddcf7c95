/*
 * Drives one item slot in the pre-game store. On Awake it finds its icon, count label and name
 * label by child name. Each time the slot is enabled, it reads the store item row whose ID equals
 * SlotIndex. It also reads the player's owned count of the matching consumable and shows both.
 * Selecting the slot reports this game object to the owning UReadyStore, which must first be given
 * with SetOwner.
 */
using System;
using UnityEngine;

public class UBuySlotItem : MonoBehaviour 
{
    public int SlotIndex;  // 상점에 표시될 슬롯 번호

    private UISprite mItemSprite;
    private UILabel mItemCountLabel;
    private UILabel mItemNameLabel;

    private UReadyStore mOwner;

    private DBC_Attribute_StoreItem mAttribute;
    private int mItemCount;

    /// <summary>
    /// Only this class and its subclasses can replace the attribute. Other code reads the row set
    /// by the last SetInfo.
    /// </summary>
    public DBC_Attribute_StoreItem Attribute
    {
        get { return mAttribute; }
        protected set { mAttribute = value; }
    }

    // -------------------------------------------------------
    private void Awake()
    {
        Init();
    }
	void Start () 
	{
	}

	void Update () 
	{

	}

    /// <summary>
    /// Until SetOwner has been called, mOwner is null and a selection is ignored.
    /// </summary>
    public void OnSelectItem()
    {
        if (null != mOwner)
        {
            mOwner.OnCheck(gameObject);
        }

    }

    void Init()
    {
        // Without the true argument, only active sprites are searched. An ItemSprite that starts
        // inactive stays uncached, and its icon is never set.
        UISprite[] spriteElements = GetComponentsInChildren<UISprite>();
        for (int i = 0; i < spriteElements.Length; ++i)
        {
            var spriteName = spriteElements[i].name;

            if (spriteName != null)
            {
                switch (spriteName)
                {
                    case "ItemSprite":
                        mItemSprite = spriteElements[i];
                        break;
                }
            }
        }

        UILabel[] labelElements = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labelElements.Length; ++i)
        {
            var labelName = labelElements[i].name;
            if (labelName != null)
            {
                switch (labelName)
                {
                    case "ItemCountLabel":
                        mItemCountLabel = labelElements[i];
                        break;
                    case "ItemNameLabel":
                        mItemNameLabel = labelElements[i];
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The count shown is read again on every enable, so reopening the store shows current counts.
    /// Slot numbers outside 1 to 6 skip SetInfo entirely and keep their previous display.
    /// </summary>
    private void OnEnable()
    {
        // The store item table is keyed by the same number as the slot. Slot 2, for example, reads
        // row 2 and shows ItemCount_HP.
        DBC_Attribute_StoreItem attribute = DBC_Attribute_StoreItem.GetById(SlotIndex);
        switch (SlotIndex)
        {
            case 1:
                {
                    SetInfo(attribute , Global.CurrentPlayerInfo.user.ItemCount_CallFriend);
                    break;
                }
            case 2:
                {
                    SetInfo(attribute, Global.CurrentPlayerInfo.user.ItemCount_HP);
                    break;
                }
             case 3:
                 {
                     SetInfo(attribute, Global.CurrentPlayerInfo.user.ItemCount_FenceUp);
                     break;
                 }
             case 4:
                 {
                     SetInfo(attribute, Global.CurrentPlayerInfo.user.ItemCount_Special);
                     break;
                 }
             case 5:
                 {
                     SetInfo(attribute, Global.CurrentPlayerInfo.user.ItemCount_Magnetic);
                     break;
                 }
             case 6:
                 {
                     SetInfo(attribute, Global.CurrentPlayerInfo.user.ItemCount_Flare);
                     break;
                 }

        }
    }

    public void SetOwner( UReadyStore owner)
    {
        mOwner = owner;
    }

    /// <summary>
    /// The attribute and count are stored before the null check. A later read of Attribute
    /// therefore returns null for an empty slot.
    /// </summary>
    public void SetInfo(DBC_Attribute_StoreItem attribute , int itemCount)
    {
        mAttribute = attribute;
        mItemCount = itemCount;

        // With no attribute, only the icon is cleared. The count and name labels keep their
        // previous text.
        if (null == mAttribute)
        {
            Global.SetSpriteName(mItemSprite, string.Empty);
            return;
        }

        Global.SetSpriteName(mItemSprite, mAttribute.Icon);

        // A count of 0 shows "0", and any other count shows its digits, so the label is never left
        // blank.
        if (mItemCount != 0)
        {
            Global.SetLabelText(mItemCountLabel, mItemCount.ToString());
        }
        else
        {
            Global.SetLabelText(mItemCountLabel, "0");
        }

        Global.SetLabelText(mItemNameLabel,mAttribute.Name_Eng);

    }
}
