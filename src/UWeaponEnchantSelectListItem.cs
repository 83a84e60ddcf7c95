/*
 * One row of the material selection list: SetInfo fills it from a weapon's grade, type name, icons
 * and enchant points, and OnSelectWeapon hands that weapon back to the owning list. Init runs from
 * Awake and must run before SetInfo, since SetInfo writes into the widgets Init finds. A Tutorial
 * marker is shown only during the material-selection tutorial step.
 */
using UnityEngine;

using Protocol;
using System.Text;

public class UWeaponEnchantSelectListItem : MonoBehaviour
{    
    public GameObject Tutorial = null;

    /// <summary>
    /// The weapon shown in this row, passed back to the owner when selected.
    /// </summary>
    private ClientWeaponData mWeapon;

    private UWeaponEnchantSelectList mOwner;

    private UILabel mGradeLabel = null;          
    
    private UILabel mItemNameLabel = null;
    private UILabel mEnchantPointLabel = null;

    private UISlider mGradeProgressBar = null;
    private UISprite mBGSprite = null;
    private UISprite mItemSprite = null;
    // Use this for initialization
    private void Awake()
    {
        Init();
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }    

    public void SetInfo(ClientWeaponData data, UWeaponEnchantSelectList owner)
    {
        // The owner is stored even when data is null; in that case the widgets and the stored
        // weapon are left as they were.
        mOwner = owner;

        if (data == null)
        {
            return;
        }

        mWeapon = data;

        // Grade name comes from the grade table keyed by the weapon's grade, and the item name
        // from the weapon table keyed by WeaponSort; a missing entry blanks its label.
        DBC_Type_WeaponGrade gradeData = DBC_Type_WeaponGrade.GetById(mWeapon.ClientSideData.Grade);
        if (gradeData != null)
        {
            Global.SetLabelText(mGradeLabel, gradeData.Name_Eng);
        }
        else
        {
            Global.SetLabelText(mGradeLabel, string.Empty);
        }

        DBC_Type_Weapon typeWeapon = DBC_Type_Weapon.GetById(mWeapon.ClientSideData.WeaponSort);
        if (typeWeapon != null)
        {
            Global.SetLabelText(mItemNameLabel, typeWeapon.NameENG);
        }
        else
        {
            Global.SetLabelText(mItemNameLabel, string.Empty);
        }

        Global.SetSpriteName(mBGSprite, mWeapon.ClientSideData.IconBG_Name);        
        Global.SetSpriteName(mItemSprite, mWeapon.ClientSideData.Icon_Name);        

        if (mWeapon != null && mWeapon.ServerSideData != null && mWeapon.ClientSideData != null)
        {
            string pointText;
            // Grade 10 shows MAX and a full bar; otherwise points over EnchantSuccessPoint are
            // capped at 1, so 45 of 60 fills 0.75 of the bar and reads 45/60, while 70 of 60 fills
            // it fully and reads 70/60.
            if (mWeapon.ClientSideData.Grade == 10)
            {
                pointText = "MAX";
                Global.SetSliderProgress(mGradeProgressBar, 1.0f);
            }
            else
            {
                float val = (float)mWeapon.ServerSideData.Point / (float)mWeapon.ClientSideData.EnchantSuccessPoint;
                if (val > 1.0f) val = 1.0f;

                Global.SetSliderProgress(mGradeProgressBar, val);

                pointText = string.Format("{0}/{1}", mWeapon.ServerSideData.Point, mWeapon.ClientSideData.EnchantSuccessPoint);
            }

            Global.SetLabelText(mEnchantPointLabel, pointText);        
        }

        // The marker is refreshed for each row, so rows built during the tutorial step show it at
        // once.
        SetTutorialButtonCheck();
    }

    void Init()
    {
        UILabel[] children = base.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < children.Length; ++i)
        {
            switch (children[i].name)
            {
                case "SelectButtonLabel":
                    children[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_01);
                    break;
                case "GradeLabel":
                    mGradeLabel = children[i];
                    break;
                case "ItemNameLabel":
                    mItemNameLabel = children[i];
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
                case "BG":
                    mBGSprite = sprites[i];
                    break;
                case "ItemSprite":
                    mItemSprite = sprites[i];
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
    
    public void OnSelectWeapon()
    {
        SceneLobby lobby = Global.GetLobbyScene();
        if (lobby != null)
        {
            NGUITools.SetActive(lobby.mTutorialTalkBox, false);    //강화화면에서는 무기선택으로 넘어갈 때 튜토리얼 대사창 없애기
        }

        // The weapon is forwarded only if SetInfo stored one, and SetInfo also set mOwner then;
        // the tutorial update runs on every call regardless.
        if (mWeapon != null)
        {
            mOwner.SelectStuffWeapon(mWeapon);
        }        

        GameWeaponTutorial.Instance.UpdateWeaponEnchantTutorial();
    }

    public void SetTutorialButtonCheck()
    {
        // The marker is visible only when the tutorial check reports it running and the state is
        // WEAPON_STUFF_SELECT, and hidden in every other case.
        if (!GameWeaponTutorial.Instance.IsCheckTutorialState())
        {
            NGUITools.SetActive(Tutorial, false);
        }
        else
        {
            if (GameWeaponTutorial.Instance.mWeaponTutorialState == eWeaponTutorialState.WEAPON_STUFF_SELECT)
            {
                NGUITools.SetActive(Tutorial, true);
            }
            else
            {
                NGUITools.SetActive(Tutorial, false);
            }
        }
    }
}
