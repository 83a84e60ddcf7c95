using UnityEngine;

public class FrameLogin : Frame
{
	public FrameLogin()
	{
	}

	public override void Enter(GameFrameManager owner, int arg)
	{
		// arg 0 loads the login scene by name; otherwise arg is a scene id.
		if (0 == arg)
		{
			Global.LoadSceneLevel(SceneData.SceneInfo[eScene.SCENE_LOGIN]);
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
