//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_Entity
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// Maps the Type_Entity table, with a Name, an English name and a Name_Ref per row; the static
/// members go through DesignTableLoader.instance.
/// </summary>
[Table("Type_Entity")]
public class DBC_Type_Entity
{
    public DBC_Type_Entity(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// Filled lazily by GetById, one entry per distinct converted id, and kept for the life of the
    /// process.
    /// </summary>
    static Dictionary<int, DBC_Type_Entity> DBCTable = new Dictionary<int, DBC_Type_Entity>();

	        /// <summary>
	        /// A byte key means at most 256 distinct rows, while the cache dictionary itself is
	        /// keyed by int.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Eng{ get; set; } //        Name_Eng
    
    public string Name_Ref{ get; set; } //        Name_Ref
    
    public static DBC_Type_Entity GetById(object id)
    {
        DBC_Type_Entity designData = null;
        // Numeric types and numeric strings map to the same int key, so GetById(4) and
        // GetById("4") return one cached object.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // Runs on the first request for a key. The loader sees the id exactly as the caller passed
        // it.
        designData = DesignTableLoader.instance.GetById<DBC_Type_Entity>(id);
        // Stores the result even when it is null, so a missing row is not looked up again.
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    /// <summary>
    /// Forwards the predicate expression to the loader; the cache is bypassed.
    /// </summary>
    public static DBC_Type_Entity First( Expression<Func<DBC_Type_Entity, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_Entity>(predicate);
    }   

    public static List<DBC_Type_Entity> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_Entity>();
    }
    
    public static List<DBC_Type_Entity> Select( Expression<Func<DBC_Type_Entity, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_Entity>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_Entity>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_Entity, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_Entity>(predicate);
    }
}      
