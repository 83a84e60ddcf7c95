/*
 * Closes the reward popup after hiding the lobby's equip confirmation; the equip button also runs
 * the current reward's equip step.
 */
using UnityEngine;

public class URewardLobby : MonoBehaviour {

	void OnClick()
	{
		SceneLobby lobby = Global.GetLobbyScene();
		if (null != lobby)
		{
			Global.SetActiveState(lobby.lConfirmEquip, false);
		}

		PopupManager.Instance.OnClose();
	}

	public void OnEquipClick()
	{
		SceneLobby lobby = Global.GetLobbyScene();
		if (null != lobby)
		{
			Global.SetActiveState(lobby.lConfirmEquip, false);
			// The equip step runs only when the lobby scene exists; the popup closes either way.
			Global.CurrentRewardInfo.OnEquipClick();
		}
		
		PopupManager.Instance.OnClose();
	}
}
