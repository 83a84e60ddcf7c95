// Helper for the plug-in stand-ins (not a stand-in itself): runs their callbacks on the engine's frame loop, from a hidden object's Update.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

namespace Plugins
{
	internal class FrameLoop : MonoBehaviour
	{
		static readonly ConcurrentQueue<KeyValuePair<FrameLoop, Action>> pending = new ConcurrentQueue<KeyValuePair<FrameLoop, Action>>();
		static FrameLoop host;

		// Call on the frame loop: makes sure the object that runs the queue exists, and returns it.
		internal static FrameLoop EnsureHost()
		{
			if (host == null)
			{
				// What is still queued belongs to a world the engine has reset.
				pending.Clear();
				GameObject go = new GameObject("PluginFrameLoop");
				DontDestroyOnLoad(go);
				host = go.AddComponent<FrameLoop>();
			}
			return host;
		}

		// May be called from any thread; the action runs in the next frame's Update of the host that asked for it, and
		// not at all once the engine has been reset since (a reply that arrives late belongs to that world).
		internal static void Post(FrameLoop owner, Action action)
		{
			pending.Enqueue(new KeyValuePair<FrameLoop, Action>(owner, action));
		}

		void Update()
		{
			KeyValuePair<FrameLoop, Action> item;
			int count = pending.Count;
			while (count-- > 0 && pending.TryDequeue(out item))
			{
				if (item.Key == this) item.Value();
			}
		}
	}
}
