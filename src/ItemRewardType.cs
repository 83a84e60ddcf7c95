// Why the server gave a reward (RewardItem.RewardType).
public enum ItemRewardType
{
	Stage,
	MaxLevel,
	SecondArtifactSlot,
	ThirdArtifactSlot,
	ThanksGiving,
	Eri,
	Kael,
	Victoria,
	Zaha,
	Zyden
}
