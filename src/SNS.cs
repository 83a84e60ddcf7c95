/// <summary>
/// Plain data holders. Two pair a page number with a list of ids, and one holds a class list. Each
/// constructor starts with an empty list, so List is non-null unless a caller sets it to null.
/// </summary>
public class SymbolInvenPageInfo
{
	private int mPage;
	public int Page
	{
		get { return mPage; }
		set { mPage	=	value;	}
	}

	private System.Collections.Generic.List<int> mList; 
	public System.Collections.Generic.List<int> List
	{
		get { return mList; }
		set { mList = value; }
	}
	public SymbolInvenPageInfo()
	{
		List = new System.Collections.Generic.List<int>();
	}
}

public class WeaponClassInfo
{
	private System.Collections.Generic.List<int> mList;
	public System.Collections.Generic.List<int> List
	{
		get { return mList; }
		set { mList = value; }
	}
	
	public WeaponClassInfo()
	{
		List = new System.Collections.Generic.List<int>();
	}
}

public class WeaponInvenPageInfo
{
	private int mPage;
	public int Page
	{
		get { return mPage; }
		set { mPage	=	value;	}
	}
	
	private System.Collections.Generic.List<ulong> mList; 
	/// <summary>
	/// Ids here are ulong, unlike the int lists in the other two holders.
	/// </summary>
	public System.Collections.Generic.List<ulong> List
	{
		get { return mList; }
		set { mList = value; }
	}
	public WeaponInvenPageInfo()
	{
		List = new System.Collections.Generic.List<ulong>();
	}
}
