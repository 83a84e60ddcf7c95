// The lobby's top bar: the player's gold, crystals and hearts, and the daily event icon.
using UnityEngine;

public class UTopInfo : MonoBehaviour
{
	public UILabel GoldLabel;
	public UILabel CrystalLabel;
	public UILabel HeartLabel;
	public GameObject EventIcon;

	public void UpdateGoldUI()
	{
		Protocol.UserInfo user = Global.CurrentPlayerInfo.user;
		if (user == null)
		{
			return;
		}

		Global.SetLabelText(GoldLabel, Global.FormatWithComma(user.Gold));
		Global.SetLabelText(CrystalLabel, Global.FormatWithComma(user.Crystal));
		Global.SetLabelText(HeartLabel, Global.FormatWithComma(user.Heart));
	}

	// The icon shows while a daily event runs.
	public void CheckEventIcon()
	{
		Global.SetActiveState(EventIcon, Global.DailyEventType != Type_DailyEvent.None);
	}
}
