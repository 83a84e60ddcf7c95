// Spawn table kinds compared with DBC_Attribute_World.SpawnTableType in Global.IsStageWorld.
public enum Type_SpawnTable
{
	Stage = 1,
	BossStage = 2,
	Exploration = 3,
	Event = 4,
	Item = 5,
	Artifact = 6,
	Colloseum = 7
}
