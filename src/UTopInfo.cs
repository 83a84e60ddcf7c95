// The lobby's top bar: the player's gold, crystals and hearts, and the daily event icon.
using UnityEngine;

public class UTopInfo : MonoBehaviour
{
	public UILabel GoldLabel;
	public UILabel CrystalLabel;
	public UILabel HeartLabel;
	public GameObject EventIcon;
	public UILabel HeartTimeLabel;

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

	// Game time when the next heart comes, set on each heart tick.
	float mNextHeartTime;

	// Called on each heart tick: the hearts and the time until the next one (m:ss).
	public void UpdateDisplay(int nextHeartSec)
	{
		mNextHeartTime = Time.time + nextHeartSec;
		UpdateGoldUI();
		UpdateTimer();
	}

	// The time left runs down on the bar between ticks.
	void Update()
	{
		UpdateTimer();
	}

	// Shows the time left until the next heart (m:ss).
	public void UpdateTimer()
	{
		int sec = Mathf.Max(0, (int)System.Math.Ceiling(mNextHeartTime - Time.time));
		Global.SetLabelText(HeartTimeLabel, string.Format("{0}:{1:00}", sec / 60, sec % 60));
	}

	// The event icon takes no touches while a lobby tutorial plays.
	public void ButtonActiveTutorial()
	{
		bool tutorial = GameCharacterTutorial.Instance.IsRuneCharTutorialStarted() || GameWeaponTutorial.Instance.IsTutorial();
		UIButton button = EventIcon != null ? EventIcon.GetComponent<UIButton>() : null;
		if (button != null)
		{
			button.enabled = !tutorial;
		}
	}

	// The icon shows while a daily event runs.
	public void CheckEventIcon()
	{
		Global.SetActiveState(EventIcon, Global.DailyEventType != Type_DailyEvent.None);
	}
}
