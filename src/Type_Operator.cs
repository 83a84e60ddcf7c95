// Operators of skill values: the Type_Operator table IDs (PlayerArtifact.ComputeValue).
public enum Type_Operator
{
	Plus = 1,
	Minus = 2,
	Multiple = 3,
	Percent = 4,
	PerPlus = 5,
	PerMinus = 6
}
