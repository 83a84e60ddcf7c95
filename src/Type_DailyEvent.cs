// Daily events: the Type_DailyEvent table IDs.
public enum Type_DailyEvent
{
	/// <summary>
	/// None means no event runs: UTopInfo.CheckEventIcon hides the lobby event icon for it and
	/// shows it for any other value.
	/// </summary>
	None = 0,
	GoldDay = 1,
	RuneDay = 2,
	UnlimitMagneticDay = 3,
	LotteryDay = 4,
	CompositionDay = 5,
	KeyDay = 6,
	PayBackDay = 7,
	OverHighScoreDay = 8,
	HeartDay = 9,
	FriendShipDay = 10,
	FenceUpItemDay = 11,
	HealthUpItemDay = 12,
	SkillDay = 13,
	EnchantDay = 14,
	RelayDay = 15,
	StageScoreDay = 16,
	TotalScoreDay = 17,
	KillDay = 18,
	BossKillDay = 19,
	PlayCountDay = 20
}
