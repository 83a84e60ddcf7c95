//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_DailyEvent
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// Maps the Type_DailyEvent table, whose rows carry a Script string besides the two names; the
/// static methods read it through DesignTableLoader.instance.
/// </summary>
[Table("Type_DailyEvent")]
public class DBC_Type_DailyEvent
{
    public DBC_Type_DailyEvent(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// Static per class, so all callers of GetById share one set of loaded rows, and entries are
    /// never evicted here.
    /// </summary>
    static Dictionary<int, DBC_Type_DailyEvent> DBCTable = new Dictionary<int, DBC_Type_DailyEvent>();

	        /// <summary>
	        /// Primary key of the table and, once converted to int, the key under which GetById
	        /// caches the row.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Ref{ get; set; } //        이름
    
    public string Script{ get; set; } //        Script
    
    public static DBC_Type_DailyEvent GetById(object id)
    {
        DBC_Type_DailyEvent designData = null;
        // Convert.ToInt32 rounds a double, so 2.5 becomes key 2 while the loader still receives
        // 2.5. A null id converts to 0.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // The raw id goes to the loader, and the result is cached under the converted key on the
        // next line.
        designData = DesignTableLoader.instance.GetById<DBC_Type_DailyEvent>(id);
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    public static DBC_Type_DailyEvent First( Expression<Func<DBC_Type_DailyEvent, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_DailyEvent>(predicate);
    }   

    /// <summary>
    /// Returns every row the loader yields. Nothing from the list is added to the cache.
    /// </summary>
    public static List<DBC_Type_DailyEvent> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_DailyEvent>();
    }
    
    public static List<DBC_Type_DailyEvent> Select( Expression<Func<DBC_Type_DailyEvent, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_DailyEvent>(predicate);   
    }

    /// <summary>
    /// Counts rows in the loader rather than in the cache, so the result does not depend on which
    /// ids were fetched earlier.
    /// </summary>
    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_DailyEvent>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_DailyEvent, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_DailyEvent>(predicate);
    }
}      
