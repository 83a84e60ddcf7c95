// Conditions to buy a pet: the Type_PetCondition table IDs.
public enum Type_PetCondition
{
	None = 0,
	StageClear = 1,
	AcquireCharacter = 2,
	AcquireStar = 3,
	AcquireArtifact = 4,
	AcquirePet = 5,
	AcquireWeapon = 6
}
