/*
 * Terms-consent screen with two checkboxes and two web views. Awake sets the label texts, finds
 * the left and right toggles and hides the OK button. Each toggle handler copies its toggle's
 * value into a flag and shows OK only while both flags are set. ActivateWebView and
 * DeactivateWebView forward to whichever of the two views are assigned.
 */
using UnityEngine;

public class UTerms : MonoBehaviour
{
    public UTermsWebView LeftView;
    public UTermsWebView RightView;

    public GameObject TermsOKButtonObject;

    UIToggle toggleLeft = null;
    UIToggle toggleRight = null;

    /// <summary>
    /// These mirror the toggle values; only OnLeftToggle and OnRightToggle update them.
    /// </summary>
    bool bLeft = false;
    bool bRight = false;

    void Awake()
    {
        Init();
	}

    private void Init()
    {
        UILabel[] labels = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                case "TermsOKButtonLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.CONTRACT_06);
                    break;
                case "TermsTitleLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.CONTRACT_TITLE_01);
                    break;
                case "ConsentLeftLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.CONTRACT_05);
                    break;
                case "ConsentRightLabel":
                    labels[i].text = Global.GetUIText(Type_UIText.CONTRACT_05);
                    break;
                default:
                    break;
            }
        }

        UIToggle[] toggles = this.GetComponentsInChildren<UIToggle>(true);
        for (int i = 0; i < toggles.Length; ++i)
        {
            switch (toggles[i].name)
            {
                case "ToggleLeft":
                    toggleLeft = toggles[i];
                    break;
                case "ToggleRight":
                    toggleRight = toggles[i];
                    break;
                default:
                    break;
            }
        }

        // OK starts hidden and stays so until both toggles are on.
        NGUITools.SetActive(TermsOKButtonObject, false);
    }

    public void OnLeftToggle()
    {
        if(toggleLeft != null)
        {
            // The toggle's current value is copied, and the button is re-evaluated, so unchecking
            // either toggle hides OK again.
            bLeft = toggleLeft.value;

            if (IsConfirm())
            {                
                NGUITools.SetActive(TermsOKButtonObject, true);
            }
            else
            {
                NGUITools.SetActive(TermsOKButtonObject, false);
            }
        }
    }

    public void OnRightToggle()
    {
        if (toggleRight != null)
        {
            bRight = toggleRight.value;

            if (IsConfirm())
            {
                NGUITools.SetActive(TermsOKButtonObject, true);
            }
            else
            {
                NGUITools.SetActive(TermsOKButtonObject, false);
            }
        }
    }

    /// <summary>
    /// True only when both flags are set; one false is enough to return false.
    /// </summary>
    public bool IsConfirm()
    {
        if (bLeft && bRight)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Each view is checked separately, so a missing one does not stop the other.
    /// </summary>
    public void ActivateWebView()
    {
        if (LeftView != null)
        {
            LeftView.ActivateWebView();
        }

        if (RightView != null)
        {
            RightView.ActivateWebView();
        }
    }

    public void DeactivateWebView()
    {
        if (LeftView != null)
        {
            LeftView.DeactivateWebView();
        }

        if (RightView != null)
        {
            RightView.DeactivateWebView();
        }
    }
}
