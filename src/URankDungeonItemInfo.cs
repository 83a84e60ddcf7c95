/*
 * Fills a ranking-dungeon reward panel. Awake runs Init, which walks every child UILabel and
 * UISprite, writes fixed UI text into the heading labels and caches the other widgets in fields,
 * matched by GameObject name. SetInfo sets the description from the ranking group row for the
 * given grade. It then fills twelve slots, four per tier, from reward rows 9–12, 5–8 and 1–4,
 * passing each through SetItem, which shows either an icon or a name. The fields stay null until
 * Init has run, so SetInfo relies on Awake having happened first. OnTween and IsTweenBounds read
 * the TweenPosition on the same object to hide the panel after a non-forward tween and to report
 * whether the tween is enabled.
 */
using UnityEngine;

/// <summary>
///  URankDungeonItemInfo
///  랭킹 던전 보상
/// </summary>
public class URankDungeonItemInfo : MonoBehaviour
{
    /// <summary>
    /// Receives the group description in SetInfo; it is found under the child name
    /// RankItemInfoDescLabel.
    /// </summary>
    private UILabel _descLabel;
    /// <summary>
    /// Name labels per slot. The 00–03 field suffix maps to child names ending _01–_04, and SetItem
    /// writes a name into them only for the listed item types, clearing them otherwise.
    /// </summary>
    private UILabel _itemGoldNameLabel00;
    private UILabel _itemGoldNameLabel01;
    private UILabel _itemGoldNameLabel02;
    private UILabel _itemGoldNameLabel03;
    private UILabel _itemLegendNameLabel00;
    private UILabel _itemLegendNameLabel01;
    private UILabel _itemLegendNameLabel02;
    private UILabel _itemLegendNameLabel03;
    private UILabel _itemMasterNameLabel00;
    private UILabel _itemMasterNameLabel01;
    private UILabel _itemMasterNameLabel02;
    private UILabel _itemMasterNameLabel03;
    /// <summary>
    /// Count labels per slot, each filled with the reward count as "x{n}", so a count of 5 shows
    /// x5.
    /// </summary>
    private UILabel _itemGoldLabel00;
    private UILabel _itemGoldLabel01;
    private UILabel _itemGoldLabel02;
    private UILabel _itemGoldLabel03;
    private UILabel _itemLegendLabel00;
    private UILabel _itemLegendLabel01;
    private UILabel _itemLegendLabel02;
    private UILabel _itemLegendLabel03;
    private UILabel _itemMasterLabel00;
    private UILabel _itemMasterLabel01;
    private UILabel _itemMasterLabel02;
    private UILabel _itemMasterLabel03;
    /// <summary>
    /// Icon sprites per slot; SetItem puts the item icon here or clears it, depending on the item
    /// type.
    /// </summary>
    private UISprite _itemGoldSprite00;
    private UISprite _itemGoldSprite01;
    private UISprite _itemGoldSprite02;
    private UISprite _itemGoldSprite03;
    private UISprite _itemLegendSprite00;
    private UISprite _itemLegendSprite01;
    private UISprite _itemLegendSprite02;
    private UISprite _itemLegendSprite03;
    private UISprite _itemMasterSprite00;
    private UISprite _itemMasterSprite01;
    private UISprite _itemMasterSprite02;
    private UISprite _itemMasterSprite03;
    /// <summary>
    /// TweenPosition on this same GameObject; Init disables it, and OnTween and IsTweenBounds read
    /// it.
    /// </summary>
    private TweenPosition _tweenPosition;

    /// <summary>
    /// Caches the child widgets here rather than in Start, so the fields are set even if SetInfo is
    /// called before Start runs.
    /// </summary>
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

    /// <summary>
    /// Fills the whole panel for one ranking grade. The grade only picks the description text; the
    /// reward rows read below are fixed IDs and are the same for every grade.
    /// </summary>
    public void SetInfo(int grade)
    {
        DBC_Type_RankingGroup typeRankingGroup = DBC_Type_RankingGroup.GetById(grade);
        // When no ranking group row exists for the grade, the description keeps whatever text it
        // had before.
        if (typeRankingGroup != null)
        {
            // UI_TEXT_144 is used as a format string, with the group's English name placed in {0}.
            Global.SetLabelText(_descLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_144), typeRankingGroup.Name_Eng));
        }

        // The same two locals are reused for every slot: each reward row is read, its item looked
        // up and both handed to SetItem before being overwritten.
        DBC_Ranking_Reward gold00 = null;
        DBC_Item item00 = null;

        // Reward rows 9 to 12 fill the four gold slots in order; each row's Rank_Reward is the ID
        // of the item to show.
        gold00 = DBC_Ranking_Reward.GetById(9);
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemGoldSprite00, _itemGoldLabel00, _itemGoldNameLabel00);

        gold00 = DBC_Ranking_Reward.GetById(10);
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemGoldSprite01, _itemGoldLabel01, _itemGoldNameLabel01);

        gold00 = DBC_Ranking_Reward.GetById(11);
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemGoldSprite02, _itemGoldLabel02, _itemGoldNameLabel02);

        gold00 = DBC_Ranking_Reward.GetById(12);
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemGoldSprite03, _itemGoldLabel03, _itemGoldNameLabel03);

        ////////////////////////////////////////////////////////////////
        gold00 = DBC_Ranking_Reward.GetById(5);
        // This block, starting from row 5 read on the preceding line, fills the four master slots
        // from rows 5 to 8.
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemMasterSprite00, _itemMasterLabel00, _itemMasterNameLabel00);

        gold00 = DBC_Ranking_Reward.GetById(6);
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemMasterSprite01, _itemMasterLabel01, _itemMasterNameLabel01);

        gold00 = DBC_Ranking_Reward.GetById(7);
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemMasterSprite02, _itemMasterLabel02, _itemMasterNameLabel02);

        gold00 = DBC_Ranking_Reward.GetById(8);
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemMasterSprite03, _itemMasterLabel03, _itemMasterNameLabel03);

        ////////////////////////////////////////////////////////////////
        gold00 = DBC_Ranking_Reward.GetById(1);
        // This block, starting from row 1 fetched just above, fills the four legend slots from
        // rows 1 to 4.
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemLegendSprite00, _itemLegendLabel00, _itemLegendNameLabel00);

        gold00 = DBC_Ranking_Reward.GetById(2);
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemLegendSprite01, _itemLegendLabel01, _itemLegendNameLabel01);

        gold00 = DBC_Ranking_Reward.GetById(3);
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemLegendSprite02, _itemLegendLabel02, _itemLegendNameLabel02);

        gold00 = DBC_Ranking_Reward.GetById(4);
        item00 = DBC_Item.GetById(gold00.Rank_Reward);
        SetItem(gold00, item00, _itemLegendSprite03, _itemLegendLabel03, _itemLegendNameLabel03);
    }

    /// <summary>
    /// Shows one reward in a slot. The count label always gets the count, and the sprite and name
    /// label are set as a pair so that only one of them holds content.
    /// </summary>
    private void SetItem(DBC_Ranking_Reward reward, DBC_Item item, UISprite itemSprite, UILabel rewardCountLabele, UILabel itemNameLabel)
    {
        // A missing reward or item leaves the slot's three widgets exactly as they were; nothing
        // is cleared.
        if (reward == null || item == null)
            return;

        Global.SetLabelText(rewardCountLabele, string.Format("x{0}", reward.RewardCount));

        // For these five item type codes the slot shows the item's English name with an empty
        // sprite; every other type shows its icon with an empty name.
        if (item.Item_Type == 13 || item.Item_Type == 14 || item.Item_Type == 28 || item.Item_Type == 29 || item.Item_Type == 12)
        {
            Global.SetSpriteName(itemSprite, string.Empty);
            Global.SetLabelText(itemNameLabel, item.Item_Name_Eng);
        }
        else
        {
            Global.SetSpriteName(itemSprite, item.Icon);
            Global.SetLabelText(itemNameLabel, string.Empty);
        }
    }

    /// <summary>
    /// Finds widgets by GameObject name among all children, inactive ones included because of the
    /// true argument. If two children share a name, the later one in the returned order wins; a
    /// child with no matching case is ignored, and a field whose name is never found stays null.
    /// </summary>
    private void Init()
    {
        UILabel[] uiLabels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < uiLabels.Length; i++)
        {
            switch (uiLabels[i].name)
            {
                // These headings get fixed UI text once and are not cached, so later calls never
                // change them.
                case "LegendDescLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_147);
                    break;
                case "MasterDescLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_148);
                    break;
                case "GoldDescLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_149);
                    break;
                case "RankDungeonItemInfoTitelLabel":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_137);
                    break;
                // The fourth description label of every tier shares the same text.
                case "ItemGoldDescLabel_04":
                case "ItemLegendDescLabel_04":
                case "ItemMasterDescLabel_04":
                    uiLabels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_153);
                    break;
                case "RankItemInfoDescLabel":
                    _descLabel = uiLabels[i];
                    break;
                case "ItemGoldLabel_01":
                    _itemGoldLabel00 = uiLabels[i];
                    break;
                case "ItemGoldLabel_02":
                    _itemGoldLabel01 = uiLabels[i];
                    break;
                case "ItemGoldLabel_03":
                    _itemGoldLabel02 = uiLabels[i];
                    break;
                case "ItemGoldLabel_04":
                    _itemGoldLabel03 = uiLabels[i];
                    break;
                case "ItemLegendLabel_01":
                    _itemLegendLabel00 = uiLabels[i];
                    break;
                case "ItemLegendLabel_02":
                    _itemLegendLabel01 = uiLabels[i];
                    break;
                case "ItemLegendLabel_03":
                    _itemLegendLabel02 = uiLabels[i];
                    break;
                case "ItemLegendLabel_04":
                    _itemLegendLabel03 = uiLabels[i];
                    break;
                case "ItemMasterLabel_01":
                    _itemMasterLabel00 = uiLabels[i];
                    break;
                case "ItemMasterLabel_02":
                    _itemMasterLabel01 = uiLabels[i];
                    break;
                case "ItemMasterLabel_03":
                    _itemMasterLabel02 = uiLabels[i];
                    break;
                case "ItemMasterLabel_04":
                    _itemMasterLabel03 = uiLabels[i];
                    break;                
                // Master name labels are matched under the child names ItemMaterNameLabel_01 to
                // _04, as spelled here; renaming those children without changing these cases
                // leaves the fields null.
                case "ItemMaterNameLabel_01":
                    _itemMasterNameLabel00 = uiLabels[i];
                    break;
                case "ItemMaterNameLabel_02":
                    _itemMasterNameLabel01 = uiLabels[i];
                    break;
                case "ItemMaterNameLabel_03":
                    _itemMasterNameLabel02 = uiLabels[i];
                    break;
                case "ItemMaterNameLabel_04":
                    _itemMasterNameLabel03 = uiLabels[i];
                    break;
                case "ItemGoldNameLabel_01":
                    _itemGoldNameLabel00 = uiLabels[i];
                    break;
                case "ItemGoldNameLabel_02":
                    _itemGoldNameLabel01 = uiLabels[i];
                    break;
                case "ItemGoldNameLabel_03":
                    _itemGoldNameLabel02 = uiLabels[i];
                    break;
                case "ItemGoldNameLabel_04":
                    _itemGoldNameLabel03 = uiLabels[i];
                    break;
                case "ItemLegendNameLabel_01":
                    _itemLegendNameLabel00 = uiLabels[i];
                    break;
                case "ItemLegendNameLabel_02":
                    _itemLegendNameLabel01 = uiLabels[i];
                    break;
                case "ItemLegendNameLabel_03":
                    _itemLegendNameLabel02 = uiLabels[i];
                    break;
                case "ItemLegendNameLabel_04":
                    _itemLegendNameLabel03 = uiLabels[i];
                    break;
            }
        }

        // Sprites are matched the same way, with child suffixes _01 to _04 mapping to field
        // suffixes 00 to 03.
        UISprite[] uiSprite = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < uiSprite.Length; i++)
        {
            switch (uiSprite[i].name)
            {
                case "ItemGoldSprite_01":
                    _itemGoldSprite00 = uiSprite[i];
                    break;
                case "ItemGoldSprite_02":
                    _itemGoldSprite01 = uiSprite[i];
                    break;
                case "ItemGoldSprite_03":
                    _itemGoldSprite02 = uiSprite[i];
                    break;
                case "ItemGoldSprite_04":
                    _itemGoldSprite03 = uiSprite[i];
                    break;
                case "ItemLegendSprite_01":
                    _itemLegendSprite00 = uiSprite[i];
                    break;
                case "ItemLegendSprite_02":
                    _itemLegendSprite01 = uiSprite[i];
                    break;
                case "ItemLegendSprite_03":
                    _itemLegendSprite02 = uiSprite[i];
                    break;
                case "ItemLegendSprite_04":
                    _itemLegendSprite03 = uiSprite[i];
                    break;
                case "ItemMasterSprite_01":
                    _itemMasterSprite00 = uiSprite[i];
                    break;
                case "ItemMasterSprite_02":
                    _itemMasterSprite01 = uiSprite[i];
                    break;
                case "ItemMasterSprite_03":
                    _itemMasterSprite02 = uiSprite[i];
                    break;
                case "ItemMasterSprite_04":
                    _itemMasterSprite03 = uiSprite[i];
                    break;
            }
        }

        // The tween is disabled here, so it does not play until something else enables it.
        _tweenPosition = GetComponent<TweenPosition>();
        _tweenPosition.enabled = false;
    }

    /// <summary>
    /// Hides this GameObject unless the tween's direction is Forward: after a non-forward play the
    /// panel is deactivated, while a forward play leaves it shown. With no tween it does nothing.
    /// </summary>
    public void OnTween()
    {
        if (_tweenPosition == null)
        {
            return;
        }

        if (_tweenPosition.direction == AnimationOrTween.Direction.Forward)
        {
            return;
        }

        if (gameObject != null)
        {
            NGUITools.SetActive(gameObject, false);
        }
    }

    /// <summary>
    /// Returns true only while the TweenPosition is present and enabled; it returns false when the
    /// tween is disabled or missing.
    /// </summary>
    public bool IsTweenBounds()
    {
        if (_tweenPosition == null)
        {
            return false;
        }

        if (_tweenPosition.enabled)
        {
            return true;
        }

        return false;
    }
}
