/*
 * Base for top-level screens that FrameFactory switches between, calling Enter after activation
 * and Exit before deactivation; the other virtuals default to doing nothing or returning
 * SCENE_NONE.
 */
using UnityEngine;

public abstract class Frame : MonoBehaviour
{
	public abstract void Enter(GameFrameManager owner, int arg);
	public abstract void Exit(GameFrameManager owner);

	protected Frame()
	{
	}

	public virtual void OnBack()
	{
	}

	public virtual void SetCurrentScene(eScene sceneID)
	{
	}

	public virtual void OpenScene(eScene sceneID, eCharacterListSelectTab tab_index = eCharacterListSelectTab.TAB_BP)
	{
	}

	public virtual eScene GetScene()
	{
		return eScene.SCENE_NONE;
	}
}
