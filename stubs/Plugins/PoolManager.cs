// Stand-in for PathologicalGames' PoolManager (SpawnPool, PrefabPool, PrefabsDict): Spawn reuses despawned instances, Despawn deactivates.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	/// <summary>
	/// Keeps no preload, instance limit or culling settings, unlike the real PrefabPool; instances
	/// are made only on demand by Spawn.
	/// </summary>
	public class PrefabPool
	{
		public Transform prefab;
		internal readonly List<Transform> spawned = new List<Transform>();
		internal readonly List<Transform> despawned = new List<Transform>();

		public PrefabPool(Transform prefab)
		{
			this.prefab = prefab;
		}
	}

	public class PrefabsDict
	{
		readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

		public bool ContainsKey(string prefabName)
		{
			return prefabs.ContainsKey(prefabName);
		}

		public Transform this[string prefabName]
		{
			get
			{
				Transform prefab;
				if (!prefabs.TryGetValue(prefabName, out prefab))
				{
					Debug.LogError("SpawnPool has no prefab named " + prefabName);
				}
				return prefab;
			}
		}

		internal void Add(string prefabName, Transform prefab)
		{
			prefabs[prefabName] = prefab;
		}
	}

	public class SpawnPool : MonoBehaviour
	{
		public Transform group;
		public Dictionary<string, PrefabPool> prefabPools = new Dictionary<string, PrefabPool>();
		public PrefabsDict prefabs = new PrefabsDict();

		void Awake()
		{
			if (group == null)
			{
				group = transform;
			}
			// A copy made by Instantiate shares the original's tables: it takes its prefabs but none of its instances.
			Dictionary<string, PrefabPool> copied = prefabPools;
			prefabPools = new Dictionary<string, PrefabPool>();
			prefabs = new PrefabsDict();
			foreach (PrefabPool pool in copied.Values)
			{
				CreatePrefabPool(new PrefabPool(pool.prefab));
			}
		}

		public void CreatePrefabPool(PrefabPool prefabPool)
		{
			string prefabName = prefabPool.prefab.name;
			if (!prefabPools.ContainsKey(prefabName))
			{
				prefabPools.Add(prefabName, prefabPool);
				prefabs.Add(prefabName, prefabPool.prefab);
			}
		}

		public Transform Spawn(string prefabName)
		{
			Transform prefab = prefabs[prefabName];
			return prefab == null ? null : Spawn(prefab);
		}

		public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
		{
			Transform prefab = prefabs[prefabName];
			return prefab == null ? null : Spawn(prefab, pos, rot);
		}

		public Transform Spawn(Transform prefab)
		{
			return Spawn(prefab, prefab.position, prefab.rotation);
		}

		// Takes a despawned instance of the prefab if there is one, else a new copy.
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			PrefabPool pool;
			if (!prefabPools.TryGetValue(prefab.name, out pool))
			{
				pool = new PrefabPool(prefab);
				CreatePrefabPool(pool);
			}
			Transform inst = null;
			while (inst == null && pool.despawned.Count > 0)
			{
				inst = pool.despawned[pool.despawned.Count - 1];
				pool.despawned.RemoveAt(pool.despawned.Count - 1);
			}
			if (inst == null)
			{
				inst = ((GameObject)Instantiate(prefab.gameObject)).transform;
			}
			inst.parent = group != null ? group : transform;
			inst.position = pos;
			inst.rotation = rot;
			// No OnSpawned message is sent to the instance here, unlike PoolManager, which
			// broadcasts it on every spawn.
			inst.gameObject.SetActive(true);
			pool.spawned.Add(inst);
			return inst;
		}

		public void Despawn(Transform instance)
		{
			foreach (PrefabPool pool in prefabPools.Values)
			{
				if (pool.spawned.Remove(instance))
				{
					// No OnDespawned message is sent here either, unlike PoolManager, which
					// broadcasts it before the instance is put away.
					instance.gameObject.SetActive(false);
					instance.parent = group != null ? group : transform;
					pool.despawned.Add(instance);
					return;
				}
			}
		}

		public void DespawnAll()
		{
			foreach (PrefabPool pool in prefabPools.Values)
			{
				foreach (Transform instance in pool.spawned.ToArray())
				{
					Despawn(instance);
				}
			}
		}

		public bool IsSpawned(Transform instance)
		{
			foreach (PrefabPool pool in prefabPools.Values)
			{
				if (pool.spawned.Contains(instance))
				{
					return true;
				}
			}
			return false;
		}
	}
}
