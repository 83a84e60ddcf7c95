using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("Type_NoticeShow")]
public class DBC_Type_NoticeShow
{
	public DBC_Type_NoticeShow()
	{
	}
	#region Members

	/// <summary>
	/// This cache is per class and process-wide. Entries added by GetById stay for the life of the
	/// process.
	/// </summary>
	private static Dictionary<int, DBC_Type_NoticeShow> DBCTable = new Dictionary<int, DBC_Type_NoticeShow>();


	[PrimaryKey]
	public byte		ID {set;get;}
	public string		Name {set;get;}
	public string		Name_Ref {set;get;}
	#endregion




	public static DBC_Type_NoticeShow GetById(object id)
	{
		DBC_Type_NoticeShow tdd = null;
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_NoticeShow>(id);
		DBCTable.Add(key, tdd);
		return tdd;
	}
	public static DBC_Type_NoticeShow First(Expression<Func<DBC_Type_NoticeShow, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_NoticeShow>(predicate);
	}
	public static List<DBC_Type_NoticeShow> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_NoticeShow>();
	}
	/// <summary>
	/// Filters through the loader on every call. Rows returned here are not cached for GetById.
	/// </summary>
	public static List<DBC_Type_NoticeShow> Select(Expression<Func<DBC_Type_NoticeShow, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_NoticeShow>(predicate);
	}
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_NoticeShow>();
	}
	public static long RawCount(Expression<Func<DBC_Type_NoticeShow, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_NoticeShow>(predicate);
	}
	
}
