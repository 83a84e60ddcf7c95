/*
 * Routes the game to its next Unity scene once per enable, based on GameFrameManager's frame
 * index. Awake sets frame pacing, loads the design tables and keeps the screen awake before any
 * routing. On the first Update after OnEnable, the index picks a fixed scene or, for the game
 * frame, a stage from the world and stage tables, with the UI scene added on top. The Push methods
 * load synchronously or through coroutines, either by enum via SceneData.SceneInfo or by raw scene
 * name.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SceneLoad : BaseScene
{
    /// <summary>
    /// OnEnable sets this and Update clears it after one routing pass, so each re-enable triggers
    /// one new load.
    /// </summary>
    private bool StartLoad = true;
    public SceneLoad()
    {
    }

    private void Awake()
    {
        // vSync has to be off for targetFrameRate to take effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 40;
        Init();
        Global.LoadDesignTable();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start()
    {

    }

    void OnEnable()
    {
        StartLoad = true;
    }

    void Update()
    {
        if (StartLoad)
        {
            switch (GameFrameManager.Instance.GetFrameIndex())
            {
                case eFrame.FRAME_PROMOTE:
                    PushScene(eScene.SCENE_PROMOTE);
                    break;
                case eFrame.FRAME_LOGIN:
                    PushScene(eScene.SCENE_LOGIN);
                    break;
                case eFrame.FRAME_LOBBY:
                    PushScene(eScene.SCENE_LOBBY);
                    break;
                case eFrame.FRAME_GAME:
                    LoadStage();
                    break;
                default:
                    break;
            }
            // This is also cleared for unmatched frame indices, so the default case loads nothing
            // until the next enable.
            StartLoad = false;
        }
    }

    void LoadStage()
    {
        DBC_Attribute_World attribute = DBC_Attribute_World.GetById(Global.CurrentPlayerInfo.selectWorldIndex);

        if (attribute != null)
        {
            DBC_Attribute_Stage stage = null;

            // Type 5 worlds ignore selectStageID and pick a random stage whose StageTableName is
            // 5. Integer Range excludes its upper bound, so the index stays below Count.
            if (attribute.SpawnTableType == 5)
            {
                int stage_type = 5;
                List<DBC_Attribute_Stage> stagelist = DBC_Attribute_Stage.Select(d => d.StageTableName == stage_type);
                int index = UnityEngine.Random.Range(0, stagelist.Count);
                PushScene(stagelist[index].Map_Resource);
            }
            else
            {
                stage = DBC_Attribute_Stage.GetById(Global.CurrentPlayerInfo.selectStageID);
                if (stage != null)
                {
                    // The gold stage flag overrides the stage's own map.
                    if (Global.CurrentPlayerInfo.isGoldStage)
                        PushScene("GameGoldCastleScene");
                    else
                        PushScene(stage.Map_Resource);
                }
            }
            // This is added whenever the world exists, even if no stage matched.
            PushSceneAdditive("UIScene");
        }
    }

    public IEnumerator LoadLevel(string strSceneName)
    {
        AsyncOperation async = Application.LoadLevelAsync(strSceneName);
        while (!async.isDone)
        {
            yield return true;
        }
    }

    public IEnumerator LoadLevelAdditive(string strSceneName)
    {
        AsyncOperation async = Application.LoadLevelAdditiveAsync(strSceneName);
        while (!async.isDone)
        {
            yield return true;
        }
    }

    public void PushSceneAsync(eScene scene)
    {
        // The coroutine is started by method name, so renaming LoadLevel breaks this call. It
        // yields each frame until isDone.
        StartCoroutine("LoadLevel", SceneData.SceneInfo[scene]);
    }
    public void PushSceneAsync(string scene)
    {
        StartCoroutine("LoadLevel", scene);
    }
    public void PushSceneAdditiveAsync(eScene scene)
    {
        StartCoroutine("LoadLevelAdditive", SceneData.SceneInfo[scene]);
    }
    public void PushSceneAdditiveAsync(string scene)
    {
        StartCoroutine("LoadLevelAdditive", scene);
    }
    public void PushScene(eScene scene)
    {
        Application.LoadLevel(SceneData.SceneInfo[scene]);
    }
    public void PushScene(string scene)
    {
        Application.LoadLevel(scene);
    }
    public void PushSceneAdditive(eScene scene)
    {
        Application.LoadLevelAdditive(SceneData.SceneInfo[scene]);
    }
    public void PushSceneAdditive(string scene)
    {
        Application.LoadLevelAdditive(scene);
    }

    void Init()
    {
    }
}
