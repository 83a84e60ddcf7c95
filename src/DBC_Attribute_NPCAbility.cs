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
[Table("Attribute_NPCAbility")]
public class DBC_Attribute_NPCAbility
{
    #region DBC Method
    public DBC_Attribute_NPCAbility ()
    {
    }

    /// <summary>
    /// Lives as long as the class is loaded; nothing shown here removes entries.
    /// </summary>
    static Dictionary<int, DBC_Attribute_NPCAbility> DBCTable = new Dictionary<int, DBC_Attribute_NPCAbility> ();

    public static DBC_Attribute_NPCAbility GetById (object id)
    {
        DBC_Attribute_NPCAbility ret = null;
        // Conversion happens before the cache check: a null id maps to key 0, and text such as
        // "abc" throws FormatException.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_NPCAbility>(id);
        // A null result from the loader is cached as well, and later calls with that key return
        // null without asking again.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_Attribute_NPCAbility First (
        Expression<Func<DBC_Attribute_NPCAbility, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Attribute_NPCAbility> (predicate);
    }

    public static List<DBC_Attribute_NPCAbility> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_NPCAbility>();
    }

    /// <summary>
    /// Forwards the expression unchanged; any filtering happens inside the loader.
    /// </summary>
    public static List<DBC_Attribute_NPCAbility> Select (
        Expression<Func<DBC_Attribute_NPCAbility, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_NPCAbility> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_NPCAbility>();
    }

    /// <summary>
    /// Returns long, so callers that need an int must narrow the value themselves.
    /// </summary>
    public static long RawCount (Expression<Func<DBC_Attribute_NPCAbility, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_NPCAbility> (predicate);
    }

    #endregion
    #region DBC Column
    [PrimaryKey]
    public int ID {
        get;
        set;
    }

    public string Name {
        get;
        set;
    }

    public string Name_Eng {
        get;
        set;
    }

    public string DisplayName {
        get;
        set;
    }

    public string DisplayName_Eng {
        get;
        set;
    }

    public int Entity_Type {
        get;
        set;
    }

    /// <summary>
    /// Level is double and prefab_Scale is float; every other numeric column in this table is int.
    /// </summary>
    public double Level {
        get;
        set;
    }

    public int MaxHP {
        get;
        set;
    }

    public int Melee_Damage {
        get;
        set;
    }

    public int Shot_Damage {
        get;
        set;
    }

    public int Skill01 {
        get;
        set;
    }

    public int Skill_Prob {
        get;
        set;
    }

    public int SkillCount_Max {
        get;
        set;
    }

    public int SkillAni_Time {
        get;
        set;
    }

    public int Atk_Type {
        get;
        set;
    }

    public int Score {
        get;
        set;
    }

    public int DropCountID {
        get;
        set;
    }

    public int DropID {
        get;
        set;
    }

    public string prefab_Name {
        get;
        set;
    }

    public float prefab_Scale {
        get;
        set;
    }

    public string Attack_Effect {
        get;
        set;
    }

    public string Death_Effect {
        get;
        set;
    }

    public string Attack_Sound {
        get;
        set;
    }

    public string Hit_Sound {
        get;
        set;
    }

    public string Death_Sound {
        get;
        set;
    }

    public int Charging_Time {
        get;
        set;
    }

    public string Charging_Effect {
        get;
        set;
    }

    public int Attack_Contime {
        get;
        set;
    }

    #endregion
}
