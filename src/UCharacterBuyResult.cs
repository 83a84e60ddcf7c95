/*
 * Plays the result screen after a character or pet is obtained. The caller enables the object and
 * calls SetInfoChar or SetInfoPet. Either call restarts the color tween, plays the purchase sound,
 * fills the name, stats and icons, and schedules a 1.5 second reveal. OnTweenEnd shows the name
 * and spawns the Effect prefab as a child. OnCloseFrame hides the screen and acts on what was
 * shown: after a character it asks the lobby scene to change characters, and after a pet with
 * rewards it hands the rewards on to the popup manager.
 */
using System;
using System.Collections.Generic;
using Protocol;
using UnityEngine;

public class UCharacterBuyResult : MonoBehaviour 
{
	/// <summary>
	/// SetInfoPet replaces this list. OnCloseFrame shows the reward popup only when it holds at
	/// least one item.
	/// </summary>
	public List<RewardItem> RewardItems = new List<RewardItem>();

    public GameObject Effect;
    public GameObject CharNameObject;
    public GameObject AttributeChar;
    public GameObject AttributePet;
    public GameObject LoopSpriteObject;

    private UILabel mCharNameLabel;
    private UILabel mCharHpLabel;
    private UILabel mCharAttack01Label;
    private UILabel mCharAttack02Label;
    private UILabel mPetAttackLabel;
    private UILabel mPetOptionLabel;

    private UISprite mCharSprite;
    private UISprite mOptionSprite02;
    private UISprite mOptionSprite03;

    DBC_Attribute_Char mCharAttribute;
    DBC_Attribute_Pet mPetAttribute;


    private TweenColor mTween;
    
    /// <summary>
    /// Degrees per second. At 72, the loop sprite turns once every 5 seconds.
    /// </summary>
    private float mRotSpeed = 72f;

    public GameObject ShowEffectObject;
    
    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Clearing both attributes on each enable means OnCloseFrame only triggers a character change
    /// when SetInfoChar ran during this showing.
    /// </summary>
    private void OnEnable()
    {
        mCharAttribute = null;
        mPetAttribute = null;

        NGUITools.SetActive(CharNameObject, false);
        NGUITools.SetActive(AttributeChar, false);
        NGUITools.SetActive(AttributePet, false);
    }

    private void Start()
    {
    }

    private void Update()
    {
        EffectUpdate();
    }
    private void EffectUpdate()
    {
        if( null==LoopSpriteObject )
            return;


        // The negative angle, scaled by frame time, gives the same speed at any frame rate.
        LoopSpriteObject.transform.Rotate(0f, 0f, -(mRotSpeed * Time.deltaTime));
    }
    private void Init()
    {
        UILabel[] labelElements = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labelElements.Length; ++i)
        {
            var labelName = labelElements[i].name;

            if (labelName != null)
            {
                switch (labelName)
                {
                    case "CharNameLabel":
                        mCharNameLabel = labelElements[i];
                        break;
                    case "OkLabel":
                        labelElements[i].text = Global.GetUIText(Type_UIText.CHAR_BUY_BUTTON_01);	
                        break;
                    case "CharHPLabel":
                        mCharHpLabel = labelElements[i];
                        break;
                    case "CharAttackLabel01":
                        mCharAttack01Label = labelElements[i];
                        break;
                    case "CharAttackLabel02":
                        mCharAttack02Label = labelElements[i];
                        break;
                    case "PetAttack":
                        mPetAttackLabel = labelElements[i];
                        break;
                    case "PetOption":
                        mPetOptionLabel = labelElements[i];
                        break;
                }
            }
        }

        // Only active sprites are found here, unlike the label search above.
        UISprite[] spriteElements = GetComponentsInChildren<UISprite>();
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
                    case "OptionSprite02":
                        mOptionSprite02 = spriteElements[i];
                        continue;
                    case "OptionSprite03":
                        mOptionSprite03 = spriteElements[i];
                        continue;
                }
            }
        }

        // Only an active TweenColor is found here. If none is active, both SetInfo methods skip
        // the restart.
        mTween = this.gameObject.GetComponentInChildren<TweenColor>();

        NGUITools.SetActive(CharNameObject, false);
        NGUITools.SetActive(AttributeChar, false);
        NGUITools.SetActive(AttributePet, false);
        
    }
    public void SetInfoChar(int charID)
    {

        NGUITools.SetActive(CharNameObject, false);

        // Resetting before Toggle replays the tween from its start, even if a previous showing
        // left it finished.
        if( null!=mTween )
        {
            mTween.ResetToBeginning();
            mTween.Toggle();
            
        }

        GameSoundManager.Instance.PlaySFX("UI_CharBuy",false);

        mCharAttribute = DBC_Attribute_Char.GetById(charID);

        if (null != mCharAttribute)
        {

            Global.SetLabelText(mCharHpLabel, string.Format("HP {0}", mCharAttribute.MaxHP) );
            Global.SetLabelText(mCharAttack01Label,string.Format(Global.GetUIText(Type_UIText.UI_TEXT_03),mCharAttribute.Damage));
            Global.SetLabelText(mCharAttack02Label, mCharAttribute.Weapon_Script_Eng);
            Global.SetLabelText(mCharNameLabel, mCharAttribute.Name_Eng);

            Global.SetSpriteName( mCharSprite, mCharAttribute.Icon_Name);

            var item = DBC_Item.GetById(mCharAttribute.Client_BasicWeapon);

            // Both option sprites show the icon of the class's basic weapon item.
            if (null != item)
            {
                Global.SetSpriteName(mOptionSprite02, item.Icon);
                Global.SetSpriteName(mOptionSprite03, item.Icon);
            }
        }

        // The attribute panel is revealed only 1.5 seconds after the name and stats are filled.
        Invoke("ShowAttributeChar", 1.5f);
    }
	
	public void SetInfoPet(int id , List<RewardItem> list )
    {
        // The list is stored as given, so a null list also stops OnCloseFrame from showing
        // rewards.
        RewardItems = list;

        GameSoundManager.Instance.PlaySFX("UI_CharBuy",false);

        if (null != mTween)
        {
            mTween.ResetToBeginning();
            mTween.Toggle();
        }

        NGUITools.SetActive(CharNameObject, false);

        mPetAttribute = DBC_Attribute_Pet.GetById(id);
        if (null != mPetAttribute)
        {
            Global.SetLabelText(mCharNameLabel, mPetAttribute.English_Name);
            Global.SetSpriteName(mCharSprite, mPetAttribute.Icon);
            Global.SetLabelText(mPetAttackLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_03), mPetAttribute.Dmg));
            Global.SetLabelText(mPetOptionLabel, mPetAttribute.Script_Shot_Eng);
        }

        // After 1.5 seconds, ShowAttributePet makes the pet stats panel visible.
        Invoke("ShowAttributePet", 1.5f);
    }
    public void OnTweenEnd()
    {
        NGUITools.SetActive(CharNameObject, true);
        // The spawned instance is kept so OnCloseFrame can destroy it.
        ShowEffectObject = NGUITools.AddChild(this.gameObject, Effect);
    }

    public void OnCloseFrame()
    {
        NGUITools.SetActive(this.gameObject, false);

        if (null != mCharAttribute)
        {
			// The lobby scene is looked up at close time. Outside the lobby, nothing happens.
			SceneLobby sceneLobby = Global.FindLobbyScene();
			if( null != sceneLobby )
			{
				sceneLobby.ServerChangeCharacter();    
			}
        }

        if (null != ShowEffectObject)
        {
            UnityEngine.Object.Destroy(ShowEffectObject);
        }

		if( null!=RewardItems )
		{
			if( RewardItems.Count>0 )
			{
				// Global.RewardItems is set before ShowPopup is called.
				Global.RewardItems = RewardItems;
				
				PopupManager.Instance.ShowPopup();
			}
		}
    }

    private void ShowAttributeChar()
    {
    }
    private void ShowAttributePet()
    {
        NGUITools.SetActive(AttributePet, true);
    }

    
}
