//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Type_GlobalAbility
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// Maps the Type_GlobalAbility table; one instance per row, fetched through
/// DesignTableLoader.instance by the static methods.
/// </summary>
[Table("Type_GlobalAbility")]
public class DBC_Type_GlobalAbility
{
    public DBC_Type_GlobalAbility(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// Per-class cache that GetById fills; nothing else in the class reads or writes it.
    /// </summary>
    static Dictionary<int, DBC_Type_GlobalAbility> DBCTable = new Dictionary<int, DBC_Type_GlobalAbility>();

	        /// <summary>
	        /// A byte primary key; lookups still accept any id that converts to an int.
	        /// </summary>
	        [PrimaryKey]
    public byte ID{ get; set; } //		테이블 구분ID (수정 금지)

    public string Name{ get; set; } //        Name
    
    public string Name_Ref{ get; set; } //        설명
    
    public static DBC_Type_GlobalAbility GetById(object id)
    {
        DBC_Type_GlobalAbility designData = null;
        // A double id is rounded, so 2.5 becomes key 2 and 3.5 becomes key 4, while the loader
        // still receives the unrounded value.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // Reached only when the key is not cached; the first answer for each key is the one every
        // later call gets.
        designData = DesignTableLoader.instance.GetById<DBC_Type_GlobalAbility>(id);
        // A null from the loader is stored like any row, so that key is never queried again.
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    /// <summary>
    /// A direct loader query with the given expression; unlike GetById, nothing is cached.
    /// </summary>
    public static DBC_Type_GlobalAbility First( Expression<Func<DBC_Type_GlobalAbility, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Type_GlobalAbility>(predicate);
    }   

    public static List<DBC_Type_GlobalAbility> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Type_GlobalAbility>();
    }
    
    public static List<DBC_Type_GlobalAbility> Select( Expression<Func<DBC_Type_GlobalAbility, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Type_GlobalAbility>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Type_GlobalAbility>();
    }

    public static long  RawCount( Expression<Func<DBC_Type_GlobalAbility, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Type_GlobalAbility>(predicate);
    }
}      
