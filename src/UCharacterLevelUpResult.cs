/*
 * Shows a staged level-up result panel for a character slot or a pet. Awake caches child labels,
 * sprites and scale tweens by object name and hides the animated parts. SetInfoChar or SetInfoPet
 * then fills the labels from the data tables and schedules the reveal methods by name through
 * Invoke, while Update spins the loop sprite every frame. OnCloseFrame hides the panel, ends any
 * active character tutorial and destroys the spawned effect. When a character call supplied an
 * artifact, it also queues that artifact as a reward and shows the popup.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Protocol;
using UnityEngine;

public class UCharacterLevelUpResult : MonoBehaviour
{
    /// <summary>
    /// Parent objects of the animated parts; Init and OnEnable hide them and the Show methods
    /// reveal them one at a time.
    /// </summary>
    public GameObject LevelSprite;
    public GameObject LevelLabelObject;
    public GameObject AttributeChar;
    public GameObject AttributePet;
    public GameObject OKButton;
    public GameObject LoopSpriteObject;
    public GameObject Tutorial;

    /// <summary>
    /// Prefab spawned as a child by ShowEffect; the instance is kept in mEffectObject so
    /// OnCloseFrame can destroy it.
    /// </summary>
    public GameObject Effect;
    private UILabel mLevelLabel;

    private UILabel mCharHPLabel;
    private UILabel mCharAttackLabel01;
    private UILabel mCharAttackLabel02;
    private UILabel mPetAttackLabel;
    private UILabel mPetOptionLabel;

    private UISprite mCharSprite;
    private TweenScale mLevelSpriteTween;
    private TweenScale mLevelLabelTween;
    private TweenScale mAttributeCharTween;
    private TweenScale mAttributePetTween;

    /// <summary>
    /// Spin speed of LoopSpriteObject in degrees per second: 360 / 72 gives one full turn every 5
    /// seconds.
    /// </summary>
    private float mEffectSpeed = 72f;
    private UISprite mCharWeaponIconSprite;
    private UISprite mCharSkillIconSprite01;
    private GameObject mEffectObject = null;
    /// <summary>
    /// Set only by SetInfoChar and cleared by OnCloseFrame, so a later pet level-up, which never
    /// sets it, does not grant it again.
    /// </summary>
    private ArtifactData mRewardArtifact = null;

    void Awake()
    {
        Init();
    }

    // Use this for initialization
    private void Start()
    {
    }

    /// <summary>
    /// Re-hides the staged parts each time the panel is shown, so the reveal sequence starts from
    /// an empty panel.
    /// </summary>
    void OnEnable()
    {
        NGUITools.SetActive(LevelSprite, false);
        NGUITools.SetActive(LevelLabelObject, false);
        NGUITools.SetActive(AttributeChar, false);
        NGUITools.SetActive(AttributePet, false);
        NGUITools.SetActive(OKButton, false);
    }

    void EffectUpdate()
    {
        if (null == LoopSpriteObject)
        {
            return;
        }

        // Scaling by frame time keeps the speed independent of frame rate; at 60 fps each frame
        // turns 1.2 degrees.
        LoopSpriteObject.transform.Rotate(0, 0, -mEffectSpeed * Time.deltaTime);
    }

    void Update()
    {
        EffectUpdate();
    }

    void Init()
    {
        // Labels are looked up including inactive children, so hidden parts are found too; a name
        // that is absent leaves its field null.
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            switch (labels[i].name)
            {
                case "OkLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_142);
                    break;
                case "LevelLabel":
                    mLevelLabel = labels[i];
                    break;
                case "CharHPLabel":
                    mCharHPLabel = labels[i];
                    break;
                case "CharAttackLabel01":
                    mCharAttackLabel01 = labels[i];
                    break;
                case "CharAttackLabel02":
                    mCharAttackLabel02 = labels[i];
                    break;
                case "PetAttack":
                    mPetAttackLabel = labels[i];
                    break;
                case "PetOption":
                    mPetOptionLabel = labels[i];
                    break;
            }
        }

        // Sprites and tweens are looked up without the include-inactive flag, so only objects
        // active at Awake are found; hiding the parts therefore has to wait until after these
        // lookups.
        UISprite[] sprites = GetComponentsInChildren<UISprite>();
        for (int i = 0; i < sprites.Length; i++)
        {
            switch (sprites[i].name)
            {
                case "CharSprite":
                    mCharSprite = sprites[i];
                    break;
                case "CharOptionSprite02":
                    mCharWeaponIconSprite = sprites[i];
                    break;
                case "CharOptionSprite03":
                    mCharSkillIconSprite01 = sprites[i];
                    break;
            }
        }

        TweenScale[] tweenScales = GetComponentsInChildren<TweenScale>();
        for (int i = 0; i < tweenScales.Length; i++)
        {
            switch (tweenScales[i].name)
            {
                case "AttributeChar":
                    mAttributeCharTween = tweenScales[i];
                    break;
                case "AttributePet":
                    mAttributePetTween = tweenScales[i];
                    break;
                // The level label's text component and its tween share the object name LevelLabel,
                // so both lookups match the same child.
                case "LevelLabel":
                    mLevelLabelTween = tweenScales[i];
                    break;
                case "LevelSprite":
                    mLevelSpriteTween = tweenScales[i];
                    break;
            }
        }

        NGUITools.SetActive(LevelSprite, false);
        NGUITools.SetActive(LevelLabelObject, false);
        NGUITools.SetActive(AttributeChar, false);
        NGUITools.SetActive(AttributePet, false);
        NGUITools.SetActive(OKButton, false);

        SetTutorialButtonCheck();
    }

    /// <summary>
    /// 캐릭터 슬롯 레벨업 
    /// </summary>
    public void SetInfoChar(int charID, ArtifactData rewardArtifact)
    {
        // Stored before the data lookup, so the reward is still queued on close even when charID
        // has no table entry.
        mRewardArtifact = rewardArtifact;
        DBC_Attribute_Char cData = DBC_Attribute_Char.GetById(charID);

        // A missing table row leaves the labels as they were, but the reveal sequence below is
        // still scheduled.
        if (null != cData)
        {
            Global.SetLabelText(mLevelLabel, cData.Level.ToString());
            Global.SetSpriteName(mCharSprite, cData.Icon_Name);

            DBC_Item itemCharWeaponData = DBC_Item.GetById(cData.Client_BasicWeapon);
            if (null != itemCharWeaponData)
            {
                Global.SetSpriteName(mCharWeaponIconSprite, itemCharWeaponData.Icon);
            }
			
			Global.SetLabelText(mCharHPLabel, string.Format("HP {0}", cData.MaxHP));
            // UI_TEXT_03 is used as a format string with the damage as its {0} argument.
            Global.SetLabelText(mCharAttackLabel01, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_03), cData.Damage));
            Global.SetLabelText(mCharAttackLabel02, cData.Weapon_Script_Eng);
        }

        // Staggered reveal: sprite at 0.5 s, level at 1.0 s, attributes at 1.5 s, effect at 2.0 s
        // and the OK button at 3.0 s. The methods are called by name string, so renaming them
        // breaks the schedule.
        Invoke("ShowLevelSprite", 0.5f);
        Invoke("ShowLevelLabel", 1.0f);
        Invoke("ShowAttributeChar", 1.5f);
        Invoke("ShowEffect", 2.0f);
        Invoke("ShowOKButton", 3.0f);
       
        GameSoundManager.Instance.PlaySFX("UI_LevelUp");
    }

    /// <summary>
    /// 펫 레벨업 
    /// </summary>
    public void SetInfoPet(int petID)
    {
        DBC_Attribute_Pet pData = DBC_Attribute_Pet.GetById(petID);

        if (null != pData)
        {
            Global.SetLabelText(mLevelLabel, pData.Level.ToString());
            Global.SetSpriteName(mCharSprite, pData.Icon);
            Global.SetLabelText(mPetAttackLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_03), pData.Dmg));
            Global.SetLabelText(mPetOptionLabel, pData.Script_Shot_Eng);
        }

        Invoke("ShowLevelSprite", 0.5f);
        Invoke("ShowLevelLabel", 1.0f);
        // Same schedule as SetInfoChar, but it reveals the pet attribute block instead of the
        // character one.
        Invoke("ShowAttributePet", 1.5f);
        Invoke("ShowEffect", 2.0f);
        Invoke("ShowOKButton", 3.0f);

        GameSoundManager.Instance.PlaySFX("UI_LevelUp");
    }

    public void OnCloseFrame()
    {
        NGUITools.SetActive(gameObject, false);

        if (GameCharacterTutorial.Instance.isActivedTutorial())
        {
            // 캐쉬 레벨업 튜토리얼은 현재까지 진행된 튜토리얼의 단계만 표시하고 더이상 진행하지 않음으로 스탭을 초기화 해줍니다.
            GameCharacterTutorial.Instance.CancleTutorial();
        }

        if (mEffectObject != null)
        {
            Destroy(mEffectObject);
        }

        // Wraps the stored artifact as a MaxLevel reward item.
        if (mRewardArtifact != null)
        {
            RewardItem item = new RewardItem();
            item.RewardType = ItemRewardType.MaxLevel;
            item.RewardArtifactData = mRewardArtifact;

            // The list is created here, so the popup call below and the Clear and Add afterwards
            // all receive a non-null list.
            if (null == Global.RewardItems)
            {
                Global.RewardItems = new List<RewardItem>();
            }

            if (null == Global.RewardDataList)
            {
                SceneLobby lobby = Global.GetLobbyScene();

                if (null != lobby)
                {
                    Global.OpenRewardPopupList(Global.RewardItems);
                }
            }

            // Clear then Add leaves exactly one entry, this artifact, before the popup manager is
            // asked to show.
            Global.RewardItems.Clear();
            Global.RewardItems.Add(item);


            PopupManager.Instance.ShowPopup();
        }

        // Cleared whether or not a reward was queued, so a second close queues nothing.
        mRewardArtifact = null;
    }

    /// <summary>
    /// Called from Init; the Tutorial object is visible only while the character tutorial is
    /// active.
    /// </summary>
    public void SetTutorialButtonCheck()
    {
        if (GameCharacterTutorial.Instance.isActivedTutorial())
        {
            NGUITools.SetActive(Tutorial, true);
        }
        else
        {
            NGUITools.SetActive(Tutorial, false);
        }
    }

    /// <summary>
    /// Reached only through Invoke by name, hence the UsedImplicitly attribute.
    /// </summary>
    [UsedImplicitly]
    private void ShowLevelSprite()
    {
        NGUITools.SetActive(LevelSprite, true);
        // Resetting before Toggle restarts the scale animation from its start values each time the
        // panel is shown again.
        mLevelSpriteTween.ResetToBeginning();
        mLevelSpriteTween.Toggle();
    }

    [UsedImplicitly]
    private void ShowLevelLabel()
    {
        NGUITools.SetActive(LevelLabelObject, true);
        mLevelLabelTween.ResetToBeginning();
        mLevelLabelTween.Toggle();
    }

    [UsedImplicitly]
    private void ShowAttributeChar()
    {
        NGUITools.SetActive(AttributeChar, true);
        mAttributeCharTween.ResetToBeginning();
        mAttributeCharTween.Toggle();
    }

    [UsedImplicitly]
    private void ShowAttributePet()
    {
        NGUITools.SetActive(AttributePet, true);
        mAttributePetTween.ResetToBeginning();
        mAttributePetTween.Toggle();
    }

    [UsedImplicitly]
    private void ShowEffect()
    {
        // Spawns the Effect prefab under this panel and keeps the instance for OnCloseFrame to
        // destroy.
        mEffectObject = NGUITools.AddChild(gameObject, Effect);
    }

    [UsedImplicitly]
    private void ShowOKButton()
    {
        // Shown last, so the OK button appears only after the other parts.
        NGUITools.SetActive(OKButton, true);
    }
}
