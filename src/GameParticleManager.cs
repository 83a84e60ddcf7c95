/*
 * Keeps one particle pool object, loaded in Awake by instantiating the "Pool/GameParticlePool"
 * prefab, and spawns or despawns effects by name through its PathologicalGames SpawnPool
 * component. Spawn looks the name up in the pool's prefabs, applies any EffectOffset, makes sure
 * the clone has a ParticleAutoDestruct, re-enables trails and plays every child ParticleSystem.
 * Despawn disables trails, then stops and clears the particle systems before returning the object
 * to the pool. The Spawner and Despawner methods only forward to these.
 */
using UnityEngine;
using PathologicalGames;
using Prime31;

public class GameParticleManager : MonoBehaviour {

    public GameParticleManager() { }

    private static GameParticleManager sInstance_ = null;

    public static GameParticleManager Instance {

        get {
            if (null == sInstance_) {
                // Prefers an instance already in the scene; a new GameObject is created only when
                // none is found, and Unity runs Awake on AddComponent, so the pool loads at once.
                sInstance_ = FindObjectOfType(typeof(GameParticleManager)) as GameParticleManager;
                
                if (null == sInstance_) {
                    GameObject go = new GameObject("GameParticleManager");
                    sInstance_ = go.AddComponent(typeof(GameParticleManager)) as GameParticleManager;
                }
            }
            return sInstance_;
        }
    }

    #region Field

    /// <summary>
    /// Holds the instantiated pool prefab; it is null until LoadPool runs, and Spawn returns null
    /// while it is.
    /// </summary>
    private GameObject mParticleObject = null;

    #endregion

    #region Private Method

    private void LoadPool() {

        // The null check means repeated calls load the pool only once.
        if (null == mParticleObject) {

            string path = "Pool/GameParticlePool";
            mParticleObject = Global.InstantiatePrefab(path);
        }
    }

    #endregion

    #region Public Method

    // Use this for initialization
    void Start() {
    }

    public GameObject Spawn(string particleName, Vector3 position, Vector3 rotation) {

        Quaternion q = Quaternion.identity;
        // Euler angles are in degrees; for example (0, 90, 0) turns the effect a quarter turn
        // about Y.
        q.eulerAngles = rotation;

        return Spawn(particleName, position, q);
    }

    public GameObject Spawn(string particleName, Vector3 position, Quaternion rotation) {

        if (0 >= particleName.Length)
            return null;

        if (null == mParticleObject) {
            Debug.Log("Particle Pool Object Null - not init(" + particleName + ") spawn call" );
            return null;
        }

        PathologicalGames.SpawnPool pool = mParticleObject.GetComponent<PathologicalGames.SpawnPool>();
        // An unknown name is logged and returns null instead of throwing.
        if (!pool.prefabs.ContainsKey(particleName)) {
            Debug.Log("Could not find [" + particleName + "]");
            return null;
        }

        Transform particleTran = pool.prefabs[particleName];
        Transform clone = pool.Spawn(particleTran, position, rotation); // 스폰
        #region AutoDestrucet
        ParticleAutoDestruct autoDes = clone.GetComponent<ParticleAutoDestruct>();
        // A clone reused from the pool may already carry the component, so it is added only when
        // missing.
        if (null == autoDes) {
            clone.gameObject.AddComponent<ParticleAutoDestruct>();
        }
        #endregion

        EffectOffset effOffset = clone.GetComponent<EffectOffset>();
        if (null != effOffset) {
            // The offset is applied after spawning; for example, position (1,0,0) with
            // Position_Offeset (0,2,0) ends at (1,2,0). The rotation offset is added to the Euler
            // angles.
            clone.position += effOffset.Position_Offeset;
            Quaternion rot = clone.rotation;
            rot.eulerAngles += effOffset.Rotation_Offtset;
            clone.rotation = rot;
        }

        #region 트레일 스폰시 활성화
        // Trail renderers are switched back on here because Despawn turns them off.
        ParticleSystem[] allSystem = clone.gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem p in allSystem) {
            TrailRenderer trail = p.gameObject.GetComponent<TrailRenderer>();
            if (null != trail) {
                trail.renderer.enabled = true;
            }
            p.Play();
        }
        #endregion 
        return clone.gameObject;


    }

    public GameObject Spawn(string particleName, Vector3 position) {

        return Spawn( particleName, position, Quaternion.identity );
    }

    public void Despawn(GameObject obj) {

        if (obj.transform.parent != gameObject) {
            obj.transform.parent = transform;
        }

        PathologicalGames.SpawnPool pool = mParticleObject.GetComponent<PathologicalGames.SpawnPool>();

		#region 트레일 분리
        ParticleSystem[] allSystem = obj.gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem p in allSystem) {
            TrailRenderer trail = p.gameObject.GetComponent<TrailRenderer>();
            if (null != trail) {
                trail.renderer.enabled = false;
            }
            // Stop followed by Clear removes particles already emitted, so a pooled clone starts
            // clean on its next Spawn.
            p.Stop();
            p.Clear();
        }
        #endregion 
        pool.Despawn(obj.transform);
    }

    public bool IsSpawned( GameObject obj ) {

        PathologicalGames.SpawnPool pool = mParticleObject.GetComponent<PathologicalGames.SpawnPool>();

        return pool.IsSpawned(obj.transform);
    }

    #endregion

    #region UnityEngine

    void Awake() {

        LoadPool();
    }

    #endregion

    public GameObject Spawner(string particleName, Vector3 position, Vector3 rotation) {

        return Spawn(particleName, position, rotation);
    }

    public GameObject Spawner(string particleName, Vector3 position, Quaternion rotation) {

        return Spawn(particleName, position, rotation);
    }

    public GameObject Spawner(string particleName, Vector3 position) {

        return Spawn(particleName, position);
    }

    public void Despawner(GameObject obj) {

        Despawn(obj);
    }

}
