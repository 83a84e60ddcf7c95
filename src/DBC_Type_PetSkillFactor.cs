/*
 * Maps rows of the Type_PetSkillFactor table, each a byte id with a name and a reference name.
 * GetById loads a row once per int key and serves repeats from a static dictionary. The query and
 * count methods call the loader each time, so they never see or fill that dictionary.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;
using Convert = System.Convert;

[SQLite.Table("Type_PetSkillFactor")]
public class DBC_Type_PetSkillFactor {
    /// <summary>
    /// Shared by every caller of GetById for the process lifetime; no method here removes entries.
    /// </summary>
    private static Dictionary<int, DBC_Type_PetSkillFactor> DBCTable = new Dictionary<int, DBC_Type_PetSkillFactor>();

	[SQLite.PrimaryKey]
	public byte ID { get; set; }
	public string Name { get; set; }
	public string Name_Ref { get; set; }
	
	public static DBC_Type_PetSkillFactor GetById(object id) {
		DBC_Type_PetSkillFactor ret = null;
        // Ids 4, (byte)4 and "4" all convert to the same key 4 and share one cached row.
        int uid = Convert.ToInt32(id);
        if (!DBCTable.TryGetValue(uid, out ret)) {
            ret = DesignTableLoader.instance.GetById<DBC_Type_PetSkillFactor>(id);
            // If the loader throws, this line is skipped and the id stays uncached.
            DBCTable.Add(uid, ret);
        }

	    return ret;
	}
	
	public static DBC_Type_PetSkillFactor First(Expression<System.Func<DBC_Type_PetSkillFactor, bool>> predicate) {
		return DesignTableLoader.instance.First<DBC_Type_PetSkillFactor>(predicate);
	}
	
	public static List<DBC_Type_PetSkillFactor> Select() {
		return DesignTableLoader.instance.Select<DBC_Type_PetSkillFactor>();
	}
	 
	public static List<DBC_Type_PetSkillFactor> Select(Expression<System.Func<DBC_Type_PetSkillFactor, bool>> predicate) {
		return DesignTableLoader.instance.Select<DBC_Type_PetSkillFactor>(predicate);
	}
	
	public static long RawCount() {
		return DesignTableLoader.instance.Count<DBC_Type_PetSkillFactor>();
	}
	
	public static long RawCount(Expression<System.Func<DBC_Type_PetSkillFactor, bool>> predicate) {
		return  DesignTableLoader.instance.Count<DBC_Type_PetSkillFactor>(predicate);
	}
}
