// Spawn scripts: the Type_SpawnScript table IDs (DBC_Attribute_Stage.StageTableName picks the NPC_Spawn_* table).
// Global.GetDayOfWeekValue gives Monday 6 .. weekend 11; the Vanhelsing stage is 15, the story table 16.
public enum Type_SpawnScript
{
	NPC_Spawn_Mon = 6,
	NPC_Spawn_Tue = 7,
	NPC_Spawn_Wed = 8,
	NPC_Spawn_Thu = 9,
	NPC_Spawn_Fri = 10,
	NPC_Spawn_Weekend = 11,
	NPC_Spawn_Kael = 12,
	NPC_Spawn_Victoria = 13,
	NPC_Spawn_Zaha = 14,
	NPC_Spawn_Vanhelsing = 15,
	NPC_Spawn_Story = 16,
	NPC_Spawn_Eri = 17,
	NPC_Spawn_Zyden = 18,
	NPC_Spawn_Special = 19,
	NPC_Spawn_Tutorial = 20
}
