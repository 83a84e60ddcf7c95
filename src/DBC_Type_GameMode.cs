//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_GameMode
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// Maps the Type_GameMode table; each static method delegates to DesignTableLoader.instance, and
/// only GetById keeps results in memory.
/// </summary>
[Table("Type_GameMode")]
public class DBC_Type_GameMode
{
    public DBC_Type_GameMode(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// Cache shared by all callers of this class; entries are added on first lookup and never
    /// removed here.
    /// </summary>
    static Dictionary<int, DBC_Type_GameMode> DBCTable = new Dictionary<int, DBC_Type_GameMode>();

	        /// <summary>
	        /// A byte primary key, so a stored ID is between 0 and 255.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Ref{ get; set; } //        NameRef
    
    public static DBC_Type_GameMode GetById(object id)
    {
        DBC_Type_GameMode designData = null;
        // For example, "2" and 2 convert to the same key 2, while a string such as "two" throws
        // FormatException.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // The caller's id is passed through as given; only the cache uses the converted int.
        designData = DesignTableLoader.instance.GetById<DBC_Type_GameMode>(id);
        // Safe to Add because the lookup above missed; the stored value is whatever the loader
        // produced.
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    public static DBC_Type_GameMode First( Expression<Func<DBC_Type_GameMode, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_GameMode>(predicate);
    }   

    public static List<DBC_Type_GameMode> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_GameMode>();
    }
    
    public static List<DBC_Type_GameMode> Select( Expression<Func<DBC_Type_GameMode, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_GameMode>(predicate);   
    }

    /// <summary>
    /// Every call asks the loader to count, independent of the cache.
    /// </summary>
    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_GameMode>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_GameMode, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_GameMode>(predicate);
    }
}      
