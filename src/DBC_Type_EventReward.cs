//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_EventReward
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// One Type_EventReward row per instance; the static methods read the table through
/// DesignTableLoader.instance.
/// </summary>
[Table("Type_EventReward")]
public class DBC_Type_EventReward
{
    public DBC_Type_EventReward(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// Cache of rows already returned by GetById; it grows by one entry per new key and is never
    /// trimmed here.
    /// </summary>
    static Dictionary<int, DBC_Type_EventReward> DBCTable = new Dictionary<int, DBC_Type_EventReward>();

	        /// <summary>
	        /// Byte primary key. GetById widens the caller's id to int before using it as the cache
	        /// key.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Ref{ get; set; } //        이름
    
    public static DBC_Type_EventReward GetById(object id)
    {
        DBC_Type_EventReward designData = null;
        // For example, a byte 7 and a long 7 both yield key 7, and the second call returns the row
        // the first one cached.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // Only the first call for a key reaches this line; the loader receives the id unconverted.
        designData = DesignTableLoader.instance.GetById<DBC_Type_EventReward>(id);
        // Whatever the loader returned, null included, is remembered under the key.
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    public static DBC_Type_EventReward First( Expression<Func<DBC_Type_EventReward, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_EventReward>(predicate);
    }   

    /// <summary>
    /// Reads every row through the loader each time it is called. The cache is neither used nor
    /// updated.
    /// </summary>
    public static List<DBC_Type_EventReward> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_EventReward>();
    }
    
    public static List<DBC_Type_EventReward> Select( Expression<Func<DBC_Type_EventReward, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_EventReward>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_EventReward>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_EventReward, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_EventReward>(predicate);
    }
}      
