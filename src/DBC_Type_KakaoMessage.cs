/*
 * Maps rows of its attributed table, each a 16-bit id with a name and a reference name. GetById
 * keeps each loaded row in a static dictionary keyed by int. First, Select and RawCount hand every
 * call to the loader, so only GetById can return a previously loaded object.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

[SQLite.Table("Type_KakaoMessage")]
public class DBC_Type_KakaoMessage {
    private static Dictionary<int, DBC_Type_KakaoMessage> DBCTable = new Dictionary<int, DBC_Type_KakaoMessage>();

	[SQLite.PrimaryKey]
	public short ID { get; set; }
	public string Name { get; set; }
	public string Name_Ref { get; set; }
	
	public static DBC_Type_KakaoMessage GetById(object id) {
		DBC_Type_KakaoMessage ret = null;
        int uid = Convert.ToInt32(id);
        // A miss falls through to the loader; a hit returns the same object handed out before.
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_Type_KakaoMessage>(id);
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_Type_KakaoMessage First(Expression<System.Func<DBC_Type_KakaoMessage, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_Type_KakaoMessage>(predicate);
	}
	
	public static List<DBC_Type_KakaoMessage> Select() {
		return DesignTableLoader.instance.Select<DBC_Type_KakaoMessage>();
	}
	 
	public static List<DBC_Type_KakaoMessage> Select(Expression<System.Func<DBC_Type_KakaoMessage, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_Type_KakaoMessage>(predicate);
	}
	
	public static long RawCount() {
		// Reads the row count from the loader each time rather than from the partly filled cache.
		return DesignTableLoader.instance.Count<DBC_Type_KakaoMessage>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_Type_KakaoMessage, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_Type_KakaoMessage>(predicate);
	}
}
