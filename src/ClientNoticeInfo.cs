/*
 * Describes one notice: an ID, start and end dates, three enum kinds (notice type, how it is
 * shown, whom it targets) and a message, each kept in a private field behind a plain property.
 * NoticeInfo builds a one-line summary, and ToString returns it, so logging a notice prints that
 * summary.
 */
using UnityEngine;
using System;

[Serializable]
public class ClientNoticeInfo
{   
    string          mID;
    DateTime        mStartDate;
    DateTime        mEndDate;
    Type_Notice     mType_Notice;
    Type_NoticeShow mType_NoticeShow;
    Type_NoticeTarget mType_NoticeTarget;
    string          mMessage;

    public ClientNoticeInfo()
    {
    }

    public string ID
    {
        get { return mID; }
        set { mID = value; }
    }

    public DateTime StartDate
    {
        get { return mStartDate; }
        set { mStartDate = value; }
    }

    public DateTime EndDate
    {
        get { return mEndDate; }
        set { mEndDate = value; }
    }

    public Type_Notice Type
    {
        get { return mType_Notice; }
        set { mType_Notice = value; }
    }

    public Type_NoticeShow ShowType
    {
        get { return mType_NoticeShow; }
        set { mType_NoticeShow = value; }
    }

    public Type_NoticeTarget TargetType
    {
        get { return mType_NoticeTarget; }
        set { mType_NoticeTarget = value; }
    }

    public string Message
    {
        get { return mMessage; }
        set { mMessage = value; }
    }

    /// <summary>
    /// Virtual, so a subclass that overrides it also changes what ToString returns.
    /// </summary>
    public virtual string NoticeInfo()
    {
        // The DateTime values are formatted with the current thread's culture, so the Start and
        // End text depends on that setting.
        return string.Format("ID:{0} Start:{1} End:{2} Type:{3} Show:{4} Target:{5} Message{6}",
                this.ID, this.StartDate, this.EndDate, this.Type, this.ShowType, this.TargetType, this.Message);
    }

    public override string ToString()
    {
        return NoticeInfo();
    }
}
