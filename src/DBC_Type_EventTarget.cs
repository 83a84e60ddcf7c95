//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_EventTarget
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// Maps the Type_EventTarget table; one instance holds one row, and the loader singleton does all
/// reading.
/// </summary>
[Table("Type_EventTarget")]
public class DBC_Type_EventTarget
{
    public DBC_Type_EventTarget(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// A static cache private to this class, populated only by GetById and kept for the whole
    /// process.
    /// </summary>
    static Dictionary<int, DBC_Type_EventTarget> DBCTable = new Dictionary<int, DBC_Type_EventTarget>();

	        /// <summary>
	        /// Primary key of 0 to 255; the same value, converted to int, is the cache key.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Ref{ get; set; } //        이름
    
    public static DBC_Type_EventTarget GetById(object id)
    {
        DBC_Type_EventTarget designData = null;
        // The conversion can throw on a non-numeric string or an out-of-range value, which happens
        // before the cache or the loader is touched.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // Executed on a miss only, so repeated lookups of one id query the loader once.
        designData = DesignTableLoader.instance.GetById<DBC_Type_EventTarget>(id);
        // A null result is cached too, so a later call for that id returns null without asking the
        // loader again.
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    /// <summary>
    /// Delegates to the loader with the expression unchanged. Cached rows are not searched.
    /// </summary>
    public static DBC_Type_EventTarget First( Expression<Func<DBC_Type_EventTarget, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_EventTarget>(predicate);
    }   

    public static List<DBC_Type_EventTarget> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_EventTarget>();
    }
    
    public static List<DBC_Type_EventTarget> Select( Expression<Func<DBC_Type_EventTarget, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_EventTarget>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_EventTarget>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_EventTarget, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_EventTarget>(predicate);
    }
}      
