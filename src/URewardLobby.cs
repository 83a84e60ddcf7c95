using UnityEngine;

public class URewardLobby : MonoBehaviour {

	void OnClick()
	{
		SceneLobby lobby = Global.GetLobbyScene();
		if (null != lobby)
		{
			// Both close paths hide the equip confirm. Equipping happens only when a lobby scene
			// exists.
			Global.SetActive(lobby.lConfirmEquip, false);
		}

		PopupManager.GetInstance().CloseRewardConfirm();
	}

	public void OnEquipClick()
	{
		SceneLobby lobby = Global.GetLobbyScene();
		if (null != lobby)
		{
			Global.SetActive(lobby.lConfirmEquip, false);
			Global.GetEquipManager().OnEquipWeapon();
		}
		
		PopupManager.GetInstance().CloseRewardConfirm();
	}
}
