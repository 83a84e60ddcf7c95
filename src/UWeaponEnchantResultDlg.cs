/*
 * Shows the outcome of a weapon enchant in two phases. While enabled it first shows only a waiting
 * message, then, two seconds after ResultNewEnchant hands it the rewarded weapon, it looks that
 * weapon up in the current player's data and reveals its icon, name, grade, progress bar and
 * points, spawning a short-lived effect. Awake resolves child widgets by name once, OnEnable
 * resets visibility on every showing, and Update spins a looping sprite.
 */
using UnityEngine;

using Protocol;
using System.Text;

public class UWeaponEnchantResultDlg : MonoBehaviour
{
    public GameObject DelayMessageLabelObject = null;
    public GameObject ResultMessageDescLabelObject = null;
    public GameObject ResultItemSpriteObject = null;
    public GameObject Effect = null;
    public GameObject Grade = null;
    public GameObject OKButton = null;

    public GameObject LoopSpriteObject = null;

    private UISprite mResultItemSprite = null;
    private UILabel mResultMessageDescLabel = null;
    private UILabel mGradeDescLabel;
    private UILabel mEnchantPointLabel;
    private UISlider mGradeProgressBar;

    private ClientWeaponData mReceiveItem = null;
    private WeaponDetail mReceiveReward = null;

    /// <summary>
    /// Degrees per second for the loop sprite; at 72 it completes a full turn every 5 seconds,
    /// scaled by frame time so the speed does not depend on frame rate.
    /// </summary>
    private float RotateSpeed = 72;

    void Awake()
    {
        Init();
    }

    void Start()
    {
        NGUITools.SetActive(DelayMessageLabelObject, true);
    }

    void Update()
    {
        EffectUpdate();
    }

    void EffectUpdate()
    {
        if (null == LoopSpriteObject) return;
        LoopSpriteObject.transform.Rotate(0, 0, -RotateSpeed * Time.deltaTime);
    }

    void OnEnable()
    {
        // Runs each time the dialog is activated, so a reopened dialog starts again in the waiting
        // state with the previous result hidden.
        NGUITools.SetActive(DelayMessageLabelObject, true);
        NGUITools.SetActive(ResultItemSpriteObject, false);
        NGUITools.SetActive(ResultMessageDescLabelObject, false);
        NGUITools.SetActive(Grade, false);
        NGUITools.SetActive(OKButton, false);
    }

    void Init()
    {
        // Passing true includes inactive children, which matters because most result widgets are
        // hidden here; widgets are matched by GameObject name, and a name with no match leaves its
        // field null.
        UILabel[] children = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < children.Length; ++i)
        {
            switch (children[i].name)
            {
                case "OkLabel":
                    children[i].text = Global.GetUIText(Type_UIText.UI_TEXT_142);
                    break;
                case "DelayMessageLabel":
                    children[i].text = Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_39);
                    break;
                case "ResultMessageDescLabel":
                    mResultMessageDescLabel = children[i];
                    break;
                case "GradeDescLabel":
                    mGradeDescLabel = children[i];
                    break;
                case "OopsScoreProgressBarDescLabel":
                    mEnchantPointLabel = children[i];
                    break;
            }
        }

        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < sprites.Length; ++i)
        {
            switch (sprites[i].name)
            {
                case "ResultItemSprite":
                    mResultItemSprite = sprites[i];
                    break;
            }
        }

        UISlider[] sliders = GetComponentsInChildren<UISlider>(true);
        for (int i = 0; i < sliders.Length; ++i)
        {
            switch (sliders[i].name)
            {
                case "GradeProgressBar":
                    mGradeProgressBar = sliders[i];
                    break;
            }
        }
    }

    public void OnClose()
    {
        // Deactivating lets OnEnable reset the view next time; the tutorial state is advanced only
        // when the tutorial check reports it running.
        mReceiveReward = null;
        NGUITools.SetActive(this.gameObject, false);

        if (GameWeaponTutorial.Instance.IsCheckTutorialState())
        {
            GameWeaponTutorial.Instance.ChangeWeaponTutorialState();
        }
    }

    public void ResultNewEnchant(WeaponDetail rewardWeapon)
    {
        // ResultDelay is called by name after 2 seconds, while the success sound plays at once,
        // during the waiting phase.
        mReceiveReward = rewardWeapon;
        Invoke("ResultDelay", 2);

        GameSoundManager.Instance.PlaySFX("UI_Enchant_Success", false);
    }

    private void ResultDelay()
    {
        // The weapon is re-read from the player's data by UID; if no entry is found nothing is
        // revealed and the waiting message stays up.
        mReceiveItem = Global.CurrentPlayerInfo.GetClientWeaponData(mReceiveReward.UID);
        if (mReceiveItem != null)
        {
            NGUITools.SetActive(ResultMessageDescLabelObject, true);
            NGUITools.SetActive(ResultItemSpriteObject, true);
            NGUITools.SetActive(Grade, true);
            NGUITools.SetActive(OKButton, true);

            NGUITools.SetActive(DelayMessageLabelObject, false);

            Global.SetSpriteName(mResultItemSprite, mReceiveItem.ClientSideData.Icon_Name);
            Global.SetLabelText(mResultMessageDescLabel, string.Format(Global.GetUIText(Type_UIText.WEAPONMESSAGE_TEXT_40), mReceiveItem.ClientSideData.NameENG));
            // The effect prefab is cloned under this dialog and that clone is destroyed 3 seconds
            // later.
            Destroy(NGUITools.AddChild(this.gameObject, Effect), 3.0f);

            if (mReceiveItem != null)
            {
                DBC_Type_WeaponGrade grade = DBC_Type_WeaponGrade.GetById(mReceiveItem.ClientSideData.Grade);
                if (grade != null)
                {
                    string PointValue = ""; 
                    // Grade 10 is shown as the top grade: full bar, 100 percent, and MAX in place
                    // of a point count.
                    if (mReceiveItem.ClientSideData.Grade == 10)
                    {
                        PointValue = "MAX";
                        Global.SetSliderProgress(mGradeProgressBar, 1.0f);
                        string gradeString = string.Empty;
                        gradeString = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_291), grade.Name_Eng, 100);
                        Global.SetLabelText(mGradeDescLabel, gradeString);
                    }
                    else
                    {
                        // Progress is current points over points needed, capped at 1: 30 of 120
                        // gives 0.25, the text 30/120 and 25 in the grade text; 150 of 120 gives a
                        // full bar and 100 but still reads 150/120.
                        float val = (float)mReceiveItem.ServerSideData.Point / (float)mReceiveItem.ClientSideData.EnchantSuccessPoint;
                        if (val > 1.0f) val = 1.0f;
                        Global.SetSliderProgress(mGradeProgressBar, val);
                        PointValue = string.Format("{0}/{1}", mReceiveItem.ServerSideData.Point, mReceiveItem.ClientSideData.EnchantSuccessPoint);
                        string gradeString = string.Empty;
                        // The int cast truncates, so 119 of 120 (about 0.9917) shows 99, not 100.
                        gradeString = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_291), grade.Name_Eng, (int)(val * 100));
                        Global.SetLabelText(mGradeDescLabel, gradeString);
                    }
                    Global.SetLabelText(mEnchantPointLabel, PointValue);
                }
                else
                {
                    // Without a grade table entry the grade text and bar are cleared, while the
                    // point label keeps whatever it last showed.
                    Global.SetLabelText(mGradeDescLabel, string.Empty);
                    Global.SetSliderProgress(mGradeProgressBar, 0);
                }                                            
            }
        }
    }
}
