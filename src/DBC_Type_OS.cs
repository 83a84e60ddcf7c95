using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("Type_OS")]
public class DBC_Type_OS
{
	public DBC_Type_OS()
	{
	}
	#region Members

	private static Dictionary<int, DBC_Type_OS> DBCTable = new Dictionary<int, DBC_Type_OS>();


	[PrimaryKey]
	public byte		ID {set;get;}
	public string		Name {set;get;}
	public string		Name_Ref {set;get;}
	#endregion




	public static DBC_Type_OS GetById(object id)
	{
		DBC_Type_OS tdd = null;
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		// On a miss the loader is given the raw id object. The result is added under the converted
		// key, so the next call with an equal key, such as 1 after "1", returns it from the cache.
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_OS>(id);
		DBCTable.Add(key, tdd);
		return tdd;
	}
	public static DBC_Type_OS First(Expression<Func<DBC_Type_OS, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_OS>(predicate);
	}
	public static List<DBC_Type_OS> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_OS>();
	}
	public static List<DBC_Type_OS> Select(Expression<Func<DBC_Type_OS, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_OS>(predicate);
	}
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_OS>();
	}
	public static long RawCount(Expression<Func<DBC_Type_OS, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_OS>(predicate);
	}
	
}
