/*
 * Binds the Attribute_PetSkill and Attribute_Pet tables to classes with matching static accessors
 * over DesignTableLoader. Each class caches GetById results for its own type under an int key.
 * First, Select and RawCount query the loader every time. No code here links the two classes:
 * their integer columns are plain values, and nothing resolves them into rows.
 */
using System;
using System.Collections.Generic;
using DesignTable.Loader;

[SQLite.Table("Attribute_PetSkill")]
public class DBC_Attribute_PetSkill
{
    #region Static Area
    /// <summary>
    /// One dictionary for this type only, shared by every caller in the process and never emptied
    /// here.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_PetSkill> DBCTable
         = new Dictionary<int, DBC_Attribute_PetSkill>();

    public static DBC_Attribute_PetSkill GetById(object id)
    {
        DBC_Attribute_PetSkill result = null;
        // Conversion comes first. "15" becomes 15, while a value too large for Int32, such as
        // 1e10, throws OverflowException before the cache or the loader is reached.
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        // The loader gets the id exactly as passed. Only the cache uses the converted int, so
        // differently typed ids for the same number share one entry once loaded.
        result = DesignTableLoader.instance.GetById<DBC_Attribute_PetSkill>(id);
        // This runs only after a successful load. If the loader throws, the key stays absent and a
        // later call retries.
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Attribute_PetSkill First(System.Linq.Expressions.Expression<Func<DBC_Attribute_PetSkill, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Attribute_PetSkill>(predicate);
    }

    /// <summary>
    /// Returns the whole table from the loader on every call. None of these rows enter DBCTable, so
    /// a later GetById for one of them still reaches the loader once.
    /// </summary>
    public static List<DBC_Attribute_PetSkill> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_PetSkill>();
    }

    public static List<DBC_Attribute_PetSkill> Select(System.Linq.Expressions.Expression<Func<DBC_Attribute_PetSkill, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_PetSkill>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Attribute_PetSkill>();
    }

    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Attribute_PetSkill, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Attribute_PetSkill>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Int32 ID { get; set; } // id
    public String Name { get; set; } // name
    public Int32 Level { get; set; } // level
    /// <summary>
    /// The only Int16 column in this class, so it holds values from -32768 to 32767.
    /// </summary>
    public Int16 Skill_ContinueTime { get; set; } // continue time
    public String Name_Eng { get; set; } // name_eng
    public Int32 Skill_Factor { get; set; } // skill factor (substitute value)
    public Int32 Skill_Value { get; set; } // skill Value (data type value)
    public Int32 Dmg { get; set; } // damage power
    public Single Dmg_Radius { get; set; } // damage radius
    public String Summons_Prefab { get; set; } // Summons
    public String Skill_Aura_Effect { get; set; } // Aura Effect
    public String Skill_Fire_Effect { get; set; } // Skill Fire
    public String Skill_Hit_Effect { get; set; } // Skill Hit
    public String Shot_Sound { get; set; } // Shot Sound
    public String End_Sound { get; set; } // End Sound
    #endregion
}
/// <summary>
/// The mapping for Attribute_Pet, with the same static surface as DBC_Attribute_PetSkill but its
/// own cache.
/// </summary>
[SQLite.Table("Attribute_Pet")]
public class DBC_Attribute_Pet
{
    #region Static Area
    private static Dictionary<int, DBC_Attribute_Pet> DBCTable
         = new Dictionary<int, DBC_Attribute_Pet>();

    /// <summary>
    /// Trace: GetById(3) on an empty cache calls the loader and stores the result under 3.
    /// GetById("3") then returns that same object without a second load.
    /// </summary>
    public static DBC_Attribute_Pet GetById(object id)
    {
        DBC_Attribute_Pet result = null;
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        result = DesignTableLoader.instance.GetById<DBC_Attribute_Pet>(id);
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Attribute_Pet First(System.Linq.Expressions.Expression<Func<DBC_Attribute_Pet, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Attribute_Pet>(predicate);
    }

    public static List<DBC_Attribute_Pet> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_Pet>();
    }

    /// <summary>
    /// Runs the predicate through the loader on each call. Unlike GetById, repeating the same query
    /// costs a fresh load.
    /// </summary>
    public static List<DBC_Attribute_Pet> Select(System.Linq.Expressions.Expression<Func<DBC_Attribute_Pet, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_Pet>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Attribute_Pet>();
    }

    /// <summary>
    /// Returns a long count of the rows matching the predicate. Rows already sitting in DBCTable
    /// play no part in it.
    /// </summary>
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Attribute_Pet, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Attribute_Pet>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Int32 ID { get; set; } // ID
    public Int32 Class { get; set; } // class
    public String Name { get; set; } // Name
    public String English_Name { get; set; }
    public Int32 Level { get; set; } // level
    public Int32 RunSpeed { get; set; } // run speed
    public Int32 Stamina { get; set; } // maximum stamina
    public Int32 Recovery_Time { get; set; } // recovery time
    public Int32 Dmg { get; set; } // damage power
    public Single Attack_Range { get; set; } // attack range
    public Int32 Skill_Time { get; set; } // summon time
    public Int32 SkillID01 { get; set; } // skill ID_1
    public Int32 SkillID02 { get; set; } // skill ID_2
    public Int32 SkillID03 { get; set; } // skill ID_3
    public Int32 GiveType { get; set; } // give type
    public Int32 PriceType { get; set; } // price type
    public Int32 Price { get; set; } // price
    public Int32 Upgrade_Rune01 { get; set; } // primary eating
    public Int32 Upgrade_Rune02 { get; set; } // secondly eating
    public Int32 Upgrade_Point { get; set; } // reward points for eating
    public String Acq_Condition { get; set; } // 어떻게 얻는지
    public String Acq_Condition_ENG { get; set; } // 어떻게 얻는지
    public String Script_Shot { get; set; } // 이펙트 설명
    public String Script_Shot_Eng { get; set; } // 이펙트 설명
    public String Script { get; set; } // 기본 스크립트
    public String Script_Eng { get; set; } // 기본 스크립트
    public String Prefab_Name { get; set; } // 프리팹 이름
    public String Icon { get; set; } //  아이콘 이미지
    public Int32 Upgrade_ID { get; set; } // 업그레이드 ID
    public String Attack_Effect { get; set; } // 공격 이펙트
    public String Hit_Effect { get; set; } // hit effect
    public String Message_Script1 { get; set; } // message 1
    public String Message_Script1_Eng { get; set; } // message 1
    public String Attack_Sound { get; set; } // 공격 사운드
    public Int32 Attack_Contime { get; set; } // 공격 지속시간
    public Int32 AttackType { get; set; } // attack type
    public Int32 Attack_Cooltime { get; set; } // 공격 후 무적 시간 -> 다음 공격 시간
    public String Message_Script2 { get; set; } // message 2
    public String Message_Script2_Eng { get; set; } // message 2
    public Int32 PriceChange_ConditionType { get; set; } // 가격변동 조건
    public Int32 ConditionValue01 { get; set; } // 조건값 01 (2: '월'일)
    public Int32 ConditionValue02 { get; set; } // 조건값 02
    public Int32 ChangePriceType { get; set; } // 가격변동형식
    public Int32 ChangePrice { get; set; } // 변동금액
    #endregion
}
