/*
 * Shows a brief popup announcing the base character class for a world. Awake caches the
 * description label and character sprite and sets the title. SetInfo writes the world and class
 * names and the level-1 portrait of that class. It then schedules the popup to hide itself two
 * seconds later.
 */
using UnityEngine;

public class UCharChangePopup : MonoBehaviour 
{
    private UILabel          mFarmTositeLabel;

    private UISprite         mCharSprite;

    void Awake()
    {
        Init();
    }
    void Start () 
	{

	}
	
	void Update () 
	{
	    
	}

    /// <summary>
    /// A null world leaves the label and sprite unchanged, but the popup still closes after two
    /// seconds.
    /// </summary>
    public void SetInfo(DBC_Attribute_World world)
    {
        if (null != world)
        {
            var basicClass = DBC_Type_Class.GetById(world.BaseClass);

            if (null != basicClass)
            {
                string tmpStr = string.Empty;

                // UI_TEXT_162 is a format string. The world name fills {0} and the class name
                // fills {1}.
                tmpStr = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_162), world.NameENG, basicClass.Name_Eng);

                Global.SetLabelText(mFarmTositeLabel, tmpStr);
            }

            var cj = DBC_Attribute_Char.First(d => d.Class == world.BaseClass && d.Level == 1);
            if (null != cj)
            {
                Global.SetSpriteName(mCharSprite, cj.Icon_Name);
            }
        }

        // Each call schedules its own close. If SetInfo is called twice within two seconds, the
        // first scheduled close can hide the popup early.
        Invoke("ClosePopup", 2.0f);
    }
    public void Init()
    {
        UILabel[] labelElements = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labelElements.Length; ++i)
        {
            var labelName = labelElements[i].name;

            if (labelName != null)
            {
                switch (labelName)
                {
                    case "CharChangePopupDescLabel":
                        mFarmTositeLabel = labelElements[i];
                        break;
                    case "CharChangePopupTitleLabel":
                        labelElements[i].text = Global.GetUIText(Type_UIText.LOBBY_11);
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
                    case "CharSprite":
                        mCharSprite = spriteElements[i];
                        break;
                }
            }
        }
    }
    private void ClosePopup()
    {
        NGUITools.SetActive(this.gameObject, false);
    }
}
