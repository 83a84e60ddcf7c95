//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_EventApp
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// Maps the Type_EventApp table; each instance is one row, fetched by the static methods from the
/// shared DesignTableLoader.instance.
/// </summary>
[Table("Type_EventApp")]
public class DBC_Type_EventApp
{
    public DBC_Type_EventApp(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// Static, shared and append-only within this class: only GetById adds to it.
    /// </summary>
    static Dictionary<int, DBC_Type_EventApp> DBCTable = new Dictionary<int, DBC_Type_EventApp>();

	        /// <summary>
	        /// The table's primary key; its byte type limits stored ids to 0 to 255.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Ref{ get; set; } //        이름
    
    public static DBC_Type_EventApp GetById(object id)
    {
        DBC_Type_EventApp designData = null;
        // Converting first means the key type is always int, whatever type the caller's id has;
        // input that cannot convert throws here.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // Cache miss path: the loader is asked once per key, and its answer is reused from then
        // on.
        designData = DesignTableLoader.instance.GetById<DBC_Type_EventApp>(id);
        // TryGetValue has just reported the key absent, so Add does not hit an existing entry.
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    /// <summary>
    /// Same loader-backed query path as Select and RawCount: results are returned as they are and
    /// not cached.
    /// </summary>
    public static DBC_Type_EventApp First( Expression<Func<DBC_Type_EventApp, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_EventApp>(predicate);
    }   

    public static List<DBC_Type_EventApp> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_EventApp>();
    }
    
    public static List<DBC_Type_EventApp> Select( Expression<Func<DBC_Type_EventApp, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_EventApp>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_EventApp>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_EventApp, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_EventApp>(predicate);
    }
}      
