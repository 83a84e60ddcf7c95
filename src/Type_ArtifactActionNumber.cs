// Special artifact ids put in ArtifactSlotData.ArtifactID.
public enum Type_ArtifactActionNumber
{
	NotEmptySlot = 0
}
