/*
 * Drives the symbol inventory screen. On wake it caches named child labels and sprites, fills the
 * fixed texts and the draw price displays, and hands UpdateInvenItem to the list box as the
 * callback that fills each pooled page. Start scrolls the list to the first page. Every frame the
 * list box is updated, then the page dots are rebuilt if the centered page has changed. Picking an
 * item in a page reaches OnSelectSymbol, which acts according to the symbol panel's open tab, and
 * any selection is cleared when the centered page changes. OnChange and UpdateCurrentPage use
 * mSymbol and mCenterOnDaySymbolList directly, so they rely on Init having found both.
 */
using UnityEngine;

public class USymbolInven : MonoBehaviour
{
    public GameObject SymbolPanel;
    public USymbolInvenListBox SymbolInvenListBox;

    private USymbol mSymbol;

    private GameObject mPrevitem;
    private UICenterOnChild mCenterOnDaySymbolList;
    private UILabel m_labelCurrentPage;
    private UILabel m_labelAdvancedPrice;
    private UILabel m_labelSymbolPrice;
    private UILabel m_labelSymbolRate;
    private UISprite m_spriteAdvancedSymbol;
    private UISprite m_spriteSymbolRecall;

    /// <summary>
    /// Init runs before the list box is set up, so labels, sprites and mSymbol are cached before
    /// the grid helper can call UpdateInvenItem.
    /// </summary>
    void Awake()
    {
        Init();
        SymbolInvenListBox.Init(UpdateInvenItem);
        return;
    }

    // Use this for initialization
    void Start()
    {
        // The page count is passed as the upper bound. ChangePosition clamps the index between
        // itself and that bound, so the scroll lands on index 0.
        SymbolInvenListBox.ChangeItemPosition(0, Global.CurrentPlayerInfo.GetSymbolInvenPageCount());
        return;
    }

    // Update is called once per frame
    void Update()
    {
        // The list box update may rebuild visible pages through UpdateInvenItem before
        // UpdateCurrentPage checks which page is centered.
        SymbolInvenListBox.Update();
        UpdateCurrentPage();
        return;
    }

    /// <summary>
    /// Finds child labels and sprites by exact GameObject name, including inactive children because
    /// of the true argument; names not listed are ignored. Fixed texts are written once here, and
    /// only the labels and sprites that change later are kept in fields.
    /// </summary>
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
                case "CurrentPageLabel":
                    {
                        m_labelCurrentPage = labels[i];
                        break;
                    }
                case "SymbolRatingDescLabel":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_TEXT_02);
                        break;
                    }
                case "SymbolMixLabel":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_05);
                        break;
                    }
                case "AdvancedSymbolRecallLabel":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_07);
                        break;
                    }
                case "SymbolSummonLabel":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_06);
                        break;
                    }
                case "ChangeButtonLabel":
                    { 
                        labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_02);
                        break;
                    }
                case "NoticeDescLabel":
                    {
                        labels[i].text = Global.GetUIText(Type_UIText.ARTIFACT_TEXT_43);
                        break;
                    }
                case "AdvancedPriceLabel":
                    {
                        m_labelAdvancedPrice = labels[i];
                        break;
                    }
                case "SymbolPriceLabel":
                    {
                        m_labelSymbolPrice = labels[i];
                        break;
                    }
                case "SymbolRatingLabel":
                    {
                        m_labelSymbolRate = labels[i];
                        break;
                    }
            }
        }
        // Both labels are cleared unconditionally, so the hierarchy must contain SymbolRatingLabel
        // and CurrentPageLabel for Init to finish.
        m_labelSymbolRate.text = string.Empty;
        m_labelCurrentPage.text = string.Empty;

        UISprite[] spriteSums = this.gameObject.GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < spriteSums.Length; ++i)
        {
            string name = spriteSums[i].name;

            if (name == null)
                continue;

            switch (name)
            {
                case "AdvancedSymbolItemSprite":
                    {
                        m_spriteAdvancedSymbol = spriteSums[i];
                        break;
                    }
                case "SymbolRecallItemSprite":
                    {
                        m_spriteSymbolRecall = spriteSums[i];
                        break;
                    }
            }
        }

        // mSymbol stays null when SymbolPanel is unassigned. OnSelectSymbol then returns at once,
        // and UpdateInvenItem skips its panel check.
        if (SymbolPanel != null)
            mSymbol = SymbolPanel.GetComponent<USymbol>();

        // The centering component sits on the scroll grid object. UpdateCurrentPage reads its
        // centeredObject every frame.
        mCenterOnDaySymbolList = SymbolInvenListBox.ScrollGrid.GetComponent<UICenterOnChild>();

        SetInfo();
    }

    /// <summary>
    /// For each draw kind a price row is chosen by whether the player holds tickets of that kind:
    /// row 2 or 4 when the count is above zero, otherwise row 1 or 3. With tickets the label shows
    /// the held count; without them it shows the row's Price. In both cases the icon comes from the
    /// item whose id is the row's PriceType, and it is left unchanged when no such item exists.
    /// </summary>
    public void SetInfo()
    {
        // Clearing mPrevitem makes the next UpdateCurrentPage treat the centered page as newly
        // centered, so the page dots are rebuilt.
        mPrevitem = null;

        DBC_Lottery_Price normalPrice = null;
        DBC_Lottery_Price rarePrice = null;
        if (Global.CurrentPlayerInfo.user.NormalArtifactTicket > 0)
        {
            normalPrice = DBC_Lottery_Price.GetById(2);

            DBC_Item item = DBC_Item.GetById(normalPrice.PriceType);
            if (item != null)
            {
                Global.SetSpriteName(m_spriteSymbolRecall, item.Icon);
            }

            // Holding 3 tickets makes the label read x3 in place of a price.
            string Ticket = string.Format("x{0}", Global.CurrentPlayerInfo.user.NormalArtifactTicket);
            Global.SetLabelText(m_labelSymbolPrice, Ticket);
        }
        else
        {
            normalPrice = DBC_Lottery_Price.GetById(1);

            DBC_Item item = DBC_Item.GetById(normalPrice.PriceType);
            if (item != null)
            {
                Global.SetSpriteName(m_spriteSymbolRecall, item.Icon);
            }

            Global.SetLabelText(m_labelSymbolPrice, normalPrice.Price.ToString());
        }

        if (Global.CurrentPlayerInfo.user.RareArtifactTicket > 0)
        {
            rarePrice = DBC_Lottery_Price.GetById(4);

            DBC_Item item = DBC_Item.GetById(rarePrice.PriceType);
            if (item != null)
            {
                Global.SetSpriteName(m_spriteAdvancedSymbol, item.Icon);
            }

            string Ticket = string.Format("x{0}", Global.CurrentPlayerInfo.user.RareArtifactTicket);
            Global.SetLabelText(m_labelAdvancedPrice, Ticket);
        }
        else
        {
            rarePrice = DBC_Lottery_Price.GetById(3);

            DBC_Item item = DBC_Item.GetById(rarePrice.PriceType);
            if (item != null)
            {
                Global.SetSpriteName(m_spriteAdvancedSymbol, item.Icon);
            }

            Global.SetLabelText(m_labelAdvancedPrice, rarePrice.Price.ToString());
        }
    }

    /// <summary>
    /// This only hides the GameObject; cached fields and pooled pages remain for the next time it
    /// is shown.
    /// </summary>
    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// Called by a page when one of its items is clicked. With no tab open it switches to the
    /// inventory tab, then selects the symbol and shows its grade name, as the inventory tab does.
    /// On the equip tab only symbols with ArtifactData are selected, and they are passed to the
    /// lobby's symbol change dialog without touching the grade label. Any other tab value does
    /// nothing.
    /// </summary>
    public void OnSelectSymbol(ClientArtifactData symbol)
    {
        if (mSymbol == null || symbol == null)
            return;

        switch (mSymbol.OpenTabPanel)
        {
            case eSymbolPanel.SYMBOLPANEL_NONE:
                {
                    mSymbol.OpenTabPanel = eSymbolPanel.SYMBOLPANEL_INVEN;
                    mSymbol.SetSelectSymbol(symbol);
                    GradeOption(symbol.ArtifactAttribute);
                }
                break;
            case eSymbolPanel.SYMBOLPANEL_INVEN:
                {
                    mSymbol.SetSelectSymbol(symbol);
                    GradeOption(symbol.ArtifactAttribute);
                }
                break;
            case eSymbolPanel.SYMBOLPANEL_EQUIP:
                {
                    if (symbol != null && symbol.ArtifactData != null)
                    {
                        mSymbol.SetSelectSymbol(symbol);

                        SceneLobby mScene = Global.GetLobbyScene();
                        if (mScene != null && mScene.UISymbolChangeDlg != null)
                            mScene.UISymbolChangeDlg.SelectInvenItem(symbol);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Starts from the owned copy count and subtracts one for every equipment slot whose ArtifactID
    /// equals this attribute's ID. True means at least one copy is not in a slot; for example, 2
    /// copies with 1 matching slot leave 1, so the result is true. ArtifactData must be non-null.
    /// </summary>
    bool CheckSymbol(ClientArtifactData symbol)
    {
        int candidateount = symbol.ArtifactData.Count;

        for (int i = 0; i < Global.CurrentPlayerInfo.artifact.SlotList.Count; ++i )
        {
            if(Global.CurrentPlayerInfo.artifact.SlotList[i].ArtifactID == symbol.ArtifactAttribute.ID)
            {
                candidateount--;
            }
        }
        if (candidateount > 0)
            return true;

        return false;
    }

    /// <summary>
    /// Looks up the grade table by the attribute's Grade and writes its Name into the rating label.
    /// An unknown grade leaves the previous text in place.
    /// </summary>
    private void GradeOption(DBC_Attribute_Artifact data)
    {
        DBC_Type_ArtifactGrade artifactGradeType;
        artifactGradeType = DBC_Type_ArtifactGrade.GetById(data.Grade);
        if (artifactGradeType != null)
        {
            Global.SetLabelText(m_labelSymbolRate, artifactGradeType.Name);
        }
    }

    /// <summary>
    /// Opens the lobby's symbol change dialog only when the chosen symbol has at least one owned
    /// copy. Otherwise it shows an OK message box with the ARTIFACT_TEXT_23 text.
    /// </summary>
    public void OnChange()
    {
        if (mSymbol.ChoiceItemData != null && mSymbol.ChoiceItemData.ArtifactData != null && mSymbol.ChoiceItemData.ArtifactData.Count > 0)
        {
            SceneLobby mScene = Global.GetLobbyScene();
            if (mScene != null)
            {
                NGUITools.SetActive(mScene.ObjUISymbolChangeDlg, true);
            }
        }
        else
        {
            UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_23), UCommonMessageBoxTypeA.eMessageType.Message_OK);
        }
    }

    /// <summary>
    /// Makes every currently drawn page refill from player data, even when it already holds the
    /// same page info.
    /// </summary>
    public void RefreshAll()
    {
        SymbolInvenListBox.GetGridHelper().RefreshAll();
    }

    /// <summary>
    /// This is the grid helper's fill callback for one visible index. Returning false tells the
    /// helper to put the object back in the pool. That happens when the index has no page data, for
    /// example past the last page, or when the object has no page component.
    /// </summary>
    private bool UpdateInvenItem(int index, GameObject itemObject, bool forceUpdate)
    {
        // On the inventory tab the panel's own CheckSymbol runs on every page fill, before the
        // page data is looked up.
        if (mSymbol != null && mSymbol.OpenTabPanel == eSymbolPanel.SYMBOLPANEL_INVEN)
            mSymbol.CheckSymbol();

        ArtifactInvenPageInfo pageInfo = Global.CurrentPlayerInfo.GetSymbolInvenPageData(index);
        if (pageInfo == null)
            return false;

        USymbolInvenPageItem item = itemObject.GetComponent<USymbolInvenPageItem>();

        if (item == null)     
            return false;

        item.ChangeInfo(this, pageInfo, forceUpdate);
        return true;
    }

    /// <summary>
    /// Does work only when the centered page object differs from the last one seen. The page being
    /// left has all its toggles cleared and the panel selection reset to null, so a selection never
    /// carries over a page change. The dots label then gets one character per page, filled at the
    /// centered page's Index; with 3 pages and Index 1 it reads ○●○.
    /// </summary>
    void UpdateCurrentPage()
    {
        if (mPrevitem != mCenterOnDaySymbolList.centeredObject)
        {
            if (mPrevitem != null)
            {
                USymbolInvenPageItem item = mPrevitem.GetComponent<USymbolInvenPageItem>();
                if (item != null)
                {
                    mSymbol.SetSelectSymbol(null);
                    item.OnCheck(null);
                }
            }

            // Cleared first, so the label stays empty when nothing is centered or the centered
            // object has no page info.
            m_labelCurrentPage.text = string.Empty;
            mPrevitem = mCenterOnDaySymbolList.centeredObject;
            if (mPrevitem != null)
            {
                USymbolInvenPageItem item = mPrevitem.GetComponent<USymbolInvenPageItem>();
                if (item != null && item.CurrentPageInfo != null)
                {
                    for (int i = 0; i < Global.CurrentPlayerInfo.GetSymbolInvenPageCount(); ++i)
                    {
                        m_labelCurrentPage.text += (i == item.CurrentPageInfo.Index ? "●" : "○");
                    }
                }
            }
        }
    }
}
