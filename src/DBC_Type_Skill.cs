//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_Skill
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// One Type_Skill row per instance; the static methods read the table through the shared loader.
/// </summary>
[Table("Type_Skill")]
public class DBC_Type_Skill
{
    public DBC_Type_Skill(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// Holds rows returned by GetById, keyed by the id converted to int, and is kept for the life
    /// of the process.
    /// </summary>
    static Dictionary<int, DBC_Type_Skill> DBCTable = new Dictionary<int, DBC_Type_Skill>();

	        /// <summary>
	        /// Byte primary key, so at most 256 distinct rows can exist.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Ref{ get; set; } //        이름
    
    public static DBC_Type_Skill GetById(object id)
    {
        DBC_Type_Skill designData = null;
        // Every id type that converts to the same int shares one cache slot; an unconvertible id
        // throws here.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // Loads on a cache miss, passing the original id rather than cacheKey.
        designData = DesignTableLoader.instance.GetById<DBC_Type_Skill>(id);
        // The result is stored unconditionally, null included, so later calls skip the loader.
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    public static DBC_Type_Skill First( Expression<Func<DBC_Type_Skill, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_Skill>(predicate);
    }   

    /// <summary>
    /// Returns every row through the loader each time; the cache plays no part.
    /// </summary>
    public static List<DBC_Type_Skill> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_Skill>();
    }
    
    public static List<DBC_Type_Skill> Select( Expression<Func<DBC_Type_Skill, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_Skill>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_Skill>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_Skill, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_Skill>(predicate);
    }
}      
