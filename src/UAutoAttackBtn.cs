/*
 * Syncs an auto attack toggle with the saved AutoAttack setting and the player actor, and sets its
 * label text. Update keeps calling ApplyToUI until both a toggle and a player actor are found.
 */
using UnityEngine;


public class UAutoAttackBtn : MonoBehaviour
{

    bool bInit = false;

    public void Init()
    {
        ApplyToUI();
    }

    public void ApplyToUI()
    {

        Type_Class nClass = (Type_Class)Global.GetPlayerActor().Charactor.Class;


        // The button object is hidden each time the setting is applied.
        NGUITools.SetActive(this.gameObject, false);

        bInit = false;

        // Defaults to off when nothing is saved.
        bool bValue = GameDataSerializeManager.GetBool("AutoAttack", false);

        UIToggle ButtonTog = GetComponent<UIToggle>();
        if (null != ButtonTog && null != Global.GetPlayerActor())
        {
            ButtonTog.value = bValue;
            // bInit is set only here, so the retry in UpdateToUI goes on while the toggle or the
            // player is missing.
            bInit = true;

            Global.GetPlayerActor().AutoAttack = bValue;
        }

        UILabel[] labels = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            string vStrLabel = labels[i].name;
            if (vStrLabel != null)
            {
                switch (vStrLabel)
                {
                    case "AutoAttackLabel":
                        labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_303);
                        break;
                }

            }//if (vStrLabel != null)

        }

    }

    void UpdateToUI()
    {

        if (!bInit)
        {
            ApplyToUI();
        }

    }

    void OnClick()
    {

        UIToggle ButtonTog = GetComponent<UIToggle>();
        if (null != ButtonTog)
        {
            // A click turns auto attack off and saves false, whatever the toggle shows.
            Global.GetPlayerActor().AutoAttack = false;


            GameDataSerializeManager.SetBool("AutoAttack", Global.GetPlayerActor().AutoAttack);

        }

    }//OnClick()


    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateToUI();
    }
}
