// Account abilities: the Type_GlobalAbility table IDs (REQ_UpgradeAccountAbillity.AbilityType; no member is named in the code).
public enum Type_GlobalAbility
{
}
