/*
 * Wraps one NPC ability row and one AI row and exposes their columns as read-only properties.
 * Apart from the two rows, only Speed holds its own value and can be set; nothing here fills it
 * from either row. Every other getter reads the current row on each call, so replacing AbilityInfo
 * or AIInfo through their setters changes all later reads.
 */
using UnityEngine;

public class NPCData
{
	public NPCData(DBC_Attribute_NPCAbility Ability, DBC_Attribute_NPCAI AI)
	{
		AbilityInfo = Ability;
		AIInfo = AI;
	}


	// 원본 데이터 레퍼런스
	DBC_Attribute_NPCAbility abilityInfo;
	public DBC_Attribute_NPCAbility AbilityInfo
	{
		get { return abilityInfo; }
		set { abilityInfo = value; }
	}
	DBC_Attribute_NPCAI aiInfo;
	public DBC_Attribute_NPCAI AIInfo
	{
		get { return aiInfo; }
		set { aiInfo = value; }
	}

	// DBC_Attribute_NPCAbility___ Getter
	public int ID							{get{return AbilityInfo.ID;}}
	public string NameEng						{get{return AbilityInfo.Name_Eng;}}
	/// <summary>
	/// Casts the stored integer column to Type_Entity without checking that it is a defined member.
	/// </summary>
	public Type_Entity EntityType					{get{return (Type_Entity)AbilityInfo.Entity_Type;}}
	float speed;
	/// <summary>
	/// Starts at 0 and changes only through its setter.
	/// </summary>
	public float Speed						{get{return speed;}set{speed = value;}}
	public int MaxHP							{get{return AbilityInfo.MaxHP;}}
	public int MeleeDamage							{get{return AbilityInfo.Melee_Damage;}}

	public int ShotDamage							{get{return AbilityInfo.Shot_Damage;}}

	public int Skill01							{get{return AbilityInfo.Skill01;}}
	public int SkillProb							{get{return AbilityInfo.Skill_Prob;}}
	public int SkillCountMax							{get{return AbilityInfo.SkillCount_Max;}}
	public int SkillAniTime							{get{return AbilityInfo.SkillAni_Time;}}
	public int AtkType							{get{return AbilityInfo.Atk_Type;}}
	public int Score							{get{return AbilityInfo.Score;}}
	/// <summary>
	/// Only PrefabName checks for a null ability row, returning an empty string. The other ability
	/// getters dereference AbilityInfo directly and throw NullReferenceException when it is null.
	/// </summary>
	public string PrefabName						{get{if( null == AbilityInfo ){ return string.Empty; } return AbilityInfo.prefab_Name;}}
	public float PrefabScale						{get{return AbilityInfo.prefab_Scale;}}
	public string AttackEffect					{get{return AbilityInfo.Attack_Effect;}}
	public string DeathEffect						{get{return AbilityInfo.Death_Effect;}}
	public string HitSound						{get{return AbilityInfo.Hit_Sound;}}
	public string DeathSound						{get{return AbilityInfo.Death_Sound;}}
	public string AttackSound					{get{return AbilityInfo.Attack_Sound;}}
	public int ChargingTime							{get	{	return AbilityInfo.Charging_Time;	}}
	public string ChargingEffect					{get	{	return AbilityInfo.Charging_Effect;	}}
	public int AttackContime							{get	{	return AbilityInfo.Attack_Contime;	}}

	// DBC_Attribute_NPCAI___ Getter
	public int MoveType							{get{return AIInfo.Move_Type;}}
	public int MoveTimeMin						{get{return AIInfo.Move_Time_Min;}}
	public int MoveTimeMax						{get{return AIInfo.Move_Time_Max;}}
	public int AttackProb						{get{return AIInfo.Attack_Prob;}}
	public int AttackCooltime						{get{return AIInfo.Attack_Cooltime;}}
	public float MoveSpeedMin					{get{return AIInfo.Move_Speed_Min;}}
	public float MoveSpeedMax					{get{return AIInfo.Move_Speed_Max;}}
	public int FrontProb						{get{return AIInfo.Front_Prob;}}
	public int BackProb						{get{return AIInfo.Back_Prob;}}
	public int LeftProb							{get{return AIInfo.Left_Prob;}}
	public int RightProb						{get{return AIInfo.Right_Prob;}}
}
