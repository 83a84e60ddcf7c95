//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:NPC_Spawn_Thu
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// Unlike the type tables, the key here is an int, so the full int range is usable. This table has
/// no Door_RandomSpawn column, so it does not share a column set with NPC_Spawn_Story.
/// </summary>
[Table("NPC_Spawn_Thu")]
public class DBC_NPC_Spawn_Thu
{
    public DBC_NPC_Spawn_Thu(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    static Dictionary<int, DBC_NPC_Spawn_Thu> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Thu>();

	        [PrimaryKey]
    public int ID{ get; set; } //        ID
    
    public int WorldID{ get; set; } //        월드 ID
    
    public int StageID{ get; set; } //        스테이지 ID
    
    public int Spawn_Time{ get; set; } //        스폰타임
    
    public int ApproachID{ get; set; } //        출현 연출 ID
    
    public bool SpawnPause{ get; set; } //        스폰 후 일시 정지
    
    public string NameKOR{ get; set; } //        이름
    
    public string Name_Eng{ get; set; } //        영문 이름
    
    public int NPCAbility_ID{ get; set; } //        NPC 능력 DB ID
    
    public int NPCAI_ID{ get; set; } //        AI 패턴 ID
    
    public int BossID{ get; set; } //        호위대장 ID
    
    public int Attack_Add_Value{ get; set; } //        공격력 추가
    
    /// <summary>
    /// This is the only double column in the row, so a fractional speed bonus such as 0.5 is kept
    /// exactly as stored.
    /// </summary>
    public double Speed_Add_Value{ get; set; } //        이동속도 추가
    
    public int HP_Add_Value{ get; set; } //        체력 추가
    
    public int DropCountID{ get; set; } //        드랍갯수ID
    
    public int DropMarkID{ get; set; } //        재화드랍마크ID
    
    public int HalloweenChild{ get; set; } //        할로윈 어린이
    
    public string HalloweenChild_Eng{ get; set; } //        할로윈 어린이 영문
    
    public int Door_Num{ get; set; } //        문 위치
    
    public int Stand_Ani{ get; set; } //        대기 연출
    
    public int Approach_Time{ get; set; } //        문 대기시간
    
    public int Knock_Time{ get; set; } //        가게진열창 대기시간
    
    public int Tutorial_Type{ get; set; } //        튜토리얼 구분
    
    /// <summary>
    /// The int id passes through Convert.ToInt32 unchanged. For example, a string "1001" and the
    /// int 1001 resolve to the same cached row.
    /// </summary>
    public static DBC_NPC_Spawn_Thu GetById(object id)
    {
        DBC_NPC_Spawn_Thu designData = null;
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        designData = DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Thu>(id);
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    public static DBC_NPC_Spawn_Thu First( Expression<Func<DBC_NPC_Spawn_Thu, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_NPC_Spawn_Thu>(predicate);
    }   

    public static List<DBC_NPC_Spawn_Thu> Select()
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Thu>();
    }
    
    /// <summary>
    /// Use a predicate, for example on StageID, to filter in the database instead of loading every
    /// spawn row and filtering in memory.
    /// </summary>
    public static List<DBC_NPC_Spawn_Thu> Select( Expression<Func<DBC_NPC_Spawn_Thu, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Thu>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Thu>();
    }

    /// <summary>
    /// The predicate count runs in the database, so counting spawns for one stage does not load the
    /// rows themselves.
    /// </summary>
    public static long  RawCount( Expression<Func<DBC_NPC_Spawn_Thu, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Thu>(predicate);
    }
}      
