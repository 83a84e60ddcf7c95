using System;
using System.IO;
using System.Runtime.CompilerServices;
using DesignTable.Loader;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// The engine stand-in and the design database are one per process, as in the game: every test shares them.
	public static class TestGame
	{
		public static readonly string Root = FindRoot();

		static TestGame()
		{
			PlayerLoop.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
			Directory.CreateDirectory(PlayerLoop.PersistentDataPath);
		}

		// Opens Resources/DesignData.bytes the way Global.LoadDesignTable hands it to the loader.
		public static void OpenDesignData()
		{
			DesignTableLoader.Init("DesignData", File.ReadAllBytes(Path.Combine(Root, "Resources", "DesignData.bytes")), "");
		}

		// Runs an action and returns what it wrote to the console (the engine stand-in's Debug.Log goes there).
		public static string Console(Action action)
		{
			TextWriter previous = System.Console.Out;
			StringWriter writer = new StringWriter();
			System.Console.SetOut(writer);
			try { action(); }
			finally { System.Console.SetOut(previous); }
			return writer.ToString();
		}

		static string FindRoot([CallerFilePath] string file = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", ".."));
		}
	}
}
