/*
 * Builds the beginner package offer popup and handles its buy and close actions. Awake caches the
 * labels and sprites by child object name and sets the fixed texts. It then fills the offer from
 * one package picked at random from the player's beginner store list. The chosen package is kept
 * in mCurStoreInfo, which OnBuy and HasItemData read. ShowEventStore records the day the offer was
 * shown. OnClose records that the offer was dismissed, and IsShowEventStore combines those two
 * saved values.
 */
using System;
using UnityEngine;

public class UBeginerSetStore : MonoBehaviour 
{

    private UILabel mPriceLabel;
    private UILabel mGoodsLabel1;
    private UILabel mGoodsLabel2;
    private UILabel mGoodsLabel3;
    private UISprite mGoodsSprite1;
    private UISprite mGoodsSprite2;
    private UISprite mGoodsSprite3;

    private DBC_Store_List mCurStoreInfo;

    private void Awake()
    {
        Init();
    }

    private void Start()
    {

    }
    private void Init()
    {
        // Passing true also finds labels on inactive children, so the texts are set even while
        // parts of the popup are hidden.
        UILabel[] labelElements = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labelElements.Length; ++i)
        {
            var labelName = labelElements[i].name;

            if (labelName != null)
            {
                switch (labelName)
                {
                    case "BuyButtonLabel":
                        labelElements[i].text = Global.GetUIText(Type_UIText.EVENT_STORE_BUTTON_01);
                        break;
                    case "TitleLabel":
                        labelElements[i].text = Global.GetUIText(Type_UIText.UI_TEXT_294);
                        break;
                    case "PriceLabel":
                        mPriceLabel = labelElements[i];
                        break;
                    case "GoodsLabel1":
                        mGoodsLabel1 = labelElements[i];
                        break;
                    case "GoodsLabel2":
                        mGoodsLabel2 = labelElements[i];
                        break;
                    case "GoodsLabel3":
                        mGoodsLabel3 = labelElements[i];
                        break;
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
                    case "GoodsSprite1":
                        mGoodsSprite1 = spriteElements[i];
                        break;
                    case "GoodsSprite2":
                        mGoodsSprite2 = spriteElements[i];
                        break;
                    case "GoodsSprite3":
                        mGoodsSprite3 = spriteElements[i];
                        break;
                }
            }
        }

        SetInfo();

    }
    public void SetInfo()
    {
        if (Global.CurrentPlayerInfo.StoreListBeginner.Count > 0)
        {
            // The integer overload of Random.Range excludes its maximum, so the index runs from 0
            // to Count - 1. With three packages, rand is 0, 1 or 2.
            int rand = UnityEngine.Random.Range(0, Global.CurrentPlayerInfo.StoreListBeginner.Count);

            mCurStoreInfo = Global.CurrentPlayerInfo.StoreListBeginner[rand];

            if (null == mCurStoreInfo)
                return;

            // Each of the three goods rows is filled only when its item ID has a table row. A row
            // without one keeps whatever the prefab showed.
            DBC_Item item = DBC_Item.GetById(mCurStoreInfo.ItemID01);
            if (null != item)
            {
                Global.SetLabelText(mGoodsLabel1, string.Format(Global.GetUIText(Type_UIText.EVENT_STORE_TEXT_01),
                    item.Item_Name_Eng,mCurStoreInfo.Count01));

                Global.SetSpriteName(mGoodsSprite1, item.Icon);
            }

            item = DBC_Item.GetById(mCurStoreInfo.ItemID02);
            if (null != item)
            {
                Global.SetLabelText(mGoodsLabel2, string.Format(Global.GetUIText(Type_UIText.EVENT_STORE_TEXT_01),
                    item.Item_Name_Eng, mCurStoreInfo.Count02));

                Global.SetSpriteName(mGoodsSprite2, item.Icon);
            }

            item = DBC_Item.GetById(mCurStoreInfo.ItemID03);
            if (null != item)
            {
                Global.SetLabelText(mGoodsLabel3, string.Format(Global.GetUIText(Type_UIText.EVENT_STORE_TEXT_01),
                    item.Item_Name_Eng, mCurStoreInfo.Count03));

                Global.SetSpriteName(mGoodsSprite3, item.Icon);
            }

            // Price_Type is looked up as an item ID. The price label shows that item's
            // Item_Type_Eng together with the package Price.
            item = DBC_Item.GetById(mCurStoreInfo.Price_Type);
            if (null != item)
            {
                Global.SetLabelText(mPriceLabel, string.Format(Global.GetUIText(Type_UIText.EVENT_STORE_TEXT_02),
                    item.Item_Type_Eng, mCurStoreInfo.Price));
            }
        }
    }
    /// <summary>
    /// A manual close always passes true, so the dismissed flag is saved and the popup is hidden
    /// before the popup manager closes it.
    /// </summary>
    public void OnClose()
    {
        OnCloseResult(true);
    }
    private void OnCloseResult(bool result)
    {
        if (result)
        {
            NGUITools.SetActive(gameObject, false);
            // Once this flag is saved, IsShowEventStore only lets the offer return after the date
            // rule is met.
            GameDataSerializeManager.SetBool("BiginerSetEventStore", true);
        }

        PopupManager.Instance.OnClose();

        // Clears the player's NetWorking flag on every close, whether or not result is true.
        Global.CurrentPlayerInfo.NetWorking = false;
    }
    /// <summary>
    /// The popup is hidden first, even when no package was picked. The purchase by store ID and the
    /// popup manager close happen only when a package exists.
    /// </summary>
    public void OnBuy()
    {
        NGUITools.SetActive( gameObject ,false );
        if (mCurStoreInfo != null)
        {
            GameBillingManager.Instance.PurchaseProduct(mCurStoreInfo.ID);
            PopupManager.Instance.OnClose();
        }
    }
    public void ShowEventStore()
    {
        // The short date format drops the time of day, so the saved value is only the calendar
        // day.
        string dateTimeStr = string.Format("{0:d}", DateTime.Now);
        GameDataSerializeManager.SetString("ShowBignerSetStoreTime", dateTimeStr);
    }
    // Once closed, the offer shows again only after a whole day has passed since the date it was last shown.
    public bool IsShowEventStore()
    {
        if (GameDataSerializeManager.GetBool("BiginerSetEventStore"))
            return 0 < (DateTime.Now - DateTime.Parse(GameDataSerializeManager.GetString("ShowBignerSetStoreTime", string.Empty))).Days;
        return true;
    }
    // True once SetInfo has picked a package to offer.
    public bool HasItemData()
    {
        return mCurStoreInfo != null;
    }
    /// <summary>
    /// This is a constant false that reads no state.
    /// </summary>
    public bool GetEventShow()
    {
        return false;
    }
}
