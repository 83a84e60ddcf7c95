using System;
using System.Collections.Generic;
using DesignTable.Loader;

/// <summary>
/// Row of the NPC_Spawn_Fri table; statics below share one process-wide cache and forward
/// everything else to the loader.
/// </summary>
[SQLite.Table("NPC_Spawn_Fri")]
public class DBC_NPC_Spawn_Fri
{
    #region Static Area
    /// <summary>
    /// Grows with every distinct id asked for and is never cleared, so a row reloaded in the table
    /// is not seen until restart.
    /// </summary>
    private static Dictionary<int, DBC_NPC_Spawn_Fri> DBCTable
         = new Dictionary<int, DBC_NPC_Spawn_Fri>();

    public static DBC_NPC_Spawn_Fri GetById(object id)
    {
        DBC_NPC_Spawn_Fri result = null;
        // Convert.ToInt32 throws on null, non-numeric strings or values outside Int32, before the
        // cache is touched.
        var key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(key, out result))
        {
            return result;
        }

        // A miss goes to the loader; whatever it returns for an absent id is cached under that key
        // too.
        result = DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Fri>(id);
        // Add, not the indexer: two threads missing on the same key at once would make the second
        // Add throw, as Dictionary is not thread-safe.
        DBCTable.Add(key, result);
        return result;
    }

    /// <summary>
    /// Uncached; every call queries the table again.
    /// </summary>
    public static DBC_NPC_Spawn_Fri First(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Fri, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_NPC_Spawn_Fri>(predicate);
    }

    public static List<DBC_NPC_Spawn_Fri> Select()
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Fri>();
    }

    public static List<DBC_NPC_Spawn_Fri> Select(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Fri, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Fri>(predicate);
    }

    /// <summary>
    /// Counts rows in the table, not entries held in the cache.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Fri>();
    }

    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Fri, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Fri>(predicate);
    }



    #endregion

    #region Instance Area
    [SQLite.PrimaryKey]
    public Int32 ID { get; set; } // 소환 ID
    public Int32 WorldID { get; set; } // 월드 번호
    public Int32 StageID { get; set; } // 스테이지 번호
    public Int32 Spawn_Time { get; set; } // 소환 시간
    public Int32 ApproachID { get; set; } // 진입 횟수
    public Boolean SpawnPause { get; set; } // Spawn Pause
    public String NameKOR { get; set; }
    public String Name_Eng { get; set; } // Name_Eng
    public Int32 NPCAbility_ID { get; set; } // 어빌리티 ID
    public Int32 NPCAI_ID { get; set; } // AI 패턴 ID
    public Int32 BossID { get; set; } // 보스 ID
    public Int32 Attack_Add_Value { get; set; } // 공격력 추가 값
    public Double Speed_Add_Value { get; set; } // 이동 속도 추가 값
    public Int32 HP_Add_Value { get; set; } // 체력 추가 값
    public Int32 DropCountID { get; set; } // 보상 갯수 ID
    public Int32 DropMarkID { get; set; } // 보상 마크 ID
    public Int32 HalloweenChild { get; set; } // 할로윈 아이들 
    public String HalloweenChild_Eng { get; set; } // HalloweenChild_Eng
    public Int32 Door_Num { get; set; } // 각 문에서의 몬스터 스폰 번호 ( 1 ~ 16 )
    public Int32 Stand_Ani { get; set; } // 대기 애니메이션
    public Int32 Approach_Time { get; set; } // TimeChange 전 까지 성문 진입시간
    public Int32 Knock_Time { get; set; } // 기절시간
    public Int32 Tutorial_Type { get; set; } // 튜토리얼 타입
    #endregion
}
