/*
 * When arg is 0, Enter loads the map of the currently selected stage, and an unknown stage id
 * loads nothing; otherwise it loads the scene numbered by arg.
 */
using UnityEngine;

public class FrameGame : Frame
{
	public FrameGame()
	{
	}

	public override void Enter(GameFrameManager owner, int arg)
	{
		if (0 == arg)
		{
			DBC_Attribute_Stage m_CurrentStage = DBC_Attribute_Stage.GetById(Global.CurrentPlayerInfo.selectStageID);
			if (null != m_CurrentStage)
			{
				Global.LoadSceneLevel(m_CurrentStage.Map_Resource);
			}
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
