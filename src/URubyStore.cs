/*
 * Drives the ruby store screen. On Awake it fills fixed button captions, finds the event label,
 * and hands OnRuby_UpdateItem to its list box so each visible cell is filled from the player's
 * ruby store data. Each frame it forwards Update to the list box, and each time the screen is
 * enabled it refreshes the coupon button and the event caption.
 */
using UnityEngine;

#region 루비 상점
/// <summary>
/// 루비 상점
/// </summary>
public class URubyStore : MonoBehaviour
{
    public GameObject CouponButtonObject;
    public GameObject EventLabelObject;

    public URubyStoreListBox RubyStoreListBoxBoxInfo;

    private UILabel EventLabel;

    #region 초기화

    private void Awake()
    {
        InitRubyStoreListBox();
    }

    private void InitRubyStoreListBox()
    {
        ProcessScaleform();
        // ProcessScaleform runs first so EventLabel is cached before Unity calls OnEnable, which
        // comes after Awake.
        RubyStoreListBoxBoxInfo.Init(OnRuby_UpdateItem);
    }

    private bool OnRuby_UpdateItem(int index, GameObject itemObject, bool forceUpdate)
    {
        // Returning false for an index with no store entry, or for a cell without URubyStoreItem,
        // makes the list helper free that cell. This is how the list stops at the end of the data.
        ClientStoreItemData itemData = Global.CurrentPlayerInfo.GetRubyStoreData(index);

        if (itemData == null)
        {
            return false;
        }

        URubyStoreItem itemScript = itemObject.GetComponent<URubyStoreItem>();
        if (itemScript == null)
        {
            return false;
        }

        // Gift data may be null; the item uses it only when a gift is confirmed.
        ClientStoreItemData itemGiftData = Global.CurrentPlayerInfo.GetRubyGiftStoreData(index);

        itemScript.ChangeInfo(itemData, itemGiftData, forceUpdate);

        return true;
    }

    private void OnEnable()
    {
        bool bFlip = false;

        // bFlip becomes true as soon as any store entry has no discount rate.
        for (int nIdx = 0; nIdx < Global.CurrentPlayerInfo.clientRubyStoreList.Count; ++nIdx)
        {
            if (string.IsNullOrEmpty(Global.CurrentPlayerInfo.clientRubyStoreList[nIdx].StoreData.RateDiscount))
            {
                bFlip = true;
                break;
            }
        }

        // The coupon button follows the network flag each time the screen is enabled.
        if (Global.NetWorkCouponEnable == true)
        {
            NGUITools.SetActive(CouponButtonObject, true);
        }
        else
        {
            NGUITools.SetActive(CouponButtonObject, false);
        }

        // The record's text is shown only for a pending PayBackDay event whose message record is
        // found; every other path sets UI_TEXT_70.
        if (Global.NetWorkIsDoneDailyEvent == false && Global.DailyEventType == Type_DailyEvent.PayBackDay)
        {
            DBC_Message_Event data = DBC_Message_Event.GetById((int)Global.DailyEventType);

            if(data != null)
            {
                Global.SetLabelText(EventLabel, data.CrystalShopScript_Eng);
            }
            else if (bFlip)
            {
                Global.SetLabelText(EventLabel, Global.GetUIText(Type_UIText.UI_TEXT_70)); //! 이벤트
            }
            else
            {
                Global.SetLabelText(EventLabel, Global.GetUIText(Type_UIText.UI_TEXT_70));
            }
        }
        else if (bFlip)
        {
            Global.SetLabelText(EventLabel, Global.GetUIText(Type_UIText.UI_TEXT_70)); //! 이벤트
        }
        else
        {
            Global.SetLabelText(EventLabel, Global.GetUIText(Type_UIText.UI_TEXT_70)); //! 이벤트
        }
    }
    #endregion

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        CheckTextOverflow();
    }

    private void CheckTextOverflow()
    {
        // Runs the list box's per-frame check, which redraws cells after a scroll or a jump.
        RubyStoreListBoxBoxInfo.Update();
    }

    //! 스칼라폼이 유동적인 관계로, 초기화 시킬때 아예 한번에 텍스트를 지정해주게.
    private void ProcessScaleform()
    {
        // Passing true includes inactive children, so labels under hidden objects are found too.
        // Labels are matched by GameObject name.
        UILabel[] labelArray = this.GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labelArray.Length; ++i)
        {
            switch (labelArray[i].name)
            {
                case "BonusStoreButtonLabel":
                    {
                        labelArray[i].text = Global.GetUIText(Type_UIText.CRYSTAL_BUTTON_02);

                        break;
                    }
                case "CouponButtonLabel":
                    {
                        labelArray[i].text = Global.GetUIText(Type_UIText.CRYSTAL_BUTTON_03);

                        break;
                    }
                case "EventLabel":
                    {
                        EventLabel = labelArray[i];

                        break;
                    }
            }
        }

    }

    void Init()
    {
        ProcessScaleform();
    }
}
#endregion
