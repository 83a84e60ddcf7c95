//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_SkillFactor
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// Maps the Type_SkillFactor table to this class; rows come from DesignTableLoader.instance, and
/// only GetById remembers them.
/// </summary>
[Table("Type_SkillFactor")]
public class DBC_Type_SkillFactor
{
    public DBC_Type_SkillFactor(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// Static cache keyed by int, shared by all callers and grown only by GetById.
    /// </summary>
    static Dictionary<int, DBC_Type_SkillFactor> DBCTable = new Dictionary<int, DBC_Type_SkillFactor>();

	        /// <summary>
	        /// The byte key limits stored ids to 0 to 255; the cache key is the same number widened
	        /// to int.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Ref{ get; set; } //        이름
    
    public static DBC_Type_SkillFactor GetById(object id)
    {
        DBC_Type_SkillFactor designData = null;
        // A null id converts to 0, and 9L, (byte)9 and "9" all become key 9.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // First lookup for a key: the loader is queried with the caller's id exactly as passed.
        designData = DesignTableLoader.instance.GetById<DBC_Type_SkillFactor>(id);
        // Whatever is returned, null or a row, stays cached, and the next call with that key
        // returns it directly.
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    /// <summary>
    /// Asks the loader directly, as do Select and RawCount below; none of them consult the cache.
    /// </summary>
    public static DBC_Type_SkillFactor First( Expression<Func<DBC_Type_SkillFactor, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_SkillFactor>(predicate);
    }   

    public static List<DBC_Type_SkillFactor> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_SkillFactor>();
    }
    
    public static List<DBC_Type_SkillFactor> Select( Expression<Func<DBC_Type_SkillFactor, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_SkillFactor>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_SkillFactor>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_SkillFactor, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_SkillFactor>(predicate);
    }
}      
