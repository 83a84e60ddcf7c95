// Nickname filter over the Forbidden_List design table.
using System;
using System.Collections.Generic;

public class ForbidName
{
	List<string> m_ForbidList = new List<string>();

	public void Initialize()
	{
		m_ForbidList.Clear();
		foreach (DBC_Forbidden_List row in DBC_Forbidden_List.Select())
		{
			if (!string.IsNullOrEmpty(row.FoName))
			{
				m_ForbidList.Add(row.FoName);
			}
		}
	}

	// True when the name contains a forbidden word, ignoring case.
	public bool IsBlackListNickname(string name)
	{
		foreach (string word in m_ForbidList)
		{
			if (name.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}
		}
		return false;
	}
}
