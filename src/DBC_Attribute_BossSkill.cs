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
[Table("Attribute_BossSkill")]
public class DBC_Attribute_BossSkill
{
    #region DBC Method
    public DBC_Attribute_BossSkill ()
    {
    }

    /// <summary>
    /// Static and private, so one cache serves every caller of this class.
    /// </summary>
    static Dictionary<int, DBC_Attribute_BossSkill> DBCTable = new Dictionary<int, DBC_Attribute_BossSkill> ();

    public static DBC_Attribute_BossSkill GetById (object id)
    {
        DBC_Attribute_BossSkill ret = null;
        // The cache uses the converted int, but the loader below gets the original id object:
        // passing "12" and then 12 both hit key 12, and only the first call reaches the loader.
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_BossSkill>(id);
        // Add cannot meet an existing key here, because TryGetValue has just missed for this same
        // key.
        DBCTable.Add (setId, ret);
        return ret;
    }

    public static DBC_Attribute_BossSkill First (
        Expression<Func<DBC_Attribute_BossSkill, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Attribute_BossSkill> (predicate);
    }

    public static List<DBC_Attribute_BossSkill> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_BossSkill>();
    }

    /// <summary>
    /// The predicate is taken as an expression tree rather than a compiled delegate, so the loader
    /// receives its structure intact.
    /// </summary>
    public static List<DBC_Attribute_BossSkill> Select (
        Expression<Func<DBC_Attribute_BossSkill, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_BossSkill> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_BossSkill>();
    }

    public static long RawCount (Expression<Func<DBC_Attribute_BossSkill, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_BossSkill> (predicate);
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

    public int Skill_Type {
        get;
        set;
    }

    /// <summary>
    /// Skill_ContinueTime and Debuff_Skill are short, which limits them to -32768..32767, unlike
    /// the neighbouring int columns.
    /// </summary>
    public short Skill_ContinueTime {
        get;
        set;
    }

    public int Skill_Factor {
        get;
        set;
    }

    public int Ready_Time {
        get;
        set;
    }

    /// <summary>
    /// Dmg and Dmg_Radius are float, while Melee_Distance below is double.
    /// </summary>
    public float Dmg {
        get;
        set;
    }

    public float Dmg_Radius {
        get;
        set;
    }

    public short Debuff_Skill {
        get;
        set;
    }

    public double Melee_Distance {
        get;
        set;
    }

    public int Position_Count {
        get;
        set;
    }

    public int Ani_Index {
        get;
        set;
    }

    public int SummonAbility_ID {
        get;
        set;
    }

    public int SummonAI_ID {
        get;
        set;
    }

    public int Summon_Boss {
        get;
        set;
    }

    public string SummonEffect {
        get;
        set;
    }

    public string Skill_Aura_Effect {
        get;
        set;
    }

    public string Skill_Ready_Effect {
        get;
        set;
    }

    public string Skill_Fire_Effect {
        get;
        set;
    }

    public string Shot_Sound {
        get;
        set;
    }

    public string End_Sound {
        get;
        set;
    }

    #endregion
}
