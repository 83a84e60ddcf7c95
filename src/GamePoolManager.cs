/*
 * Holds the object pools used in a stage: a main SpawnPool taken from its own GameObject and a
 * separate item pool made from a prefab. Init takes a stage's NPC spawn list and stage row. It
 * adds pools for the NPCs, their Halloween children and Skill01 summons, middle and stage bosses,
 * every boss-skill summon, the player's pet and the minimap marker. Each prefab is loaded with
 * Global.LoadPrefab, wrapped in a PrefabPool and registered on the main pool. Each registration
 * first checks prefabPools for the table's prefab name, so a name that is already pooled is not
 * loaded again.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class GamePoolManager : MonoBehaviour
{
    private static GamePoolManager msInstance;
    /// <summary>
    /// Uses an existing instance in the scene; otherwise creates a new GameObject and adds this
    /// component, whose Awake runs during AddComponent.
    /// </summary>
    public static GamePoolManager Instance
    {
        get
        {
            if (null == msInstance)
            {
                msInstance = FindObjectOfType(typeof(GamePoolManager)) as GamePoolManager;
                if (null == msInstance)
                {
                    GameObject obj = new GameObject("GamePoolManager");
                    msInstance = obj.AddComponent(typeof(GamePoolManager)) as GamePoolManager;
                }
            }
            return msInstance;
        }
    }    
    
    private PathologicalGames.SpawnPool m_mainpool;
    public PathologicalGames.SpawnPool MainPool
    {
        get { return m_mainpool; }
        set { m_mainpool = value; }
    }

    private PathologicalGames.SpawnPool m_itempool;
    public PathologicalGames.SpawnPool itemPool
    {
        get { return m_itempool; }
        set { m_itempool = value; }
    }    

    /// <summary>
    /// Each pool is set only while still unassigned. The main pool is the SpawnPool on this same
    /// GameObject. The item pool comes from a new instance of Pool/GameItemPool and stays null if
    /// that instance is null.
    /// </summary>
    public void Awake()
    {
        if ( null == m_mainpool )
        {
            m_mainpool = base.GetComponent<PathologicalGames.SpawnPool>();
        }

        if ( null == m_itempool )
        {
            string pool_name = "Pool/GameItemPool";
            GameObject item_pool = Global.InstantiatePrefab( pool_name );
            if ( null != item_pool )
            {
                m_itempool = item_pool.GetComponent<PathologicalGames.SpawnPool>();
            }
        }
    }

    public void Init(List<NPCSpawnData> npcs, DBC_Attribute_Stage map)
    {
        if (m_mainpool == null)
            m_mainpool = this.GetComponent<PathologicalGames.SpawnPool>();

        // Gathers boss rows from middle bosses now and from the stage row later, so every boss
        // gets its pool in one loop further down.
        List<DBC_Attribute_Boss> load_boss = new List<DBC_Attribute_Boss>();
        load_boss.Clear();

        //폴이 없으면 생성
        m_mainpool.group = m_mainpool.transform;
        foreach (NPCSpawnData data in npcs)
        {
            // A nonzero HalloweenChild is an NPCAbility ID whose prefab is pooled next to the
            // spawn's main NPC.
            if ( 0 != data.HalloweenChild )
            {
                DBC_Attribute_NPCAbility ability = DBC_Attribute_NPCAbility.GetById( data.HalloweenChild );
                if ( ability != null)
                {
                    if (!m_mainpool.prefabPools.ContainsKey(ability.prefab_Name))
                    {
                        string actorpath = "Prefabs/Ghost/" + ability.prefab_Name;
                        GameObject actor = Global.LoadPrefab(actorpath);
                        if ( null != actor )
                        {
                            //prefabs를 만들고
                            PrefabPool actorObj = new PrefabPool(actor.transform);
                            m_mainpool.CreatePrefabPool(actorObj);
                        }
                    }
                }
            }            
            
            if ( 0 != data.MiddleBossID )
            {
                DBC_Attribute_Boss boss = DBC_Attribute_Boss.GetById(data.MiddleBossID);

                if ( null != boss )
                {
                    load_boss.Add(boss);
                }
            }


            DBC_Attribute_NPCAbility stData = DBC_Attribute_NPCAbility.GetById(data.NPCAbilityID);
            if (stData != null)
            {
                // The summon lookup sits inside this block, so it runs only for the first spawn
                // entry that brings a given prefab name; later entries with that name skip it.
                if (!m_mainpool.prefabPools.ContainsKey(stData.prefab_Name))
                {
                    string actorpath = "Prefabs/Ghost/" + stData.prefab_Name;
                    GameObject actor = Global.LoadPrefab(actorpath);
                    if (null != actor)
                    {
                        PrefabPool actorObj = new PrefabPool(actor.transform);

                        m_mainpool.CreatePrefabPool(actorObj);
                    }


                    //몬스터는 스킬로 소환을 할수 있기때문에 몬스터가 사용하는 스킬에서 소환하는몬스터를 등록해둔다
                    DBC_Attribute_Skill skillData = DBC_Attribute_Skill.GetById(stData.Skill01);
                    // Only the NPC's Skill01 is checked for a summon, and any null lookup along
                    // that chain skips it.
                    if ( null != skillData)
                    {
                        DBC_Attribute_NPCAbility summonData = DBC_Attribute_NPCAbility.GetById(skillData.SummonAbility_ID);
                        if ( null != summonData )
                        {
                            if (!m_mainpool.prefabPools.ContainsKey(summonData.prefab_Name))
                            {
                                actorpath = "Prefabs/Ghost/" + summonData.prefab_Name;
                                GameObject summonActor = Global.LoadPrefab(actorpath);
                                if (null != summonActor)
                                {
                                    PrefabPool summonObj = new PrefabPool(summonActor.transform);

                                    m_mainpool.CreatePrefabPool(summonObj);
                                }
                            }
                        }
                    }
                    
                }
            }
        }

        // The player's equipped pet is loaded from the Pet folder instead of the Ghost folder.
        DBC_Attribute_Pet myPet = Global.CurrentPlayerAttribute.Pet;

        if (myPet != null && false == m_mainpool.prefabPools.ContainsKey(myPet.Prefab_Name))
        {
            string actorpath = "Prefabs/Pet/" + myPet.Prefab_Name;
            GameObject actor = Global.LoadPrefab(actorpath);
            if (actor != null)
            {
                PrefabPool stActorObj = new PrefabPool(actor.transform);
                m_mainpool.CreatePrefabPool(stActorObj);
            }
        }

        // The minimap marker is checked under the literal key MiniMapActor.
        if (false == m_mainpool.prefabPools.ContainsKey("MiniMapActor"))
        {
            string actorpath = "UI/MiniMap/MiniMapActor";
            GameObject actor = Global.LoadPrefab(actorpath);
            if ( null != actor )
            {
                PrefabPool Actor = new PrefabPool(actor.transform);

                m_mainpool.CreatePrefabPool(Actor);
            }
        }


        //보스 데이터
        DBC_Attribute_Boss stBoss = DBC_Attribute_Boss.GetById(map.BossID);
        // Up to four stage bosses are added: BossID, BossID02, WithBossID and WithBossID02, and
        // any ID with no row is skipped. The same boss may be listed more than once; the name
        // check in the loop below skips the repeats.
        if (stBoss != null)
        {
            load_boss.Add(stBoss);
        }
              
        DBC_Attribute_Boss stBoss02 = DBC_Attribute_Boss.GetById(map.BossID02);
        if (stBoss02 != null)
        {
            load_boss.Add(stBoss02);
        }

        DBC_Attribute_Boss stWithBoss = DBC_Attribute_Boss.GetById(map.WithBossID);
        if (stWithBoss != null)
        {
            load_boss.Add(stWithBoss);
        }

        DBC_Attribute_Boss stWithBoss02 = DBC_Attribute_Boss.GetById(map.WithBossID02);
        if (stWithBoss02 != null)
        {
            load_boss.Add(stWithBoss02);
        }

        //폴이 없으면 생성
        foreach (DBC_Attribute_Boss dataBoss in load_boss)
        {
            if (null != dataBoss)
            {
                if (!m_mainpool.prefabPools.ContainsKey(dataBoss.prefab_Name))
                {
                    string bossPath = "Prefabs/Ghost/" + dataBoss.prefab_Name;

                    GameObject boss = Global.LoadPrefab(bossPath);

                    if (null != boss)
                    {
                        PrefabPool bossActorObj = new PrefabPool(boss.transform);

                        m_mainpool.CreatePrefabPool(bossActorObj);
                    }
                }
            }
        }


        //보스가 사용하는 스킬에서 소환하는몬스터를 등록해둔다
        List<DBC_Attribute_BossSkill> summonData_listSkill = DBC_Attribute_BossSkill.Select();
        // Walks every row of the boss skill table, not just the skills of this stage's bosses.
        // Each row can add two prefabs: the NPCAbility named by SummonAbility_ID and the boss
        // named by Summon_Boss.
        foreach (var summonData_lt in summonData_listSkill)
        {
            DBC_Attribute_NPCAbility summonData = DBC_Attribute_NPCAbility.GetById(summonData_lt.SummonAbility_ID);
            if (null != summonData)
            {
                if (!m_mainpool.prefabPools.ContainsKey(summonData.prefab_Name))
                {
                    string summonpath = "Prefabs/Ghost/" + summonData.prefab_Name;
                    GameObject summon = Global.LoadPrefab(summonpath);
                    if (summon != null)
                    {
                        PrefabPool summonObj = new PrefabPool(summon.transform);
                        m_mainpool.CreatePrefabPool(summonObj);
                    }
                }
            }

            DBC_Attribute_Boss summonBoss = DBC_Attribute_Boss.GetById(summonData_lt.Summon_Boss);
            if (null != summonBoss)
            {
                if (!m_mainpool.prefabPools.ContainsKey(summonBoss.prefab_Name))
                {
                    string summonpath = "Prefabs/Ghost/" + summonBoss.prefab_Name;
                    GameObject summon = Global.LoadPrefab(summonpath);
                    if (summon != null)
                    {
                        PrefabPool summonObj = new PrefabPool(summon.transform);
                        m_mainpool.CreatePrefabPool(summonObj);
                    }
                }
            }
        }
    }
}
