/*
 * Confirmation dialog for buying a character class. SetInfo takes the chosen character and fills
 * the description, price and portrait from the level-1 character row of its class. OnBuy looks up
 * that same row again to check the currency and send the purchase. Both steps act only on a
 * character whose CharacterData is present and whose PacketCharacterData is null. For any other
 * character, the dialog shows nothing new and buying does nothing.
 */
using UnityEngine;

public class UCharBuyDlg : MonoBehaviour 
{
    private ClientCharacterData mCharData;

    private UILabel mBuyDescLabel;
    private UILabel mBuyLabel;
    private UISprite mCharSprite;
    private UISprite mPriceItemSprite;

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

    public void SetInfo(ClientCharacterData charData)
    {

        mCharData = charData;

        // For any other character, mCharData is still replaced, so a later OnBuy checks the new
        // value and does nothing.
        if (null != mCharData && null != mCharData.CharacterData && null == mCharData.PacketCharacterData)
        {
            int iClass = mCharData.CharacterData.Class;
            // The class's level-1 row supplies the text, price and icon. For a class of 2, this
            // selects the row with Class 2 and Level 1.
            DBC_Attribute_Char attr = DBC_Attribute_Char.First(d => d.Level == 1 && d.Class == iClass);
            Global.SetLabelText(mBuyDescLabel, attr.Buy_Benefit_Eng);

            DBC_Item item = DBC_Item.GetById(attr.PriceType);
            // The price number and currency icon are set together, and only when the currency item
            // exists. Otherwise the price label keeps its old text.
            if (null != item)
            {
                Global.SetLabelText(mBuyLabel, attr.Price.ToString());
                Global.SetSpriteName(mPriceItemSprite, item.Icon);
            }

            Global.SetSpriteName(mCharSprite, attr.Icon_Name);
        }
    }

    void Init()
    {
        UILabel []labelElements = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labelElements.Length; ++i)
        {
            var labelName = labelElements[i].name;
            if (labelName != null)
            {
                switch (labelName)
                {
                    case "BuyButtonLabel":
                        labelElements[i].text = Global.GetUIText(Type_UIText.UI_TEXT_13);
                        // Inside the for loop, continue moves straight to the next label, which
                        // has the same effect here as break.
                        continue;
                    case "CancelButtonLabel":
                        labelElements[i].text = Global.GetUIText(Type_UIText.UI_TEXT_15);
                        continue;
                    case "CharBuyDescLabel":
                        labelElements[i].text = Global.GetUIText(Type_UIText.UI_TEXT_16);
                        continue;
                    case "LevelLabel":
                        // The level label always shows the fixed text "3".
                        labelElements[i].text = "3";
                        continue;
                    case "CharBuyDlgTitleLabel":
                        labelElements[i].text = Global.GetUIText(Type_UIText.UI_TEXT_17);
                        continue;
                    case "BuyDescLabel":
                        mBuyDescLabel = labelElements[i];
                        continue;
                    case "PriceLabel":
                        mBuyLabel = labelElements[i];
                        continue;
                }
            }
        }

        UISprite[] spriteElements = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < spriteElements.Length; ++i)
        {
            var spriteName = spriteElements[i].name;

            if (spriteName != null)
            {
                switch (spriteName)
                {
                    case "CharSprite":
                        mCharSprite = spriteElements[i];
                        continue;
                    case "PriceItemSprite":
                        mPriceItemSprite = spriteElements[i];
                        continue;
                }
            }
        }
    }

    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }
    /// <summary>
    /// The row is looked up again instead of being cached from SetInfo, so the buy uses the same
    /// class rule as the display.
    /// </summary>
    public void OnBuy()
    {
        if (null != mCharData && null != mCharData.CharacterData && null == mCharData.PacketCharacterData) 
        {
            int iClass = mCharData.CharacterData.Class;
            DBC_Attribute_Char attr = DBC_Attribute_Char.First(d => d.Level == 1 && d.Class == iClass);
            DBC_Item item = DBC_Item.GetById(attr.PriceType);

            if( null!=item )
            {
                if (null != item)
                {


                    // With enough currency, the dialog hides and the server request is sent with
                    // the row's Buy_Char. Without enough, a not-enough-currency message appears
                    // and the dialog stays open.
                    if (Global.HasEnoughCurrency(item, attr.Price))
                    {
                        NGUITools.SetActive(this.gameObject, false);
                        GameNetSendWrapperManager.Instance.SendBuyCharacter(attr.Buy_Char);
                    }
                    else
                    {
                        Global.ShowNotEnoughCurrencyMessage(item);
                    }
                }
            }

        }

    }
}
