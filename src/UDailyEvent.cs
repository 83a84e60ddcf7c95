/*
 * Shows the daily event banner. show reads Global.DailyEventType, finds the matching
 * DBC_Message_Event row for the start message and icon, and restarts an attached TweenAlpha.
 * UnOpen hides the sprites and clears the label. OnShow and OnEndShow simply forward to these two
 * methods.
 */
using UnityEngine;
public class UDailyEvent : MonoBehaviour
{
    public UISprite ItemSprite;
    public UILabel MentLabel;
    public UISprite MarkSprite;

    void Start()
    {

    }

    void Update()
    {

    }
    public void show()
    {
        ItemSprite.enabled = true;
        MarkSprite.enabled = true;
        // The event table is matched on the integer value of Global.DailyEventType, so both must
        // use the same numbering.
        int iDailyEvent = (int)Global.DailyEventType;
        // This single row supplies both the start message for MentLabel and the icon name used in
        // the switch below.
        DBC_Message_Event pkEventTable =
            DBC_Message_Event.First(d => d.EventType == iDailyEvent);
        if (null != MentLabel)
        {

            MentLabel.text = pkEventTable.GameStartScript_Eng;
        }
        ItemSprite.enabled = true;
        // Only these five event types get an icon. Any other type hides ItemSprite, even though it
        // was enabled just above.
        switch (Global.DailyEventType)
        {
            case Type_DailyEvent.FriendShipDay:
            case Type_DailyEvent.FenceUpItemDay:
            case Type_DailyEvent.HealthUpItemDay:
            case Type_DailyEvent.SkillDay:
            case Type_DailyEvent.UnlimitMagneticDay:
                ItemSprite.spriteName = pkEventTable.IconName;
                break;
            default:
                ItemSprite.enabled = false;
                break;
            
        }
        // ResetToBeginning returns the fade to its starting value before Toggle sets it playing.
        TweenAlpha pkTweenAlpha = GetComponent<TweenAlpha>();
        if (null != pkTweenAlpha)
        {
            pkTweenAlpha.ResetToBeginning();
            pkTweenAlpha.Toggle();
        }
    }
    public void UnOpen()
    {
        ItemSprite.enabled = false;
        MarkSprite.enabled = false;
        MentLabel.text = string.Empty;
    }
    public void OnShow()
    {
        show();
    }
    public void OnEndShow()
    {
        UnOpen();
    }
}
