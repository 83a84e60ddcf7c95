/*
 * Holds spawn pools of class effects. Init builds one for the player's class from the prefab path
 * Pool/CharacterPool/Game<class>Pool, and InitFriendPool can build a second one for another class.
 * CreateEffect looks a name up in the player pool, falls back to the friend pool, then spawns the
 * effect, makes sure it has ParticleAutoDestruct, applies any EffectOffset and plays its
 * particles. Despawner stops and clears the particles and hands the object back to whichever pool
 * holds it. Init must run before CreateEffect or Despawner, since both read the player pool
 * without a null check.
 */
using UnityEngine;

public class GameClassParticleManager : MonoBehaviour
{
	private GameObject				m_kPoolObject;
	private GameObject				m_kFriendPoolObject;
	private Type_Class				m_eFriendClass;

	private static GameClassParticleManager		m_Instance = null;
	/// <summary>
	/// Uses an existing instance in the scene if there is one; otherwise it creates a new
	/// GameObject carrying this component.
	/// </summary>
	public static GameClassParticleManager Instance
	{
		get
		{
			if (null == m_Instance)
			{
				m_Instance = FindObjectOfType(typeof(GameClassParticleManager)) as GameClassParticleManager;
				if (null == m_Instance)
				{
					GameObject go = new GameObject("GameClassParticleManager");
					m_Instance = go.AddComponent(typeof(GameClassParticleManager)) as GameClassParticleManager;
				}
			}
			return m_Instance;
		}
	}
	
	#region MonoBehavior Methods

	private void Awake()
	{

	}

	private void Start()
	{

	}

	#endregion

	#region [public] Init Method

	/// <summary>
	/// Destroys any previous pool on each call, so calling it again after a class change rebuilds
	/// the pool for the new class.
	/// </summary>
	public void Init()
	{
		if ( null != m_kPoolObject )
		{
			Destroy(m_kPoolObject);
			m_kPoolObject = null;
		}

		// The class number is cast to Type_Class, and its enum name fills the pool name.
		Type_Class	class_type	= (Type_Class)Global.CurrentPlayerAttribute.Char.Class;
		string pool_name = string.Format("Game{0}Pool", class_type.ToString());
				
		if (null == m_kPoolObject)
		{
			string prefabName = string.Format("Pool/CharacterPool/{0}", pool_name);
			m_kPoolObject = Global.InstantiatePrefab(prefabName);
		}
	}

	/// <summary>
	/// Returns early when the class is the player's own class, which the main pool already covers,
	/// or when it matches the current friend class. m_eFriendClass starts as the enum's zero value,
	/// so a first call with that value also builds nothing.
	/// </summary>
	public void InitFriendPool(Type_Class e_class)
	{
		if((int)e_class == Global.CurrentPlayerAttribute.Char.Class)
		{
			return;
		}
		if(e_class == m_eFriendClass)
		{
			return;
		}

		if ( null != m_kFriendPoolObject )
		{
			PathologicalGames.SpawnPool cPool = m_kFriendPoolObject.GetComponent<PathologicalGames.SpawnPool>();

			// Every live instance from the old friend pool is despawned before its object is
			// destroyed.
			cPool.DespawnAll();

			Destroy(m_kFriendPoolObject);
			m_kFriendPoolObject = null;
		}

		m_eFriendClass = e_class;

		string pool_name = string.Format("Game{0}Pool", e_class.ToString());
				
		if (null == m_kFriendPoolObject)
		{
			string prefabName = string.Format("Pool/CharacterPool/{0}", pool_name);
			m_kFriendPoolObject = Global.InstantiatePrefab(prefabName);
		}

	}
	#endregion
	public GameObject CreateEffect(string particleName, Vector3 position, Vector3 rotation)
	{
		Quaternion rot	= Quaternion.identity;
		// Converts the Euler angles to a quaternion so one overload does all the work.
		rot.eulerAngles	= rotation;

		return	CreateEffect(particleName, position, rot);
	}
	public GameObject CreateEffect(string particleName, Vector3 position, Quaternion rotation)
	{
		// An empty name returns null before any pool is touched.
		if ( 0 >= particleName.Length )
		{
			return null;
		}

		PathologicalGames.SpawnPool	pool		= m_kPoolObject.GetComponent<PathologicalGames.SpawnPool>();
		// The player pool is searched first, so a name present in both pools always spawns from
		// the player pool.
		if(pool.prefabs.ContainsKey(particleName) == false)
		{
			if(m_kFriendPoolObject != null)
			{
				PathologicalGames.SpawnPool	friendPool = m_kFriendPoolObject.GetComponent<PathologicalGames.SpawnPool>();
				if(friendPool.prefabs.ContainsKey(particleName) == false)
				{
					Debug.Log("Could not find ["+particleName+"]");
					return	null;
				}
				else
				{
					pool = friendPool;
				}
			}
			else
			{
				Debug.Log("Could not find ["+particleName+"]");
				return	null;
			}
		}
		
		Transform prefab		= pool.prefabs[particleName];
		Transform kObject		= pool.Spawn(prefab, position, rotation);
		ParticleAutoDestruct auto_destruct  = kObject.GetComponent<ParticleAutoDestruct>();

		// The component is added only once; pooled objects that are reused keep it.
		if(null == auto_destruct)
		{
			kObject.gameObject.AddComponent<ParticleAutoDestruct>();
		}

		EffectOffset effect_offset	= kObject.GetComponent<EffectOffset>();

		if(effect_offset != null)
		{
			// The offset is added on top of the spawn position and rotation, so the caller's
			// position names a base point rather than the final place.
			kObject.position += effect_offset.Position_Offeset;

			Quaternion	rot			= kObject.rotation;
			rot.eulerAngles			+= effect_offset.Rotation_Offtset;
			
			kObject.rotation		= rot;
		}

		ParticleSystem[]	array	= kObject.gameObject.GetComponentsInChildren<ParticleSystem>();

		foreach(ParticleSystem element in array)
		{
			TrailRenderer trail		= element.gameObject.GetComponent<TrailRenderer>();

			if(null != trail)
			{
				// Trails are switched back on here because Despawner switches them off.
				trail.renderer.enabled	= true;
			}

			element.Play(true);
		}
		return kObject.gameObject;
	}

	public GameObject CreateEffect(string particleName, Vector3 position)
	{
		return CreateEffect(particleName, position, Quaternion.identity);
	}

	/// <summary>
	/// Particles are stopped and cleared with their children so a reused object starts empty. The
	/// player pool is tried first, then the friend pool, and an object in neither pool is left
	/// alone.
	/// </summary>
	public void Despawner(GameObject obj)
	{
		PathologicalGames.SpawnPool	pool		= m_kPoolObject.GetComponent<PathologicalGames.SpawnPool>();

		ParticleSystem[]	array				= obj.gameObject.GetComponentsInChildren<ParticleSystem>();

		foreach(ParticleSystem element in array)
		{
			TrailRenderer trail		= element.gameObject.GetComponent<TrailRenderer>();

			if(null != trail)
			{
				trail.renderer.enabled	= false;
			}

			element.Stop(true);
			element.Clear(true);
		}

		if(pool.IsSpawned(obj.transform) == true)
		{
			pool.Despawn(obj.transform);
		}
		else if(m_kFriendPoolObject != null)
		{
			pool = m_kFriendPoolObject.GetComponent<PathologicalGames.SpawnPool>();

			if(pool.IsSpawned(obj.transform) == true)
			{
				pool.Despawn(obj.transform);
			}
		}
	}
}
