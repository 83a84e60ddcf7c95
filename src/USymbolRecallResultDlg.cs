/*
 * Drives the pop-up that shows the result of a symbol recall. SetInfo opens it in a waiting state,
 * choosing one of two rotating backgrounds and a message by recall type. ResultRecall then
 * schedules ResultDelay after 2 seconds and CloseDelay after 4 seconds. ResultDelay looks up the
 * artifact, swaps the waiting view for the result view, replays the fade tweens, fills the labels
 * and plays a sound. The pending artifact id is the only state shared between the calls; OnClose
 * cancels both scheduled calls before hiding.
 */
using UnityEngine;
using System.Collections.Generic;

public class USymbolRecallResultDlg : MonoBehaviour
{
	/// <summary>
	/// Visible while the result is pending; ResultDelay hides it and shows ResultSuccesObject
	/// instead.
	/// </summary>
	public GameObject ResultDelayObject;
	public GameObject ResultSuccesObject;
    public GameObject UIEffectObject;
    /// <summary>
    /// SetInfo turns on only one of these two backgrounds, and EffectUpdate spins whichever is set.
    /// </summary>
    public GameObject BGEffetType01;
    public GameObject BGEffetType02;

    UISprite icon;
    UISprite iconBG;

    TweenAlpha Alph1;
    TweenAlpha Alph2;

    UILabel ItemName;
    UILabel message;
    UILabel itemGrade;
    UILabel itemDesc;

	/// <summary>
	/// Holds the id between ResultRecall and the delayed ResultDelay; CloseDelay resets it to 0.
	/// </summary>
	int tempArtifactID = 0;
    private List<GameObject> objectList = new List<GameObject>();

    /// <summary>
    /// Degrees per second, so one full turn takes 360 / 72 = 5 seconds; EffectUpdate applies it
    /// negated around z.
    /// </summary>
    private float EffectRotateVelocity = 72f;

    void Awake()
    {
        Init();
    }
    void Start()
    {
    }

    void Update()
    {
        EffectUpdate();
    }

    void EffectUpdate()
    {
        if (BGEffetType01 != null)
        {
            // Scaling by deltaTime keeps the turning speed the same at any frame rate.
            BGEffetType01.transform.Rotate(0, 0, -EffectRotateVelocity * Time.deltaTime);
        }
        if (BGEffetType02 != null)
        {
            BGEffetType02.transform.Rotate(0, 0, -EffectRotateVelocity * Time.deltaTime);
        }
    }

    void OnEnable()
    {
        // Hides both states on every enable, so a reopened dialog shows nothing from the last
        // result until SetInfo runs.
        NGUITools.SetActive(ResultDelayObject, false);
        NGUITools.SetActive(ResultSuccesObject, false);
    }

    private void Init()
    {
        // Passing true includes inactive children, so labels under hidden objects are still found.
        // A name with no match leaves its field null.
        UILabel[] labels = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            switch(labels[i].name)
            {
                case "RatingLabel":
                    itemGrade = labels[i];
                    break;
                case "DelayMessageLabel":
                    message = labels[i];
                    break;
                case "ItemNameLabel":
                    ItemName = labels[i];
                    break;
                case "ItemDescLabel":
                    itemDesc = labels[i];
                    break;
                default:
                    break;
            }
        }

        UISprite[] sprites = this.GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < sprites.Length; ++i)
        {
            switch (sprites[i].name)
            {
                case "ResultItemSprite":
                    icon = sprites[i];
                    break;
                case "ItemBGSprite":
                    iconBG = sprites[i];
                    break;
                default:
                    break;
            }
        }

        // Tweens are matched by GameObject name, so "ResultItemSprite" is the same object as the
        // icon sprite found above.
        TweenAlpha[] alpha = this.GetComponentsInChildren<TweenAlpha>(true);
        for (int i = 0; i < alpha.Length; ++i)
        {
            switch (alpha[i].name)
            {
                case "ResultItemSprite":
                    Alph1 = alpha[i];
                    break;
                case "BoxSprite":
                    Alph2 = alpha[i];
                    break;
                default:
                    break;
            }
        }
    }

    public void OnClose()
    {
        // Cancelling first stops a pending result or close from firing after the user has already
        // closed the dialog.
        CancelInvoke("ResultDelay");
        CancelInvoke("CloseDelay");
        NGUITools.SetActive(this.gameObject, false);
    }

    public void SetInfo(eSymbolRecallType type)
    {
        NGUITools.SetActive(ResultDelayObject, true);
        NGUITools.SetActive(ResultSuccesObject, false);

		// Any other type leaves the backgrounds and the message as they were.
		switch(type)
		{
        case eSymbolRecallType.TYPE_SYMBOLRECALL:
            NGUITools.SetActive(BGEffetType01, true);
            NGUITools.SetActive(BGEffetType02, false);

            Global.SetLabelText(message, Global.GetUIText(Type_UIText.ARTIFACT_NORMALSUMMON_TEXT_02));
			break;
		case eSymbolRecallType.TYPE_ADVANCEDSYMBOLRECALL:
            NGUITools.SetActive(BGEffetType01, false);
            NGUITools.SetActive(BGEffetType02, true);

            Global.SetLabelText(message, Global.GetUIText(Type_UIText.ARTIFACT_EXPERTSUMMON_TEXT_02));
			break;
		}
    }

    public void ResultRecall(int artifactID)
	{
		// Cancelling before scheduling means a repeated call restarts the timeline instead of
		// stacking a second result and close.
		CancelInvoke("ResultDelay");
		CancelInvoke("CloseDelay");
		tempArtifactID = artifactID;

		// For a call at t=0, the result appears at 2 s and the dialog closes at 4 s, so the result
		// is visible for 2 s.
		Invoke("ResultDelay", 2f);
		Invoke("CloseDelay", 4f);
	}

	void ResultDelay()
	{
		DBC_Attribute_Artifact item = DBC_Attribute_Artifact.GetById(tempArtifactID);
		// If the id is unknown, the waiting view stays up until CloseDelay hides the dialog.
		if(null != item)
		{
            EffectSpawn(item.Grade);

            NGUITools.SetActive(ResultSuccesObject, true);
            NGUITools.SetActive(ResultDelayObject, false);

            // Resetting and then toggling replays each fade from its start on every result.
            Alph1.ResetToBeginning();
            Alph2.ResetToBeginning();

            Alph1.Toggle();
            Alph2.Toggle();

            Global.SetSpriteName(icon, item.Icon);
            Global.SetSpriteName(iconBG, item.Icon_Base);

            Global.SetLabelText(ItemName, string.Format("'{0}'", item.Name_Eng));
            // The UI text is a format string, and the grade name fills its {0}.
            Global.SetLabelText(itemGrade, string.Format(Global.GetUIText(Type_UIText.ARTIFACT_TEXT_39), GradeOption(item)));
            Global.SetLabelText(itemDesc, item.Summons_script_Eng);

            GameSoundManager.Instance.PlaySFX("UI_ItemSummons", false);
		}
	}

	void CloseDelay()
	{
		tempArtifactID = 0;
        NGUITools.SetActive(this.gameObject, false);
	}

    string GradeOption(DBC_Attribute_Artifact data)
	{
        DBC_Type_ArtifactGrade item = DBC_Type_ArtifactGrade.GetById(data.Grade);
		if(null != item)
		{
            return item.Name;
		}

		// Returns an empty name when the grade id has no row.
		return string.Empty;
	}

    void EffectSpawn(int grade)
    {
        GameObject effectObj = NGUITools.AddChild(this.gameObject, UIEffectObject);
        // The effect is parented to the dialog and destroyed after 3 seconds, one instance for
        // each shown result.
        Destroy(effectObj, 3f);
    }
}
