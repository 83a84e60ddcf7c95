using UnityEngine;

public class FrameLobby : Frame
{
	public FrameLobby()
	{
	}

	public override void Enter(GameFrameManager owner, int arg)
	{
		// arg 0 loads the lobby by name; otherwise arg is a scene id.
		if (0 == arg)
		{
			Global.LoadSceneLevel(SceneData.SceneInfo[eScene.SCENE_LOBBY]);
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
