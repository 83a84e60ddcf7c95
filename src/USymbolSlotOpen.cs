/*
 * Confirmation dialog for opening an artifact slot. Awake fixes the button and title texts and
 * finds the price label, the description label and the currency icon. SetInfo stores the slot
 * index and shows its price. OnOkButton reads the price again, then sends the open request or
 * shows a not-enough-currency message.
 */
using UnityEngine;
using System.Linq;

public class USymbolSlotOpen : MonoBehaviour
{
	/// <summary>
	/// Zero-based slot index set by SetInfo and reused by OnOkButton.
	/// </summary>
	int tempSlotIndex = 0;
	UILabel priceLabel;
    UILabel descLabel;

    UISprite priceType;

    void Awake()
    {
        Init();
    }
    void Start()
    {
    }

    void Update()
    {
    }

    private void Init()
    {
        UILabel[] labels = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                case "CancelLabel":
                    // Fixed texts are written once at Awake, not on each SetInfo.
                    labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_12);
                    break;
                case "OkLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_13);
                    break;
                case "SymbolSlotOpenDlgTitleLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_TITLE_03);
                    break;
                case "PriceLabel":
                    priceLabel = labels[i];
                    break;
                case "SymbolSlotOpenDescLabel":
                    descLabel = labels[i];
                    break;
                default:
                    break;
            }
        }

        UISprite[] sprites = this.GetComponentsInChildren<UISprite>(true);
        foreach (UISprite sprite in sprites)
        {
            switch (sprite.name)
            {
                case "ItemSprite":
                    priceType = sprite;
                    break;
                default:
                    break;
            }
        }
    }

	public void SetInfo(int slotIndex)
	{
		tempSlotIndex = slotIndex;

        // The shown number is one-based: slot index 0 is displayed as 1.
        string desc = string.Format(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_07), tempSlotIndex + 1);
        Global.SetLabelText(descLabel, desc);

        // The price row is matched on Slot_Num equal to the zero-based index.
        DBC_ArtifactSlot_Price slotPriceData = DBC_ArtifactSlot_Price.First(d => d.Slot_Num == tempSlotIndex);
		if(null != slotPriceData)
		{
            DBC_Item priceItem = DBC_Item.GetById(slotPriceData.PriceType);
			if(null != priceItem)
			{
				Global.SetSpriteName(priceType, priceItem.Icon);
			}

            Global.SetLabelText(priceLabel, slotPriceData.Price.ToString());
		}
	}

	public void OnOkButton()
	{
        // The price is looked up again here rather than cached from SetInfo.
        DBC_ArtifactSlot_Price slotPriceData = DBC_ArtifactSlot_Price.First(d => d.Slot_Num == tempSlotIndex);
		if(null != slotPriceData)
		{
            DBC_Item priceItem = DBC_Item.GetById(slotPriceData.PriceType);
			if(null != priceItem)
			{
				// In both branches the dialog closes. If the price row or currency item is
				// missing, the button does nothing and the dialog stays open.
				if(Global.HasEnoughCurrency(priceItem, slotPriceData.Price))
				{
					GameNetSendWrapperManager.Instance.SendArtifactSlotOpen(tempSlotIndex);

					NGUITools.SetActive(this.gameObject, false);
				}
				else
				{
					Global.ShowNotEnoughCurrencyMessage(priceItem);

					NGUITools.SetActive(this.gameObject, false);
				}
			}
		}
	}

	public void OnCancelButton()
	{
        NGUITools.SetActive(this.gameObject, false);
	}
}
