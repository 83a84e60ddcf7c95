using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("Type_WeaponType")]
public class DBC_Type_WeaponType
{
	public DBC_Type_WeaponType()
	{
	}
	#region Members

	private static Dictionary<int, DBC_Type_WeaponType> DBCTable = new Dictionary<int, DBC_Type_WeaponType>();


	[PrimaryKey]
	public byte		ID {set;get;}
	public string		Name {set;get;}
	public string		Name_Eng {set;get;}
	public string		Name_Ref {set;get;}
	#endregion




	public static DBC_Type_WeaponType GetById(object id)
	{
		DBC_Type_WeaponType tdd = null;
		// A byte ID of 9, an int 9 or the string "9" all convert to key 9. A non-numeric string
		// throws FormatException here.
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Type_WeaponType>(id);
		DBCTable.Add(key, tdd);
		return tdd;
	}
	public static DBC_Type_WeaponType First(Expression<Func<DBC_Type_WeaponType, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Type_WeaponType>(predicate);
	}
	/// <summary>
	/// Returns every row of the table from the loader. The list is not stored in the per-id cache.
	/// </summary>
	public static List<DBC_Type_WeaponType> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_WeaponType>();
	}
	public static List<DBC_Type_WeaponType> Select(Expression<Func<DBC_Type_WeaponType, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Type_WeaponType>(predicate);
	}
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_WeaponType>();
	}
	public static long RawCount(Expression<Func<DBC_Type_WeaponType, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Type_WeaponType>(predicate);
	}
	
}
