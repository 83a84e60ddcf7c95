using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("Type_Weekday")]
public class DBC_Type_Weekday
{
	public DBC_Type_Weekday()
	{
	}
	#region Members

	private static Dictionary<int, DBC_Type_Weekday> DBCTable = new Dictionary<int, DBC_Type_Weekday>();


	/// <summary>
	/// ID is a byte, so stored keys lie between 0 and 255. GetById converts the id to an int for
	/// the cache.
	/// </summary>
	[PrimaryKey]
	public byte		ID {set;get;}
	public string		Name {set;get;}
	public string		Name_Ref {set;get;}
	#endregion




	public static DBC_Type_Weekday GetById(object id)
	{
		DBC_Type_Weekday tdd = null;
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Weekday>(id);
		DBCTable.Add(key, tdd);
		return tdd;
	}
	/// <summary>
	/// Evaluates the predicate through the loader on each call and does not touch the cache.
	/// </summary>
	public static DBC_Type_Weekday First(Expression<Func<DBC_Type_Weekday, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Weekday>(predicate);
	}
	public static List<DBC_Type_Weekday> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Weekday>();
	}
	public static List<DBC_Type_Weekday> Select(Expression<Func<DBC_Type_Weekday, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Weekday>(predicate);
	}
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Weekday>();
	}
	public static long RawCount(Expression<Func<DBC_Type_Weekday, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Weekday>(predicate);
	}
	
}
