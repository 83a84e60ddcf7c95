using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("Type_Operator")]
public class DBC_Type_Operator
{
	public DBC_Type_Operator()
	{
	}
	#region Members

	/// <summary>
	/// Only GetById fills this cache. Because the field is private and static, one copy serves
	/// every caller.
	/// </summary>
	private static Dictionary<int, DBC_Type_Operator> DBCTable = new Dictionary<int, DBC_Type_Operator>();


	[PrimaryKey]
	public byte		ID {set;get;}
	public string		Name {set;get;}
	public string		Name_Ref {set;get;}
	#endregion




	public static DBC_Type_Operator GetById(object id)
	{
		DBC_Type_Operator tdd = null;
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_Operator>(id);
		DBCTable.Add(key, tdd);
		return tdd;
	}
	public static DBC_Type_Operator First(Expression<Func<DBC_Type_Operator, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_Operator>(predicate);
	}
	public static List<DBC_Type_Operator> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Operator>();
	}
	public static List<DBC_Type_Operator> Select(Expression<Func<DBC_Type_Operator, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_Operator>(predicate);
	}
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Operator>();
	}
	/// <summary>
	/// Counts the rows matching the predicate through the loader on each call. The result is a long
	/// and does not use the cache.
	/// </summary>
	public static long RawCount(Expression<Func<DBC_Type_Operator, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_Operator>(predicate);
	}
	
}
