using System;
using SQLite;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

[Table("Invitation_Reward")]
public class DBC_Invitation_Reward
{
	public DBC_Invitation_Reward()
	{
	}
	#region Members

	/// <summary>
	/// This cache is static and private, so one instance serves all callers, and only GetById adds
	/// to it.
	/// </summary>
	private static Dictionary<int, DBC_Invitation_Reward> DBCTable = new Dictionary<int, DBC_Invitation_Reward>();


	[PrimaryKey]
	public int		ID {set;get;}
	public int		Invitation_Count {set;get;}
	public int		ItemID01 {set;get;}
	public int		Item_Count01 {set;get;}
	public int		ItemID02 {set;get;}
	public int		Item_Count02 {set;get;}
	public int		ItemID03 {set;get;}
	public int		Item_Count03 {set;get;}
	#endregion




	/// <summary>
	/// On a hit this returns the cached row. On a miss it loads the row by id, stores it and
	/// returns it. After calling with 3, a call with "3" hits the same entry.
	/// </summary>
	public static DBC_Invitation_Reward GetById(object id)
	{
		DBC_Invitation_Reward tdd = null;
		int key = Convert.ToInt32(id);
		if( DBCTable.TryGetValue( key, out tdd ))
			return tdd;
		
		tdd = DesignTable.Loader.DesignTableLoader.instance.GetById<DBC_Invitation_Reward>(id);
		DBCTable.Add(key, tdd);
		return tdd;
	}
	public static DBC_Invitation_Reward First(Expression<Func<DBC_Invitation_Reward, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.First<DBC_Invitation_Reward>(predicate);
	}
	public static List<DBC_Invitation_Reward> Select()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Invitation_Reward>();
	}
	public static List<DBC_Invitation_Reward> Select(Expression<Func<DBC_Invitation_Reward, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Select<DBC_Invitation_Reward>(predicate);
	}
	public static long RawCount()
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Invitation_Reward>();
	}
	public static long RawCount(Expression<Func<DBC_Invitation_Reward, bool>> predicate)
	{
		return DesignTable.Loader.DesignTableLoader.instance.Count<DBC_Invitation_Reward>(predicate);
	}
	
}
