/*
 * Carries one broadcast message as plain data: a type code, a display priority, the text and three
 * integer parameters. The properties read and write their fields with no checks, so unset values
 * stay zero or null.
 */
using UnityEngine;

public class BroadcastMessageInfo 
{
    private int type;
    public int Type
    {
        get { return type; }
        set { type = value; }
    }

    /// <summary>
    /// Display order; PlayerInfo numbers the list so the newest message comes first.
    /// </summary>
    public int priorityNum { get; set; }

    private string text;
    public string Text
    {
        get { return text; }
        set { text = value; }
    }

    private int param1;
    public int Param1
    {
        get { return param1; }
        set { param1 = value; }
    }

    private int param2;
    public int Param2
    {
        get { return param2; }
        set { param2 = value; }
    }

    private int param3;
    public int Param3
    {
        get { return param3; }
        set { param3 = value; }
    }    
}
