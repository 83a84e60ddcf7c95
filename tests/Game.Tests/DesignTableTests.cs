using System.Collections.Generic;
using DesignTable.Loader;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class DesignTableTests
	{
		[Fact]
		public void RowClassesReadTheOpenedDesignData()
		{
			TestGame.OpenDesignData();

			DBC_Item gold = DBC_Item.GetById(1);
			Assert.Equal("Gold", gold.Item_Name);
			Assert.Same(gold, DBC_Item.GetById(1));
			Assert.Null(DBC_Item.GetById(99999));

			List<DBC_Item> firstTwo = DBC_Item.Select(item => item.ID <= 2);
			Assert.Equal(new[] { 1, 2 }, firstTwo.ConvertAll(item => item.ID));
			Assert.Equal(3, DBC_Item.First(item => item.Item_Name == "Heart").ID);
			Assert.Null(DBC_Item.First(item => item.Item_Name == "no such item"));
			Assert.Equal(3, DBC_Item.RawCount(item => item.ID >= 1 && item.ID <= 3));
			Assert.Equal(DBC_Item.Select().Count, DBC_Item.RawCount());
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
