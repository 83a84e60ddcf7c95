// Lobby panel that confirms the advanced weapon summon (UWeapon checks the cost first, then opens it).
using UnityEngine;

public class UWeaponRecallTypeSelect : MonoBehaviour
{
	public void ShowDlg_AdvancedConfirm()
	{
		NGUITools.SetActive(gameObject, true);
	}

	// Confirmed: the result dialog waits for the reply. Price row 10 is used while a rare ticket is
	// held, otherwise row 9, as in UWeapon.
	public void OnOK()
	{
		NGUITools.SetActive(gameObject, false);

		SceneLobby Scene = Global.FindLobbyScene();
		if (Scene != null)
		{
			NGUITools.SetActive(Scene.ObjUIWeaponRecallResultDlg, true);
			if (Scene.UIWeaponRecallResultDlg != null)
			{
				Scene.UIWeaponRecallResultDlg.InitResult(eWeaponRecallType.TYPE_SYMBOLRECALL);
				if (Global.CurrentPlayerInfo.user.RareWeaponTicket > 0)
				{
					GameNetSendWrapperManager.Instance.SendBuyNewWeapon(0, 10);
				}
				else
				{
					GameNetSendWrapperManager.Instance.SendBuyNewWeapon(0, 9);
				}
			}
		}
	}

	public void OnClose()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
