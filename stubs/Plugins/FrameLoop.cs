// Helper for the plug-in stand-ins (not a stand-in itself): runs their callbacks on the engine's frame loop, from a hidden object's Update.
using System;
using System.Collections.Concurrent;
using UnityEngine;

namespace Plugins
{
	internal class FrameLoop : MonoBehaviour
	{
		static readonly ConcurrentQueue<Action> pending = new ConcurrentQueue<Action>();
		static FrameLoop host;

		// Call on the frame loop: makes sure the object that runs the queue exists.
		internal static void EnsureHost()
		{
			if (host == null)
			{
				// What is still queued belongs to a world the engine has reset.
				pending.Clear();
				GameObject go = new GameObject("PluginFrameLoop");
				DontDestroyOnLoad(go);
				host = go.AddComponent<FrameLoop>();
			}
		}

		// May be called from any thread; the action runs in the next frame's Update.
		internal static void Post(Action action)
		{
			pending.Enqueue(action);
		}

		void Update()
		{
			Action action;
			int count = pending.Count;
			while (count-- > 0 && pending.TryDequeue(out action))
			{
				action();
			}
		}
	}
}
