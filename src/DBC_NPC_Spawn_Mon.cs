using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.IO.Compression;
using Ionic.Zlib;

#region User
#endregion
[Table("NPC_Spawn_Mon")]
public class DBC_NPC_Spawn_Mon
{
    #region DBC Method
    public DBC_NPC_Spawn_Mon ()
    {
    }

    /// <summary>
    /// Independent of the same-shaped cache in DBC_NPC_Spawn_Special, so the same id is cached
    /// separately in each class.
    /// </summary>
    static Dictionary<int, DBC_NPC_Spawn_Mon> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Mon> ();

    public static DBC_NPC_Spawn_Mon GetById (object id)
    {
        DBC_NPC_Spawn_Mon ret = null;
        // For example, an id of 7L or "7" both become key 7 here.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Mon>(id);
        // Stores the loader's answer unchanged, even if it is null.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_NPC_Spawn_Mon First (
        Expression<Func<DBC_NPC_Spawn_Mon, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_NPC_Spawn_Mon> (predicate);
    }

    public static List<DBC_NPC_Spawn_Mon> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Mon>();
    }

    public static List<DBC_NPC_Spawn_Mon> Select (
        Expression<Func<DBC_NPC_Spawn_Mon, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Mon> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Mon>();
    }

    public static long RawCount (Expression<Func<DBC_NPC_Spawn_Mon, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Mon> (predicate);
    }

    #endregion
    #region DBC Column
    [PrimaryKey]
    public int ID {
        get;
        set;
    }

    public int WorldID {
        get;
        set;
    }

    public int StageID {
        get;
        set;
    }

    public int Spawn_Time {
        get;
        set;
    }

    public int ApproachID {
        get;
        set;
    }

    /// <summary>
    /// SpawnPause is the only bool column; Speed_Add_Value is the only double.
    /// </summary>
    public bool SpawnPause {
        get;
        set;
    }

    public string NameKOR {
        get;
        set;
    }

    public string Name_Eng {
        get;
        set;
    }

    public int NPCAbility_ID {
        get;
        set;
    }

    public int NPCAI_ID {
        get;
        set;
    }

    public int BossID {
        get;
        set;
    }

    public int Attack_Add_Value {
        get;
        set;
    }

    /// <summary>
    /// Speed_Add_Value is double, while Attack_Add_Value and HP_Add_Value are int.
    /// </summary>
    public double Speed_Add_Value {
        get;
        set;
    }

    public int HP_Add_Value {
        get;
        set;
    }

    public int DropCountID {
        get;
        set;
    }

    public int DropMarkID {
        get;
        set;
    }

    public int HalloweenChild {
        get;
        set;
    }

    public string HalloweenChild_Eng {
        get;
        set;
    }

    public int Door_Num {
        get;
        set;
    }

    public int Stand_Ani {
        get;
        set;
    }

    public int Approach_Time {
        get;
        set;
    }

    public int Knock_Time {
        get;
        set;
    }

    public int Tutorial_Type {
        get;
        set;
    }

    #endregion
}
