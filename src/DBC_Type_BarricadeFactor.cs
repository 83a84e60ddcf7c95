//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_BarricadeFactor
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// One Type_BarricadeFactor row per instance; the static methods fetch rows through
/// DesignTableLoader.instance.
/// </summary>
[Table("Type_BarricadeFactor")]
public class DBC_Type_BarricadeFactor
{
    public DBC_Type_BarricadeFactor(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// Per-class cache keyed by int even though ID is a byte. GetById is its only writer, and
    /// nothing here removes entries.
    /// </summary>
    static Dictionary<int, DBC_Type_BarricadeFactor> DBCTable = new Dictionary<int, DBC_Type_BarricadeFactor>();

	        /// <summary>
	        /// As a byte, the stored key ranges from 0 to 255, while the cache key built from it is
	        /// widened to int.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Ref{ get; set; } //        이름
    
    public static DBC_Type_BarricadeFactor GetById(object id)
    {
        DBC_Type_BarricadeFactor designData = null;
        // A byte 3, an int 3 or the string "3" all become key 3. Text that is not a number throws
        // FormatException.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        designData = DesignTableLoader.instance.GetById<DBC_Type_BarricadeFactor>(id);
        // This runs only after TryGetValue missed, so Add finds no existing key. The loader's
        // result, null or not, is kept for later calls.
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    /// <summary>
    /// An uncached query straight to the loader, like the Select and RawCount overloads that
    /// follow.
    /// </summary>
    public static DBC_Type_BarricadeFactor First( Expression<Func<DBC_Type_BarricadeFactor, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_BarricadeFactor>(predicate);
    }   

    public static List<DBC_Type_BarricadeFactor> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_BarricadeFactor>();
    }
    
    public static List<DBC_Type_BarricadeFactor> Select( Expression<Func<DBC_Type_BarricadeFactor, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_BarricadeFactor>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_BarricadeFactor>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_BarricadeFactor, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_BarricadeFactor>(predicate);
    }
}      
