//----------------------------------------------
// 이 파일은 자동생성 되었습니다.
// 테이블 명:Message_KaKao
//----------------------------------------------
using SQLite;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using DesignTable.Loader;


/// <summary>
/// Maps the Message_KaKao table to this class; each instance holds one row, and the static methods
/// read rows through the shared DesignTableLoader.instance.
/// </summary>
[Table("Message_KaKao")]
public class DBC_Message_KaKao
{
    /// <summary>
    /// Row objects are created through this parameterless constructor before their properties are
    /// filled.
    /// </summary>
    public DBC_Message_KaKao(){}                                  // 기본생성자 public을 projection class 는 빼야함.
    /// <summary>
    /// A cache shared by every caller of this class. Only GetById writes to it and nothing here
    /// clears it, so a row fetched once is served from memory after that.
    /// </summary>
    static Dictionary<int, DBC_Message_KaKao> DBCTable = new Dictionary<int, DBC_Message_KaKao>();

	        [PrimaryKey]
    public int ID{ get; set; } //        ID
    
    public int TemplateID{ get; set; } //        고유 템플릿ID
    
    public string Name{ get; set; } //        template Name
    
    public int KakaoMessageType{ get; set; } //        카카오 메시지 구조 type
    
    public string Context{ get; set; } //        내용
    
    public string Value01{ get; set; } //        Value 1
    
    public string Value02{ get; set; } //        Value 2
    
    public string Value03{ get; set; } //        Value 3
    
    public static DBC_Message_KaKao GetById(object id)
    {
        DBC_Message_KaKao designData = null;
        // Convert.ToInt32 lets 5, 5L and "5" share one cache entry. A non-numeric string, or a
        // value beyond int range, throws before any lookup.
        int cacheKey = Convert.ToInt32(id);
        if( DBCTable.TryGetValue(cacheKey, out designData) == true )
            return designData;

        // The loader receives the caller's original id, not the converted key.
        designData = DesignTableLoader.instance.GetById<DBC_Message_KaKao>(id);
        // Whatever comes back is stored, including a null, so a later call with the same key never
        // asks the loader again.
        DBCTable.Add(cacheKey, designData);

        return designData;        
    }

    /// <summary>
    /// Queries the loader directly. Like the Select and RawCount methods below, it neither reads
    /// nor fills the cache.
    /// </summary>
    public static DBC_Message_KaKao First( Expression<Func<DBC_Message_KaKao, bool>> predicate)
    {
        return DesignTableLoader.instance.First<DBC_Message_KaKao>(predicate);
    }   

    public static List<DBC_Message_KaKao> Select()
    {
        return DesignTableLoader.instance.Select<DBC_Message_KaKao>();
    }
    
    public static List<DBC_Message_KaKao> Select( Expression<Func<DBC_Message_KaKao, bool>> predicate)
    {
        return DesignTableLoader.instance.Select<DBC_Message_KaKao>(predicate);   
    }

    public static long  RawCount()
    {
        return DesignTableLoader.instance.Count<DBC_Message_KaKao>();
    }

    public static long  RawCount( Expression<Func<DBC_Message_KaKao, bool>> predicate)
    {
        return DesignTableLoader.instance.Count<DBC_Message_KaKao>(predicate);
    }
}      
