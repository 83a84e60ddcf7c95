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
[Table("Attribute_Weapon")]
public class DBC_Attribute_Weapon
{
    #region DBC Method
    public DBC_Attribute_Weapon ()
    {
    }

    /// <summary>
    /// Maps the converted id to the loaded row; GetById is the only code shown that writes to it.
    /// </summary>
    static Dictionary<int, DBC_Attribute_Weapon> DBCTable = new Dictionary<int, DBC_Attribute_Weapon> ();

    /// <summary>
    /// Returns the cached row if the converted id is already a key; otherwise it asks the loader
    /// once and keeps the answer.
    /// </summary>
    public static DBC_Attribute_Weapon GetById (object id)
    {
        DBC_Attribute_Weapon ret = null;
        int setId = System.Convert.ToInt32 (id);
        if (DBCTable.TryGetValue (setId, out ret))
            return ret;
        ret = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Attribute_Weapon>(id);
        // Added only after a miss, so each key is written at most once.
        DBCTable.Add (setId, ret);
        return ret;
    }

    /// <summary>
    /// Not cached. What comes back when no row matches depends on the loader's First.
    /// </summary>
    public static DBC_Attribute_Weapon First (
        Expression<Func<DBC_Attribute_Weapon, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Attribute_Weapon> (predicate);
    }

    public static List<DBC_Attribute_Weapon> Select ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_Weapon>();
    }

    public static List<DBC_Attribute_Weapon> Select (
        Expression<Func<DBC_Attribute_Weapon, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Attribute_Weapon> (predicate);
    }

    public static long RawCount ()
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_Weapon>();
    }

    public static long RawCount (Expression<Func<DBC_Attribute_Weapon, bool>> predicate)
    {
        return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Attribute_Weapon> (predicate);
    }

    #endregion
    #region DBC Column
    [PrimaryKey]
    public int ID {
        get;
        set;
    }

    public string NameKOR {
        get;
        set;
    }

    public string NameENG {
        get;
        set;
    }

    public int WeaponSort {
        get;
        set;
    }

    public int WeaponType {
        get;
        set;
    }

    public int UsageClass {
        get;
        set;
    }

    public int RankType {
        get;
        set;
    }

    public string WeaponStart_Effect {
        get;
        set;
    }

    public string Weapon_Effect {
        get;
        set;
    }

    public int Grade {
        get;
        set;
    }

    public int Basic_Damage {
        get;
        set;
    }

    public int Skill_Damage {
        get;
        set;
    }

    /// <summary>
    /// Reload_Time is the only short column here, holding -32768..32767.
    /// </summary>
    public short Reload_Time {
        get;
        set;
    }

    /// <summary>
    /// HeadShot_Bonus is the only float column; every other number in this table is int.
    /// </summary>
    public float HeadShot_Bonus {
        get;
        set;
    }

    public int BonusAttackType {
        get;
        set;
    }

    public int BonusAttackValue {
        get;
        set;
    }

    public int Power_Material_ID {
        get;
        set;
    }

    public int Powerup_Material_Count {
        get;
        set;
    }

    public int EnchantPoint {
        get;
        set;
    }

    public int EnchantSuccessPoint {
        get;
        set;
    }

    public int Powerup_Probability {
        get;
        set;
    }

    /// <summary>
    /// The two price settings are stored as separate type/price int pairs, 01 and 02, rather than
    /// as a list.
    /// </summary>
    public int Powerup_PriceType01 {
        get;
        set;
    }

    public int Powerup_PriceType01_Price {
        get;
        set;
    }

    public int Powerup_PriceType02 {
        get;
        set;
    }

    public int Powerup_PriceType02_Price {
        get;
        set;
    }

    public int Powerup_Result_ID {
        get;
        set;
    }

    public string Specialty_Script {
        get;
        set;
    }

    public string Specialty_Script_Eng {
        get;
        set;
    }

    public string Icon_Name {
        get;
        set;
    }

    public string IconBG_Name {
        get;
        set;
    }

    public string Summons_Script1 {
        get;
        set;
    }

    public string Summons_Script1_Eng {
        get;
        set;
    }

    public string Ballon_Script {
        get;
        set;
    }

    public string Ballon_Script_Eng {
        get;
        set;
    }

    #endregion
}
