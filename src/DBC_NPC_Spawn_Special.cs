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
[Table("NPC_Spawn_Special")]
public class DBC_NPC_Spawn_Special
{
    #region DBC Method
    public DBC_NPC_Spawn_Special ()
    {
    }

    /// <summary>
    /// A separate static instance from the one in DBC_NPC_Spawn_Mon, so entries here never answer
    /// lookups there.
    /// </summary>
    static Dictionary<int, DBC_NPC_Spawn_Special> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Special> ();

    public static DBC_NPC_Spawn_Special GetById (object id)
    {
        DBC_NPC_Spawn_Special ret = null;
        // Conversion errors, such as non-numeric text or a value beyond the int range, throw here
        // before the cache or loader is touched.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Special>(id);
        // Cached whether or not the loader found a row, so a null answer is also remembered.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_NPC_Spawn_Special First (
        Expression<Func<DBC_NPC_Spawn_Special, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_NPC_Spawn_Special> (predicate);
    }

    public static List<DBC_NPC_Spawn_Special> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Special>();
    }

    public static List<DBC_NPC_Spawn_Special> Select (
        Expression<Func<DBC_NPC_Spawn_Special, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_NPC_Spawn_Special> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Special>();
    }

    /// <summary>
    /// Counts through the loader with the given expression; the result is long.
    /// </summary>
    public static long RawCount (Expression<Func<DBC_NPC_Spawn_Special, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_NPC_Spawn_Special> (predicate);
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
    /// Speed_Add_Value is double and SpawnPause is bool; every other numeric column here is int.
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
