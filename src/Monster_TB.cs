/*
 * Holds two table mappings, Attribute_Boss and Artifact_Enchant. Each has the same static access
 * code over DesignTableLoader and its own private GetById cache. Because the dictionaries are
 * separate per class, id 5 in one table and id 5 in the other are independent entries that never
 * collide. First, Select and RawCount pass straight through without caching.
 */
using System;
using System.Collections.Generic;
using DesignTable.Loader;

[SQLite.Table("Attribute_Boss")]
public class DBC_Attribute_Boss
{
    #region Static Area
    /// <summary>
    /// Starts empty and gains one entry per distinct converted id that GetById resolves. Nothing
    /// here removes entries.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_Boss> DBCTable
         = new Dictionary<int, DBC_Attribute_Boss>();

    /// <summary>
    /// Trace: GetById(101) misses, loads the row, stores it under 101 and returns it. A later
    /// GetById(101L) converts to the same key and returns that stored object without calling the
    /// loader.
    /// </summary>
    public static DBC_Attribute_Boss GetById(object id)
    {
        DBC_Attribute_Boss result = null;
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        result = DesignTableLoader.instance.GetById<DBC_Attribute_Boss>(id);
        DBCTable.Add(key, result);
        return result;
    }

    /// <summary>
    /// Each call queries the loader. The result is never stored in DBCTable, even though it carries
    /// an ID that GetById could have cached.
    /// </summary>
    public static DBC_Attribute_Boss First(System.Linq.Expressions.Expression<Func<DBC_Attribute_Boss, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Attribute_Boss>(predicate);
    }

    public static List<DBC_Attribute_Boss> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_Boss>();
    }

    public static List<DBC_Attribute_Boss> Select(System.Linq.Expressions.Expression<Func<DBC_Attribute_Boss, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Attribute_Boss>(predicate);
    }

    public static long RawCount()
    {
        // Counts every row of the table through the loader as a long, regardless of how many rows
        // are already cached.
        return DesignTableLoader.instance.Count<DBC_Attribute_Boss>();
    }

    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Attribute_Boss, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Attribute_Boss>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Int32 ID { get; set; } // 보스ID
    public String BossTypeName { get; set; } // 보스 종류 명칭
    public String BossTypeName_ENG { get; set; } // 보스 종류 명칭
    public String BossName { get; set; } // 보스 명칭
    public String BossName_ENG { get; set; } // 보스 명칭
    public String Name { get; set; } // 보스명칭 2차
    public String Name_Eng { get; set; } // 보스명칭 2차
    public Int32 Entity_Type { get; set; } // 엔터티 종류 (캐릭터, 몬스터, NPC)
    public Int32 MaxHP { get; set; } // 체력 값 최대치
    public Int32 Dmg { get; set; }
    public String prefab_Name { get; set; } // 프리팹이름
    public Single prefab_Scale { get; set; } // 프리팹 SCALE
    public String Icon_Name { get; set; } // 아이콘 파일 이름
    public Int32 Atk_Type { get; set; } // 공격타입 ( 1:검, 2: 마법 )
    public Int32 Score { get; set; } // 보상스코어
    public String Death_Effect { get; set; } // 사망이펙트 파일 이름
    public String Hit_Sound { get; set; } // 피격사운드
    public Int32 Death_Anitime { get; set; } // 보스사망애니메이션 재생시간
    public Int32 Step01_Pattern { get; set; } // 패턴 1단계
    public Int32 Step02_Pattern { get; set; } // 패턴 2단계 
    public Int32 Step03_Pattern { get; set; } // 패턴 3단계
    public Boolean BossTypeCheck { get; set; } // 상자 아이콘 체크
    public Int32 DropID { get; set; } // 드랍아이템ID:1~10 중택1
    public Int32 DropCountID { get; set; } // 드롭 갯수 ID
    public String Death_Sound { get; set; } // 보스 사망시 사운드
    public String AttackSound01 { get; set; } // 공격사운드a
    public String AttackSound02 { get; set; } // 공격사운드b
    public String AttackSound03 { get; set; } // 공격사운드c
    public String AttackSound04 { get; set; } // 공격사운드d
    public String AttackSound05 { get; set; } // 공격사운드e
    public String AttackSound06 { get; set; } // 공격사운드f
    #endregion
}
/// <summary>
/// The second mapping in this file, bound to Artifact_Enchant. Its statics mirror those of
/// DBC_Attribute_Boss but read and cache only this type.
/// </summary>
[SQLite.Table("Artifact_Enchant")]
public class DBC_Artifact_Enchant
{
    #region Static Area
    private static Dictionary<int, DBC_Artifact_Enchant> DBCTable
         = new Dictionary<int, DBC_Artifact_Enchant>();

    public static DBC_Artifact_Enchant GetById(object id)
    {
        DBC_Artifact_Enchant result = null;
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        result = DesignTableLoader.instance.GetById<DBC_Artifact_Enchant>(id);
        // If no row exists and the loader yields null, Add still records key → null. Later calls
        // for that id then return null from the cache without asking the loader.
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Artifact_Enchant First(System.Linq.Expressions.Expression<Func<DBC_Artifact_Enchant, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Artifact_Enchant>(predicate);
    }

    public static List<DBC_Artifact_Enchant> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Artifact_Enchant>();
    }

    public static List<DBC_Artifact_Enchant> Select(System.Linq.Expressions.Expression<Func<DBC_Artifact_Enchant, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Artifact_Enchant>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Artifact_Enchant>();
    }

    /// <summary>
    /// For example, RawCount(e =&gt; e.PriceType == 1) asks the loader to count only rows whose
    /// PriceType column is 1.
    /// </summary>
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Artifact_Enchant, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Artifact_Enchant>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Int32 ID { get; set; } // ID
    public Int32 Enchant_Grade { get; set; } // 확률표
    public Int32 Chance { get; set; } // 가챠 등급 확률
    public Int32 Reward_Grade { get; set; } // 1~6 등급 (1은 도전횟수 리셋, 2 : 곱셈 이펙트 3:꽝)
    public Int32 PriceType { get; set; } // 재화종류
    public Int32 Price { get; set; } // 재화갯수
    public String Prefab_Name { get; set; } // 연출 프리팹
    public Int32 OopsPoint { get; set; } // 각 등급에 해당하는 꽝 차지량
    #endregion
}
