//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:NPC_Spawn_Story
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// This spawn table has the same columns as NPC_Spawn_Thu plus Door_RandomSpawn, so code that
/// handles both must not assume that column exists in NPC_Spawn_Thu.
/// </summary>
[Table("NPC_Spawn_Story")]
public class DBC_NPC_Spawn_Story
{
    public DBC_NPC_Spawn_Story(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    static Dictionary<int, DBC_NPC_Spawn_Story> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Story>();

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
    
    public double Speed_Add_Value{ get; set; } //        이동속도 추가
    
    public int HP_Add_Value{ get; set; } //        체력 추가
    
    public int DropCountID{ get; set; } //        드랍갯수ID
    
    public int DropMarkID{ get; set; } //        재화드랍마크ID
    
    public int HalloweenChild{ get; set; } //        할로윈 어린이
    
    public string HalloweenChild_Eng{ get; set; } //        할로윈 어린이 영문
    
    public int Door_Num{ get; set; } //        문 위치
    
    /// <summary>
    /// A bool column is stored by sqlite-net as an integer. Zero reads as false and any other value
    /// reads as true.
    /// </summary>
    public bool Door_RandomSpawn{ get; set; } //        문 랜덤 생성
    
    public int Stand_Ani{ get; set; } //        대기 연출
    
    public int Approach_Time{ get; set; } //        문 대기시간
    
    public int Knock_Time{ get; set; } //        가게진열창 대기시간
    
    public int Tutorial_Type{ get; set; } //        튜토리얼 구분
    
    /// <summary>
    /// Rows are cached by their converted int key for the life of the app, so every caller receives
    /// the same instance.
    /// </summary>
    public static DBC_NPC_Spawn_Story GetById(object id)
    {
        DBC_NPC_Spawn_Story designData = null;
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        designData = DesignTableLoader.instance.GetById<DBC_NPC_Spawn_Story>(id);
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    public static DBC_NPC_Spawn_Story First( Expression<Func<DBC_NPC_Spawn_Story, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_NPC_Spawn_Story>(predicate);
    }   

    public static List<DBC_NPC_Spawn_Story> Select()
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Story>();
    }
    
    /// <summary>
    /// The filter runs as SQL on every call. Its results are new objects and are not the instances
    /// held in the GetById cache.
    /// </summary>
    public static List<DBC_NPC_Spawn_Story> Select( Expression<Func<DBC_NPC_Spawn_Story, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_NPC_Spawn_Story>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Story>();
    }

    /// <summary>
    /// A filtered count avoids building row objects when only the number of matching spawns is
    /// needed.
    /// </summary>
    public static long  RawCount( Expression<Func<DBC_NPC_Spawn_Story, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_NPC_Spawn_Story>(predicate);
    }
}      
