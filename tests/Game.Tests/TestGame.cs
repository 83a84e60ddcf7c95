using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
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

		static GameServer server;

		static int boots;

		// Starts the game as the start does on a new device: a fresh engine and data folder (after `setup`, which
		// may save settings there), the server stand-in on a free port of this machine, the scene table, and
		// LoadScene; then runs frames until the condition holds.
		public static void Boot(Func<bool> until, Action setup = null)
		{
			if (server == null)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				server = new GameServer(Path.Combine(Root, "Resources", "DesignData.bytes"));
				server.Start(port);
				NetConnetUrl.Url = "http://127.0.0.1:" + port;
				SceneTable.Register(Root);
			}
			PlayerLoop.Reset();
			PlayerLoop.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId, "boot" + ++boots);
			Directory.CreateDirectory(PlayerLoop.PersistentDataPath);
			if (setup != null) setup();
			Application.LoadLevel("LoadScene");
			RunUntil(until);
		}

		// Runs frames until the condition holds; replies from the server arrive in real time, so this waits for them.
		public static void RunUntil(Func<bool> until, double seconds = 10)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!until())
			{
				if (clock.Elapsed.TotalSeconds > seconds) throw new TimeoutException("the game did not get there");
				PlayerLoop.RunFrame();
				Thread.Sleep(1);
			}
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
