//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_BossSkill
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// One Type_BossSkill row per instance, read by the static methods through the shared
/// DesignTableLoader.instance.
/// </summary>
[Table("Type_BossSkill")]
public class DBC_Type_BossSkill
{
    /// <summary>
    /// Public and parameterless so the SQLite mapper can build an empty row object and then set ID,
    /// Name and Name_Ref.
    /// </summary>
    public DBC_Type_BossSkill(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// Holds rows already returned by GetById for the rest of the process. First, Select and
    /// RawCount never touch it.
    /// </summary>
    static Dictionary<int, DBC_Type_BossSkill> DBCTable = new Dictionary<int, DBC_Type_BossSkill>();

	        /// <summary>
	        /// The byte key covers 0 to 255, yet GetById accepts any id that converts to an int.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Ref{ get; set; } //        이름
    
    public static DBC_Type_BossSkill GetById(object id)
    {
        DBC_Type_BossSkill designData = null;
        // Conversion happens before the cache check, so an id such as 3000000000L throws
        // OverflowException and nothing is cached.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // Reached only on a cache miss. Later calls with the same key return this same object
        // without calling the loader.
        designData = DesignTableLoader.instance.GetById<DBC_Type_BossSkill>(id);
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    public static DBC_Type_BossSkill First( Expression<Func<DBC_Type_BossSkill, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_BossSkill>(predicate);
    }   

    public static List<DBC_Type_BossSkill> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_BossSkill>();
    }
    
    public static List<DBC_Type_BossSkill> Select( Expression<Func<DBC_Type_BossSkill, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_BossSkill>(predicate);   
    }

    /// <summary>
    /// The count comes from the loader on every call; cached rows play no part.
    /// </summary>
    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_BossSkill>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_BossSkill, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_BossSkill>(predicate);
    }
}      
