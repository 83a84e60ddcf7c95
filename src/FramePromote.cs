using UnityEngine;

public class FramePromote : Frame
{
	public FramePromote()
	{
	}

	public override void Enter(GameFrameManager owner, int arg)
	{
		if (0 == arg)
		{
			// Unlike the other frames, the default path loads directly instead of going through
			// Global.LoadSceneLevel.
			Application.LoadLevel(SceneData.SceneInfo[eScene.SCENE_PROMOTE]);
		}
		else
		{
			Global.LoadSceneLevel(arg);
		}
	}

	public override void Exit(GameFrameManager owner)
	{

	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
