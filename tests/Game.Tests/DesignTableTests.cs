using System.Collections.Generic;
using DesignTable.Loader;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class DesignTableTests
	{
		// A row is read once and then cached; a missing row reads as null, as the row classes' callers test for it.
		[Fact]
		public void ARowIsCachedAndAMissingRowReadsAsNull()
		{
			TestGame.OpenDesignData();

			Assert.Same(DBC_Item.GetById(1), DBC_Item.GetById(1));
			Assert.Null(DBC_Item.GetById(99999));
			Assert.Null(DBC_Item.First(item => item.Item_Name == "no such item"));
		}

		[Fact]
		public void ReadingBeforeADatabaseIsOpenLogsAndReturnsNothing()
		{
			DesignTableLoader closed = new GameObject().AddComponent<DesignTableLoader>();
			object first = "unset";
			List<DBC_Item> rows = null;

			string log = TestGame.Console(() =>
			{
				first = closed.First<DBC_Item>(item => item.ID == 1);
				rows = closed.Select<DBC_Item>();
			});

			Assert.Null(first);
			Assert.Empty(rows);
			Assert.Contains("open database", log);
			Assert.Equal(0, closed.Count<DBC_Item>());
		}
	}
}
