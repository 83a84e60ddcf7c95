-- Design tables (schema as sqlite-net maps the DBC_ row classes in src/; rows for the jobs below).
-- Remake the SQLite file: rm -f Resources/DesignData.bytes && sqlite3 Resources/DesignData.bytes < Resources/DesignData.sql
BEGIN;
CREATE TABLE "Artifact_Enchant" (
"ID" integer primary key not null ,
"Enchant_Grade" integer ,
"Chance" integer ,
"Reward_Grade" integer ,
"PriceType" integer ,
"Price" integer ,
"Prefab_Name" varchar ,
"OopsPoint" integer );
CREATE TABLE "Artifact_Lottery" (
"ID" integer primary key not null ,
"Artifact_Lottery_Type" integer ,
"Artifact_Grade" integer ,
"Chance" integer );
CREATE TABLE "ArtifactSlot_Price" (
"ID" integer primary key not null ,
"ArtifactSlot_Name" varchar ,
"Slot_Num" integer ,
"PriceType" integer ,
"Price" integer ,
"Condition_Script" varchar ,
"Condition_Script_ENG" varchar );
CREATE TABLE "Attribute_Artifact" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"Grade" integer ,
"Artifact_SkillFactor01" integer ,
"Oper01" integer ,
"Skill_Value01" integer ,
"Artifact_SkillFactor02" integer ,
"Oper02" integer ,
"Skill_Value02" integer ,
"SkillID" integer ,
"ApplyChar" integer ,
"ApplyMonster" integer ,
"Icon" varchar ,
"Summons_script" varchar ,
"Summons_script_Eng" varchar ,
"Icon_Base" varchar ,
"Balloon_script_Eng" varchar ,
"Balloon_script" varchar ,
"Powerup_PriceType02_Price" float ,
"Powerup_Result_ID" float ,
"Specialty_Script" varchar ,
"Icon_Name" varchar ,
"IsSummon" varchar ,
"Summons_Script1" varchar ,
"Ballon_Script" varchar );
CREATE TABLE "Attribute_Barricade" (
"ID" integer primary key not null ,
"Name" varchar ,
"Barricade_Factor" integer ,
"Operator" integer ,
"Factor_Value" float ,
"Prefab" varchar ,
"Hit_Sound" varchar );
CREATE TABLE "Attribute_Boss" (
"ID" integer primary key not null ,
"BossTypeName" varchar ,
"BossTypeName_ENG" varchar ,
"BossName" varchar ,
"BossName_ENG" varchar ,
"Name" varchar ,
"Name_Eng" varchar ,
"Entity_Type" integer ,
"MaxHP" integer ,
"Dmg" integer ,
"prefab_Name" varchar ,
"prefab_Scale" float ,
"Icon_Name" varchar ,
"Atk_Type" integer ,
"Score" integer ,
"Death_Effect" varchar ,
"Hit_Sound" varchar ,
"Death_Anitime" integer ,
"Step01_Pattern" integer ,
"Step02_Pattern" integer ,
"Step03_Pattern" integer ,
"BossTypeCheck" integer ,
"DropID" integer ,
"DropCountID" integer ,
"Death_Sound" varchar ,
"AttackSound01" varchar ,
"AttackSound02" varchar ,
"AttackSound03" varchar ,
"AttackSound04" varchar ,
"AttackSound05" varchar ,
"AttackSound06" varchar );
CREATE TABLE "Attribute_BossPattern" (
"ID" integer primary key not null ,
"BossName" varchar ,
"PatternID" integer ,
"PhaseId" integer ,
"Position" float ,
"Move_Speed" float ,
"Skill" integer ,
"Move_Time" integer );
CREATE TABLE "Attribute_BossSkill" (
"ID" integer primary key not null ,
"Name" varchar ,
"Skill_Type" integer ,
"Skill_ContinueTime" integer ,
"Skill_Factor" integer ,
"Ready_Time" integer ,
"Dmg" float ,
"Dmg_Radius" float ,
"Debuff_Skill" integer ,
"Melee_Distance" float ,
"Position_Count" integer ,
"Ani_Index" integer ,
"SummonAbility_ID" integer ,
"SummonAI_ID" integer ,
"Summon_Boss" integer ,
"SummonEffect" varchar ,
"Skill_Aura_Effect" varchar ,
"Skill_Ready_Effect" varchar ,
"Skill_Fire_Effect" varchar ,
"Shot_Sound" varchar ,
"End_Sound" varchar );
CREATE TABLE "Attribute_Char" (
"ID" integer primary key not null ,
"Class" integer ,
"Name" varchar ,
"Name_Eng" varchar ,
"WeaponType" integer ,
"Gethit_Effect" varchar ,
"Fire_Sound" varchar ,
"Gethit_Sound" varchar ,
"Reload_Sound" varchar ,
"Level" integer ,
"Damage" integer ,
"Skill_Damage" integer ,
"HeadShot_Bouns" float ,
"Client_BasicWeapon" integer ,
"BasicWeapon" integer ,
"FullLevel_Artifact" integer ,
"MaxHP" integer ,
"Matching_PetID" integer ,
"Matching_SkillID" integer ,
"PriceType" integer ,
"Price" integer ,
"Buy_Char" integer ,
"Upgrade_Rune01" integer ,
"Upgrade_Rune02" integer ,
"Upgrade_Point" integer ,
"Acq_Condition" varchar ,
"Acq_Condition_Eng" varchar ,
"Buy_Benefit" varchar ,
"Buy_Benefit_Eng" varchar ,
"Char_Script" varchar ,
"Char_Script_Eng" varchar ,
"Weapon_Name" varchar ,
"Weapon_Name_Eng" varchar ,
"Weapon_Script" varchar ,
"Weapon_Script_Eng" varchar ,
"Prefab_Name" varchar ,
"Icon" varchar ,
"Upgrade_ID" integer ,
"Special_Skill" integer ,
"MainTarget_StunChance" integer ,
"MainTarget_StunTime" integer ,
"MainTarget_AutoHit_Time" integer ,
"MainTarget_Synch_Bonus" float ,
"SubTarget_MaxCount" integer ,
"SubTarget_Damage" float ,
"SubTarget_StunChance" integer ,
"SubTarget_StunTime" integer ,
"SubAttack_Length" float ,
"PowerBullet_Start_Effect" varchar ,
"PowerBullet_Effect" varchar ,
"PowerBullet_PrepareSound" varchar ,
"PowerBullet_ShotSound" varchar ,
"Charm_ContinueTime" integer ,
"MainTarget_Slowtime" integer ,
"BulletCount" integer ,
"Geote_StunCount" integer ,
"Message_Script" varchar ,
"Message_Script_Eng" varchar ,
"Icon_Name2" varchar ,
"Icon_Name" varchar ,
"Victoria_ForceMax" integer ,
"Victoria_ForceHitUse" integer ,
"Victoria_ForceTimeUse" integer ,
"Victoria_Recharge" integer ,
"StartCommentText" varchar );
CREATE TABLE "Attribute_ClearItem" (
"ID" integer primary key not null ,
"ClearItem_Name" varchar ,
"ClearItem_Name_Eng" varchar ,
"ClearItem_Type" integer ,
"Piece_Count" integer ,
"Icon_Name" varchar );
CREATE TABLE "Attribute_IngameItem" (
"ID" integer primary key not null ,
"Name" varchar ,
"Item_Type" integer ,
"SkillID" integer ,
"Prefab" varchar ,
"Get_Value" integer ,
"Get_Sound" varchar ,
"Get_Effect" varchar );
CREATE TABLE "Attribute_NPCAbility" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"DisplayName" varchar ,
"DisplayName_Eng" varchar ,
"Entity_Type" integer ,
"Level" float ,
"MaxHP" integer ,
"Melee_Damage" integer ,
"Shot_Damage" integer ,
"Skill01" integer ,
"Skill_Prob" integer ,
"SkillCount_Max" integer ,
"SkillAni_Time" integer ,
"Atk_Type" integer ,
"Score" integer ,
"DropCountID" integer ,
"DropID" integer ,
"prefab_Name" varchar ,
"prefab_Scale" float ,
"Attack_Effect" varchar ,
"Death_Effect" varchar ,
"Attack_Sound" varchar ,
"Hit_Sound" varchar ,
"Death_Sound" varchar ,
"Charging_Time" integer ,
"Charging_Effect" varchar ,
"Attack_Contime" integer );
CREATE TABLE "Attribute_NPCAI" (
"ID" integer primary key not null ,
"Name" varchar ,
"Move_Type" integer ,
"Move_Time_Min" integer ,
"Move_Time_Max" integer ,
"Attack_Prob" integer ,
"Attack_Cooltime" integer ,
"Move_Speed_Min" float ,
"Move_Speed_Max" float ,
"Front_Prob" integer ,
"Back_Prob" integer ,
"Left_Prob" integer ,
"Right_Prob" integer );
CREATE TABLE "Attribute_Pet" (
"ID" integer primary key not null ,
"Class" integer ,
"Name" varchar ,
"English_Name" varchar ,
"Level" integer ,
"RunSpeed" integer ,
"Stamina" integer ,
"Recovery_Time" integer ,
"Dmg" integer ,
"Attack_Range" float ,
"Skill_Time" integer ,
"SkillID01" integer ,
"SkillID02" integer ,
"SkillID03" integer ,
"GiveType" integer ,
"PriceType" integer ,
"Price" integer ,
"Upgrade_Rune01" integer ,
"Upgrade_Rune02" integer ,
"Upgrade_Point" integer ,
"Acq_Condition" varchar ,
"Acq_Condition_ENG" varchar ,
"Script_Shot" varchar ,
"Script_Shot_Eng" varchar ,
"Script" varchar ,
"Script_Eng" varchar ,
"Prefab_Name" varchar ,
"Icon" varchar ,
"Upgrade_ID" integer ,
"Attack_Effect" varchar ,
"Hit_Effect" varchar ,
"Message_Script1" varchar ,
"Message_Script1_Eng" varchar ,
"Attack_Sound" varchar ,
"Attack_Contime" integer ,
"AttackType" integer ,
"Attack_Cooltime" integer ,
"Message_Script2" varchar ,
"Message_Script2_Eng" varchar ,
"PriceChange_ConditionType" integer ,
"ConditionValue01" integer ,
"ConditionValue02" integer ,
"ChangePriceType" integer ,
"ChangePrice" integer );
CREATE TABLE "Attribute_PetSkill" (
"ID" integer primary key not null ,
"Name" varchar ,
"Level" integer ,
"Skill_ContinueTime" integer ,
"Name_Eng" varchar ,
"Skill_Factor" integer ,
"Skill_Value" integer ,
"Dmg" integer ,
"Dmg_Radius" float ,
"Summons_Prefab" varchar ,
"Skill_Aura_Effect" varchar ,
"Skill_Fire_Effect" varchar ,
"Skill_Hit_Effect" varchar ,
"Shot_Sound" varchar ,
"End_Sound" varchar );
CREATE TABLE "Attribute_Rune" (
"ID" integer primary key not null ,
"Name" varchar ,
"Prefab" varchar ,
"Get_Value" varchar ,
"Get_Sound" varchar ,
"Get_Effect" varchar ,
"Rune_Point" integer );
CREATE TABLE "Attribute_Skill" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"Skill_Type" integer ,
"Skill_ContinueTime" float ,
"Skill_Factor" integer ,
"SkillEffect_Oper" integer ,
"SkillEffect_Value" float ,
"Cool_Time" float ,
"EffectName" varchar ,
"MainTarget_Oper" integer ,
"MainTarget_Dmg" float ,
"SubTarget_Oper" integer ,
"SubTarget_Dmg" float ,
"Summons_Prefab" varchar ,
"Skill_Aura_Effect" varchar ,
"Skill_Start_Effect" varchar ,
"Skill_Main_Effect" varchar ,
"Skill_Hit_Effect" varchar ,
"Shot_Sound" varchar ,
"SummonAbility_ID" integer ,
"SummonAI_ID" integer );
CREATE TABLE "Attribute_Stage" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageTitle" varchar ,
"StageTitle_Eng" varchar ,
"StageTableName" integer ,
"StageGrade" integer ,
"Map_Level" integer ,
"Door_Count" integer ,
"Disable_Fence" integer ,
"Firewall" integer ,
"Firewall_Count" integer ,
"Firewall_Time" integer ,
"Firewall_Damage" integer ,
"Firewall_Radius" float ,
"Firewall_ReadyEffect" varchar ,
"Firewall_Effect" varchar ,
"Map_Resource" varchar ,
"WorldTicketID" integer ,
"Limited_Time" float ,
"Fury_Time" integer ,
"ItemSpeed" float ,
"Clear_Score" integer ,
"Damage" integer ,
"ClearCondition01" integer ,
"ConditionValue01" integer ,
"ConditionItem01" integer ,
"ConditionMonster01" integer ,
"ClearCondition02" integer ,
"ConditionValue02" integer ,
"ConditionItem02" integer ,
"ConditionMonster02" integer ,
"BossID" integer ,
"WithBossID" integer ,
"BossID02" integer ,
"WithBossID02" integer ,
"GoldLimit" integer ,
"OneTime_RewardItemID" integer ,
"OneTime_RewardGold" integer ,
"OneTime_RewardCrystal" integer ,
"RewardClassID" integer ,
"AlternativeReward" integer ,
"RuneLimitCount" integer ,
"GoldRuneLimitCount" integer ,
"OneTime_RewardWeapon" integer ,
"MinLootingCount" integer ,
"MaxLootingCount" integer ,
"Legend_Chance" integer ,
"Unique_Chance" integer ,
"Extra_Chance" integer ,
"Normal_Chance" integer ,
"SummonGold" integer ,
"MissonScript" varchar ,
"MissonScript_Eng" varchar ,
"SyonpScript" varchar ,
"SyonpScript_Eng" varchar ,
"FailedScript" varchar ,
"FailedScript_Eng" varchar ,
"PerfectScore" integer ,
"Bonus_Count" integer ,
"Bonus_DropCountID" integer ,
"Bonus_DropID" integer ,
"Bonus_ItemSpeed" float ,
"GoldCastle_Chance" integer ,
"GoldCastle_DropCount" integer ,
"UI_Tutorial" integer ,
"Check_Stage" integer );
CREATE TABLE "Attribute_StageLock" (
"ID" integer primary key not null ,
"World" integer ,
"StageID" integer ,
"InvitationCount" integer ,
"ResultStarCount" integer ,
"PriceType" integer ,
"Price" integer );
CREATE TABLE "Attribute_StoreItem" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"UseType" integer ,
"SkillID" integer ,
"Cooltime" integer ,
"Contime" integer ,
"Icon" varchar ,
"Script" varchar ,
"Script_Eng" varchar ,
"IOS_Script" varchar ,
"IOS_Script_Eng" varchar ,
"ItemID" integer ,
"Count" integer ,
"Price_Type" integer ,
"Price" integer ,
"UseSound" varchar );
CREATE TABLE "Attribute_Weapon" (
"ID" integer primary key not null ,
"NameKOR" varchar ,
"NameENG" varchar ,
"WeaponSort" integer ,
"WeaponType" integer ,
"UsageClass" integer ,
"RankType" integer ,
"WeaponStart_Effect" varchar ,
"Weapon_Effect" varchar ,
"Grade" integer ,
"Basic_Damage" integer ,
"Skill_Damage" integer ,
"Reload_Time" integer ,
"HeadShot_Bonus" float ,
"BonusAttackType" integer ,
"BonusAttackValue" integer ,
"Power_Material_ID" integer ,
"Powerup_Material_Count" integer ,
"EnchantPoint" integer ,
"EnchantSuccessPoint" integer ,
"Powerup_Probability" integer ,
"Powerup_PriceType01" integer ,
"Powerup_PriceType01_Price" integer ,
"Powerup_PriceType02" integer ,
"Powerup_PriceType02_Price" integer ,
"Powerup_Result_ID" integer ,
"Specialty_Script" varchar ,
"Specialty_Script_Eng" varchar ,
"Icon_Name" varchar ,
"IconBG_Name" varchar ,
"Summons_Script1" varchar ,
"Summons_Script1_Eng" varchar ,
"Ballon_Script" varchar ,
"Ballon_Script_Eng" varchar );
CREATE TABLE "Attribute_World" (
"ID" integer primary key not null ,
"NameKOR" varchar ,
"NameENG" varchar ,
"SpawnTableType" integer ,
"BaseClass" integer ,
"CashClass" integer ,
"Weekday" integer ,
"Conditon_Script" varchar );
CREATE TABLE "Daily_Present" (
"ID" integer primary key not null ,
"CardType" integer ,
"Daily_Count" integer ,
"ItemID01" integer ,
"Count01" integer ,
"ItemID02" integer ,
"Count02" integer ,
"ItemID03" integer ,
"Count03" integer ,
"Script" varchar ,
"Script_Eng" varchar );
CREATE TABLE "Forbidden_List" (
"ID" integer primary key not null ,
"FoName" varchar ,
"Sort" varchar );
CREATE TABLE "Friend_List" (
"ID" integer primary key not null ,
"AccountID" varchar ,
"Profile" varchar );
CREATE TABLE "GuestLogin_Setup" (
"ID" integer primary key not null ,
"Open_Char01" integer ,
"Open_Weapon01" integer ,
"Open_Char02" integer ,
"Open_Weapon02" integer ,
"Open_Char03" integer ,
"Open_Weapon03" integer ,
"Stage_Max" integer ,
"GoldCount" integer ,
"CrystalCount" integer ,
"Heart" integer );
CREATE TABLE "Invitation_Reward" (
"ID" integer primary key not null ,
"Invitation_Count" integer ,
"ItemID01" integer ,
"Item_Count01" integer ,
"ItemID02" integer ,
"Item_Count02" integer ,
"ItemID03" integer ,
"Item_Count03" integer );
CREATE TABLE "Item" (
"ID" integer primary key not null ,
"Item_Type" integer ,
"Item_Name" varchar ,
"Item_Type_Eng" varchar ,
"RefID" integer ,
"Icon2" varchar ,
"Item_Name_Eng" varchar ,
"Icon" varchar ,
"Prefab_Name" varchar );
CREATE TABLE "Lottery_Price" (
"ID" integer primary key not null ,
"Lottery_Type" integer ,
"PriceType" integer ,
"Price" integer );
CREATE TABLE "Message_Error" (
"ID" integer primary key not null ,
"Name" varchar ,
"Context" varchar ,
"Context_ENG" varchar );
CREATE TABLE "Message_Event" (
"ID" integer primary key not null ,
"EventType" integer ,
"LobbyTitleScript" varchar ,
"LobbyTitleScript_Eng" varchar ,
"LobbySubScript" varchar ,
"LobbySubScript_Eng" varchar ,
"ResultScriptNormal" varchar ,
"ResultScriptNormal_Eng" varchar ,
"ResultScriptComplete" varchar ,
"ResultScriptComplete_Eng" varchar ,
"GameStartScript" varchar ,
"GameStartScript_Eng" varchar ,
"IconName" varchar ,
"RewardPopupScript" varchar ,
"RewardPopupScript_Eng" varchar ,
"PopIconName" varchar ,
"WeaponListScript" varchar ,
"WeaponListScript_Eng" varchar ,
"ArtifactListScript" varchar ,
"ArtifactListScript_Eng" varchar ,
"SummonKeyPageScript" varchar ,
"SummonKeyPageScript_Eng" varchar ,
"CrystalShopScript" varchar ,
"CrystalShopScript_Eng" varchar ,
"ContinuePageScript" varchar ,
"ContinuePageScript_Eng" varchar );
CREATE TABLE "Message_KaKao" (
"ID" integer primary key not null ,
"TemplateID" integer ,
"Name" varchar ,
"KakaoMessageType" integer ,
"Context" varchar ,
"Value01" varchar ,
"Value02" varchar ,
"Value03" varchar );
CREATE TABLE "Message_Loading" (
"ID" integer primary key not null ,
"Script" varchar ,
"Script_Eng" varchar );
CREATE TABLE "Message_PetComment" (
"ID" integer primary key not null ,
"PetType" integer ,
"Ment" varchar ,
"Ment_English" varchar );
CREATE TABLE "Message_Tutorial" (
"ID" integer primary key not null ,
"TutorialType" integer ,
"MentOder" integer ,
"Image" varchar ,
"Ment" varchar ,
"Ment_ENG" varchar );
CREATE TABLE "Message_UI" (
"ID" integer primary key not null ,
"UIType" integer ,
"Context_Eng" varchar ,
"Context" varchar ,
"Select01" varchar ,
"Select01_Eng" varchar ,
"Select02" varchar ,
"Select02_Eng" varchar ,
"Select03" varchar ,
"Description" varchar ,
"Description_Eng" varchar ,
"Title" varchar );
CREATE TABLE "NPC_Looting" (
"ID" integer primary key not null ,
"World" integer ,
"PoolCocept" varchar ,
"DropID" integer ,
"Onlyone" integer ,
"BubbleItem" integer ,
"ClearItem" integer ,
"ItemID" integer ,
"Chance" integer );
CREATE TABLE "NPC_LootingCount" (
"ID" integer primary key not null ,
"CountID" integer ,
"Count" integer ,
"Chance" integer );
CREATE TABLE "NPC_LootingMark" (
"ID" integer primary key not null ,
"World" integer ,
"Concept" varchar ,
"MarkStar_Effect" varchar ,
"MarkStar_DropID" integer ,
"MarkGold_Effect" varchar ,
"MarkGold_DropID" integer ,
"MarkRune_Effect" varchar ,
"MarkRune_DropID" integer ,
"ChangeSpeed" integer );
CREATE TABLE "NPC_Spawn_Eri" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Fri" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"Name_Eng" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"HalloweenChild_Eng" varchar ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Kael" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Mon" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"Name_Eng" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"HalloweenChild_Eng" varchar ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Special" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"Name_Eng" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"HalloweenChild_Eng" varchar ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Story" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"Name_Eng" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"HalloweenChild_Eng" varchar ,
"Door_Num" integer ,
"Door_RandomSpawn" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Thu" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"Name_Eng" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"HalloweenChild_Eng" varchar ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Tue" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"Name_Eng" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"HalloweenChild_Eng" varchar ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Tutorial" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"Name_Eng" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"HalloweenChild_Eng" varchar ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Vanhelsing" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Victoria" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Wed" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"Name_Eng" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"HalloweenChild_Eng" varchar ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Weekend" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"Name_Eng" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"HalloweenChild_Eng" varchar ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Zaha" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "NPC_Spawn_Zyden" (
"ID" integer primary key not null ,
"WorldID" integer ,
"StageID" integer ,
"Spawn_Time" integer ,
"ApproachID" integer ,
"SpawnPause" integer ,
"NameKOR" varchar ,
"NPCAbility_ID" integer ,
"NPCAI_ID" integer ,
"BossID" integer ,
"Attack_Add_Value" integer ,
"Speed_Add_Value" float ,
"HP_Add_Value" integer ,
"DropCountID" integer ,
"DropMarkID" integer ,
"HalloweenChild" integer ,
"Door_Num" integer ,
"Stand_Ani" integer ,
"Approach_Time" integer ,
"Knock_Time" integer ,
"Tutorial_Type" integer );
CREATE TABLE "Present_List" (
"ID" integer primary key not null ,
"Name" varchar ,
"BonusCount" integer ,
"Inapp_PaymentID" integer ,
"Inapp_PaymentID_Apple" integer ,
"Event" integer ,
"Icon" varchar );
CREATE TABLE "Ranking_Reward" (
"ID" integer primary key not null ,
"RankingGroup" integer ,
"Rank_Min" integer ,
"Rank_Max" integer ,
"Rank_Reward" integer ,
"RewardCount" integer );
CREATE TABLE "RuneBox_Lottery" (
"ID" integer primary key not null ,
"RuneType" integer ,
"ItemCount_Min" integer ,
"ItemCount_Max" integer ,
"Item_Chance" integer );
CREATE TABLE "Store_List" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_ENG" varchar ,
"OS" integer ,
"Tab" integer ,
"ProductID" varchar ,
"RateDiscount" varchar ,
"ItemID01" integer ,
"Count01" integer ,
"ItemID02" integer ,
"Count02" integer ,
"ItemID03" integer ,
"Count03" integer ,
"Price_Type" integer ,
"Price" float ,
"Icon" varchar ,
"SurpriseFlag" integer ,
"OnlyoneFlag" integer ,
"Enable" integer );
CREATE TABLE "StoreEvent_List" (
"ID" integer primary key not null ,
"StoreID" integer ,
"ItemID01" integer ,
"Count01" integer ,
"ItemID02" integer ,
"Count02" integer ,
"ItemID03" integer ,
"Count03" integer ,
"ItemID04" integer ,
"Count04" integer ,
"Price_ItemID" integer ,
"Price" integer ,
"Event" integer ,
"StartDate" integer ,
"EndDate" integer ,
"Always" integer ,
"WeekDay" integer );
CREATE TABLE "ThanksGiving_EventReward" (
"ID" integer primary key not null ,
"EventCake_Count" integer ,
"Reward_Item" integer ,
"Reward_Count" integer );
CREATE TABLE "Type_Artifact_SkillFactor" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_ArtifactGrade" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Atksytle" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_BarricadeFactor" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_BossSkill" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_BossSkillFactor" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Card" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Cash" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_CharLevel" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Class" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"Name_Ref" varchar ,
"OrderNum" integer ,
"WeaponType" varchar ,
"WeaponType_ENG" varchar ,
"BarColor_Red" integer ,
"BarColor_Green" integer ,
"BarColor_Blue" integer );
CREATE TABLE "Type_ClearCondition" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar ,
"Script" varchar );
CREATE TABLE "Type_ClearItem" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_DailyEvent" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar ,
"Script" varchar );
CREATE TABLE "Type_DailyLimit" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Entity" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_EventApp" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_EventReward" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_EventTarget" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_GameMode" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_GlobalAbility" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Item" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_ItemUse" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_KakaoMessage" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Linenotice" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Lottery" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Message" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_MessageCreatorText" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar ,
"Text" varchar ,
"Text_Eng" varchar ,
"Description" varchar );
CREATE TABLE "Type_MessageTipText" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar ,
"Title" varchar ,
"Title_Eng" varchar ,
"Text" varchar ,
"Text_Eng" varchar ,
"Description" varchar );
CREATE TABLE "Type_Mission" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_MonsterGrade" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_MoveType" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Notice" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_NoticeShow" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_NoticeTarget" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Operator" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_OS" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Pet" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar ,
"OrderNum" integer );
CREATE TABLE "Type_PetAttackType" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_PetCondition" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar ,
"Script" varchar );
CREATE TABLE "Type_PetLevel" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_PetSkillFactor" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_PetUse" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_RankingGroup" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"Name_Ref" varchar ,
"Score_Min" integer );
CREATE TABLE "Type_SGaugeFilling" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Skill" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_SkillFactor" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_SpawnScript" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_StageGrade" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_StoreItem" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_StoreTab" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Tutorial" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar ,
"Tutorial_Script" varchar );
CREATE TABLE "Type_UIText" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar ,
"Text" varchar ,
"Text_Eng" varchar ,
"Description" varchar );
CREATE TABLE "Type_Weapon" (
"ID" integer primary key not null ,
"Name" varchar ,
"NameENG" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_WeaponGrade" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_WeaponRank" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_WeaponSpecialtyType" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_WeaponType" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Eng" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Type_Weekday" (
"ID" integer primary key not null ,
"Name" varchar ,
"Name_Ref" varchar );
CREATE TABLE "Weapon_Summon" (
"ID" integer primary key not null ,
"Type" integer ,
"Count1_Chance" integer ,
"Count2_Chance" integer ,
"Count3_Chance" integer ,
"Count4_Chance" integer ,
"Legend_Chance" integer ,
"Unique_Chance" integer ,
"Extra_Chance" integer ,
"Normal_Chance" integer );
INSERT INTO "Item" ("ID", "Item_Type", "Item_Name", "Item_Type_Eng", "RefID", "Icon2", "Item_Name_Eng", "Icon", "Prefab_Name") VALUES
(1, 7, 'Gold', 'Gold', 0, '', 'Gold', '', ''),
(2, 8, 'Crystal', 'Crystal', 0, '', 'Crystal', '', ''),
(3, 9, 'Heart', 'Heart', 0, '', 'Heart', '', '');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (1, 'AddHeadshotScore', 'AddHeadshotScore');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (2, 'AddScore', 'AddScore');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (3, 'AttackChance', 'AttackChance');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (4, 'AttackPlus', 'AttackPlus');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (5, 'Blood', 'Blood');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (6, 'Bonus_Count', 'Bonus_Count');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (7, 'Char_Level', 'Char_Level');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (8, 'Child_ScorePlus', 'Child_ScorePlus');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (9, 'FlareItem', 'FlareItem');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (10, 'FlareItem_Cooltime', 'FlareItem_Cooltime');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (11, 'FriendTime', 'FriendTime');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (12, 'Gold', 'Gold');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (13, 'HP', 'HP');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (14, 'HP_Restore', 'HP_Restore');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (15, 'HeadShotBonus', 'HeadShotBonus');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (16, 'Jewel_ScorePlus', 'Jewel_ScorePlus');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (17, 'Magnet', 'Magnet');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (18, 'Monster_AddDamage', 'Monster_AddDamage');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (19, 'MoveSpeed', 'MoveSpeed');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (20, 'Pet_Attack', 'Pet_Attack');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (21, 'Pet_Cooltime', 'Pet_Cooltime');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (22, 'PoisonDamage', 'PoisonDamage');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (23, 'ReloadTime', 'ReloadTime');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (24, 'Shield', 'Shield');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (25, 'SpecialPoint', 'SpecialPoint');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (26, 'SpecialSkillDamage', 'SpecialSkillDamage');
INSERT INTO "Type_Artifact_SkillFactor" (ID, Name_Ref, Name_Eng) VALUES (27, 'Weapon_Grade', 'Weapon_Grade');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (1, 'Move_Attack', 'Move_Attack');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (2, 'Position', 'Position');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (3, 'Melee', 'Melee');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (4, 'Ranged', 'Ranged');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (5, 'Ranged_3WayTarget', 'Ranged_3WayTarget');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (6, 'Breath', 'Breath');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (7, 'Con_Position', 'Con_Position');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (8, 'Summon', 'Summon');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (9, 'Storm4', 'Storm4');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (10, 'DevilEye', 'DevilEye');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (11, 'Clone', 'Clone');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (12, 'PoisonDrop', 'PoisonDrop');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (13, 'Laser', 'Laser');
INSERT INTO "Type_BossSkill" (ID, Name_Ref, Name) VALUES (14, 'Weapon_Stab', 'Weapon_Stab');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (0, 'None', 'None');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (1, 'Kael', 'Kael');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (2, 'Ailee', 'Ailee');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (3, 'Tanker', 'Tanker');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (4, 'ST23', 'ST23');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (5, 'Eri', 'Eri');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (6, 'Zyden', 'Zyden');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (7, 'Zaha', 'Zaha');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (8, 'Eyeless', 'Eyeless');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (9, 'Victoria', 'Victoria');
INSERT INTO "Type_Class" (ID, Name_Ref, Name_Eng) VALUES (10, 'VanHelsing', 'VanHelsing');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (1, 'AllKill', 'AllKill');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (2, 'KillCount', 'KillCount');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (3, 'ClearItem', 'ClearItem');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (4, 'Recovery', 'Recovery');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (5, 'BossKill', 'BossKill');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (6, 'ScoreLimit', 'ScoreLimit');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (7, 'TimeLimit_Failed', 'TimeLimit_Failed');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (8, 'TimeLimit_Complete', 'TimeLimit_Complete');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (9, 'RuneCollect01', 'RuneCollect01');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (10, 'RuneCollect02', 'RuneCollect02');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (11, 'Kidnap', 'Kidnap');
INSERT INTO "Type_ClearCondition" (ID, Name_Ref, Name) VALUES (12, 'ClearTarget', 'ClearTarget');
INSERT INTO "Type_ClearItem" (ID, Name_Ref, Name) VALUES (1, 'GoldenKey', 'GoldenKey');
INSERT INTO "Type_ClearItem" (ID, Name_Ref, Name) VALUES (2, 'Map', 'Map');
INSERT INTO "Type_ClearItem" (ID, Name_Ref, Name) VALUES (3, 'Devil_Sword', 'Devil_Sword');
INSERT INTO "Type_ClearItem" (ID, Name_Ref, Name) VALUES (4, 'CursedNecklace', 'CursedNecklace');
INSERT INTO "Type_ClearItem" (ID, Name_Ref, Name) VALUES (5, 'HolyBone', 'HolyBone');
INSERT INTO "Type_ClearItem" (ID, Name_Ref, Name) VALUES (6, 'PowerSeal', 'PowerSeal');
INSERT INTO "Type_ClearItem" (ID, Name_Ref, Name) VALUES (7, 'SealedLock', 'SealedLock');
INSERT INTO "Type_ClearItem" (ID, Name_Ref, Name) VALUES (8, 'SoulBottle', 'SoulBottle');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (0, 'None', 'None');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (1, 'GoldDay', 'GoldDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (2, 'RuneDay', 'RuneDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (3, 'UnlimitMagneticDay', 'UnlimitMagneticDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (4, 'LotteryDay', 'LotteryDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (5, 'CompositionDay', 'CompositionDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (6, 'KeyDay', 'KeyDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (7, 'PayBackDay', 'PayBackDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (8, 'OverHighScoreDay', 'OverHighScoreDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (9, 'HeartDay', 'HeartDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (10, 'FriendShipDay', 'FriendShipDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (11, 'FenceUpItemDay', 'FenceUpItemDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (12, 'HealthUpItemDay', 'HealthUpItemDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (13, 'SkillDay', 'SkillDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (14, 'EnchantDay', 'EnchantDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (15, 'RelayDay', 'RelayDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (16, 'StageScoreDay', 'StageScoreDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (17, 'TotalScoreDay', 'TotalScoreDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (18, 'KillDay', 'KillDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (19, 'BossKillDay', 'BossKillDay');
INSERT INTO "Type_DailyEvent" (ID, Name_Ref, Name) VALUES (20, 'PlayCountDay', 'PlayCountDay');
INSERT INTO "Type_Entity" (ID, Name_Ref, Name_Eng) VALUES (0, 'None', 'None');
INSERT INTO "Type_Entity" (ID, Name_Ref, Name_Eng) VALUES (1, 'GhostBomb', 'GhostBomb');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (2, 'Pet', 'Pet');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (3, 'Artifact', 'Artifact');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (4, 'IngameItem', 'IngameItem');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (5, 'StoreItem', 'StoreItem');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (7, 'Gold', 'Gold');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (8, 'Crystal', 'Crystal');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (9, 'Heart', 'Heart');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (10, 'Cash', 'Cash');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (11, 'OopsPoint', 'OopsPoint');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (12, 'Rune_Lottery', 'Rune_Lottery');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (13, 'Normal_Artifact_Summon', 'Normal_Artifact_Summon');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (14, 'Rare_Artifact_Summon', 'Rare_Artifact_Summon');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (15, 'Rune_Red', 'Rune_Red');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (16, 'Rune_Green', 'Rune_Green');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (17, 'Rune_Blue', 'Rune_Blue');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (18, 'Rune_Grey', 'Rune_Grey');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (19, 'Rune_Purple', 'Rune_Purple');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (20, 'Rune_Gold', 'Rune_Gold');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (21, 'Ticket_4Area', 'Ticket_4Area');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (22, 'Ticket_5Area', 'Ticket_5Area');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (23, 'ScoreJewel', 'ScoreJewel');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (24, 'DropBomb', 'DropBomb');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (25, 'SpecailBall', 'SpecailBall');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (27, 'SummonKey', 'SummonKey');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (28, 'Normal_Weapon_Summon', 'Normal_Weapon_Summon');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (29, 'Rare_Weapon_Summon', 'Rare_Weapon_Summon');
INSERT INTO "Type_Item" (ID, Name_Ref, Name) VALUES (30, 'Event_Bubble', 'Event_Bubble');
INSERT INTO "Type_KakaoMessage" (ID, Name_Ref, Name) VALUES (1, 'KakaoTalk_Send_HeartBuy_Message', 'KakaoTalk_Send_HeartBuy_Message');
INSERT INTO "Type_MoveType" (ID, Name_Ref, Name) VALUES (0, 'Class_None', 'Class_None');
INSERT INTO "Type_MoveType" (ID, Name_Ref, Name) VALUES (1, 'F_Move', 'F_Move');
INSERT INTO "Type_MoveType" (ID, Name_Ref, Name) VALUES (2, 'FB_Move', 'FB_Move');
INSERT INTO "Type_MoveType" (ID, Name_Ref, Name) VALUES (3, 'RL_Move', 'RL_Move');
INSERT INTO "Type_MoveType" (ID, Name_Ref, Name) VALUES (4, 'Random_Move', 'Random_Move');
INSERT INTO "Type_Notice" (ID, Name_Ref, Name) VALUES (1, 'Notice', 'Notice');
INSERT INTO "Type_Notice" (ID, Name_Ref, Name) VALUES (2, 'Event', 'Event');
INSERT INTO "Type_Notice" (ID, Name_Ref, Name) VALUES (3, 'WebUrl', 'WebUrl');
INSERT INTO "Type_NoticeShow" (ID, Name_Ref, Name) VALUES (1, 'EveryTime', 'EveryTime');
INSERT INTO "Type_NoticeShow" (ID, Name_Ref, Name) VALUES (2, 'OnceADay', 'OnceADay');
INSERT INTO "Type_NoticeShow" (ID, Name_Ref, Name) VALUES (3, 'OnlyOne', 'OnlyOne');
INSERT INTO "Type_OS" (ID, Name_Ref, Name) VALUES (1, 'AOS', 'AOS');
INSERT INTO "Type_Operator" (ID, Name_Ref, Name) VALUES (1, 'Plus', 'Plus');
INSERT INTO "Type_Operator" (ID, Name_Ref, Name) VALUES (2, 'Minus', 'Minus');
INSERT INTO "Type_Operator" (ID, Name_Ref, Name) VALUES (3, 'Multiple', 'Multiple');
INSERT INTO "Type_Operator" (ID, Name_Ref, Name) VALUES (4, 'Percent', 'Percent');
INSERT INTO "Type_Operator" (ID, Name_Ref, Name) VALUES (5, 'PerPlus', 'PerPlus');
INSERT INTO "Type_Operator" (ID, Name_Ref, Name) VALUES (6, 'PerMinus', 'PerMinus');
INSERT INTO "Type_PetCondition" (ID, Name_Ref, Name) VALUES (0, 'None', 'None');
INSERT INTO "Type_PetCondition" (ID, Name_Ref, Name) VALUES (1, 'StageClear', 'StageClear');
INSERT INTO "Type_PetCondition" (ID, Name_Ref, Name) VALUES (2, 'AcquireCharacter', 'AcquireCharacter');
INSERT INTO "Type_PetCondition" (ID, Name_Ref, Name) VALUES (3, 'AcquireStar', 'AcquireStar');
INSERT INTO "Type_PetCondition" (ID, Name_Ref, Name) VALUES (4, 'AcquireArtifact', 'AcquireArtifact');
INSERT INTO "Type_PetCondition" (ID, Name_Ref, Name) VALUES (5, 'AcquirePet', 'AcquirePet');
INSERT INTO "Type_PetCondition" (ID, Name_Ref, Name) VALUES (6, 'AcquireWeapon', 'AcquireWeapon');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (1, 'TargetAttack', 'TargetAttack');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (2, 'Turn_TargetAttack', 'Turn_TargetAttack');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (3, 'ChildRescue', 'ChildRescue');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (4, 'PeneAttack', 'PeneAttack');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (5, 'Turn_MoveAttack', 'Turn_MoveAttack');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (6, 'Buff_Survive', 'Buff_Survive');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (7, 'Make_Item', 'Make_Item');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (8, 'Twist', 'Twist');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (9, 'Circle_AreaAttack', 'Circle_AreaAttack');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (10, 'AllStop', 'AllStop');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (11, 'Slow', 'Slow');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (12, 'Stun', 'Stun');
INSERT INTO "Type_PetSkillFactor" (ID, Name_Ref, Name) VALUES (13, 'Buff_Demage', 'Buff_Demage');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (0, 'None', 'None');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (1, 'Magnet', 'Magnet');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (2, 'Gold', 'Gold');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (3, 'Score', 'Score');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (4, 'Hp', 'Hp');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (5, 'EveryAttack', 'EveryAttack');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (6, 'Stun', 'Stun');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (7, 'Slow', 'Slow');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (8, 'AcrossBomb', 'AcrossBomb');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (9, 'DoorBomb', 'DoorBomb');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (10, 'AlloutAttack', 'AlloutAttack');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (11, 'SpecialPointFull', 'SpecialPointFull');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (12, 'Attack', 'Attack');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (13, 'RapidAttack', 'RapidAttack');
INSERT INTO "Type_SkillFactor" (ID, Name_Ref, Name) VALUES (14, 'RangeAttack', 'RangeAttack');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (6, 'NPC_Spawn_Mon', 'NPC_Spawn_Mon');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (7, 'NPC_Spawn_Tue', 'NPC_Spawn_Tue');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (8, 'NPC_Spawn_Wed', 'NPC_Spawn_Wed');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (9, 'NPC_Spawn_Thu', 'NPC_Spawn_Thu');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (10, 'NPC_Spawn_Fri', 'NPC_Spawn_Fri');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (11, 'NPC_Spawn_Weekend', 'NPC_Spawn_Weekend');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (12, 'NPC_Spawn_Kael', 'NPC_Spawn_Kael');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (13, 'NPC_Spawn_Victoria', 'NPC_Spawn_Victoria');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (14, 'NPC_Spawn_Zaha', 'NPC_Spawn_Zaha');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (15, 'NPC_Spawn_Vanhelsing', 'NPC_Spawn_Vanhelsing');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (16, 'NPC_Spawn_Story', 'NPC_Spawn_Story');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (17, 'NPC_Spawn_Eri', 'NPC_Spawn_Eri');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (18, 'NPC_Spawn_Zyden', 'NPC_Spawn_Zyden');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (19, 'NPC_Spawn_Special', 'NPC_Spawn_Special');
INSERT INTO "Type_SpawnScript" (ID, Name_Ref, Name) VALUES (20, 'NPC_Spawn_Tutorial', 'NPC_Spawn_Tutorial');
INSERT INTO "Type_StoreItem" (ID, Name_Ref, Name) VALUES (1, 'Friend_Help', 'Friend_Help');
INSERT INTO "Type_StoreItem" (ID, Name_Ref, Name) VALUES (2, 'HP_UP', 'HP_UP');
INSERT INTO "Type_StoreItem" (ID, Name_Ref, Name) VALUES (3, 'Chance_UP', 'Chance_UP');
INSERT INTO "Type_StoreItem" (ID, Name_Ref, Name) VALUES (4, 'Special_UP', 'Special_UP');
INSERT INTO "Type_StoreItem" (ID, Name_Ref, Name) VALUES (5, 'Magnet', 'Magnet');
INSERT INTO "Type_StoreItem" (ID, Name_Ref, Name) VALUES (6, 'Flare', 'Flare');
INSERT INTO "Type_StoreTab" (ID, Name_Ref, Name) VALUES (1, 'Crystal', 'Crystal');
INSERT INTO "Type_StoreTab" (ID, Name_Ref, Name) VALUES (2, 'Gold', 'Gold');
INSERT INTO "Type_StoreTab" (ID, Name_Ref, Name) VALUES (3, 'Heart', 'Heart');
INSERT INTO "Type_StoreTab" (ID, Name_Ref, Name) VALUES (4, 'PresentCrystal', 'PresentCrystal');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (0, 'None', 'None');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (1, 'TutoStart', 'TutoStart');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (2, 'Tuto_GetItem', 'Tuto_GetItem');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (3, 'Tuto_BubbleItem', 'Tuto_BubbleItem');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (4, 'Tuto_RuneMark', 'Tuto_RuneMark');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (5, 'Tuto_JewelMark', 'Tuto_JewelMark');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (6, 'Tuto_StarMark', 'Tuto_StarMark');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (7, 'Tuto_DropHeart', 'Tuto_DropHeart');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (8, 'Tuto_Child', 'Tuto_Child');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (9, 'Tuto_Vanhelsing', 'Tuto_Vanhelsing');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (10, 'Tuto_Kael', 'Tuto_Kael');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (11, 'Tuto_Zaha', 'Tuto_Zaha');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (12, 'Tuto_Victoria', 'Tuto_Victoria');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (13, 'Tuto_Eri', 'Tuto_Eri');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (14, 'Tuto_Zyden', 'Tuto_Zyden');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (15, 'Tuto_CharInForce', 'Tuto_CharInForce');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (16, 'Tuto_Weapon', 'Tuto_Weapon');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (17, 'Intro_EggGhost', 'Intro_EggGhost');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (18, 'Intro_EggGhost02', 'Intro_EggGhost02');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (19, 'Intro_Goblin', 'Intro_Goblin');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (20, 'Intro_DeathAngel', 'Intro_DeathAngel');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (21, 'Intro_Franken', 'Intro_Franken');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (22, 'Intro_Werwolf', 'Intro_Werwolf');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (23, 'Intro_Firewall', 'Intro_Firewall');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (24, 'Intro_SmallWitch', 'Intro_SmallWitch');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (25, 'Intro_Mirra', 'Intro_Mirra');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (26, 'Intro_Zombie', 'Intro_Zombie');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (27, 'Intro_FrozenCorpse', 'Intro_FrozenCorpse');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (28, 'Intro_VirginGhost', 'Intro_VirginGhost');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (29, 'Intro_ChinaGhost', 'Intro_ChinaGhost');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (30, 'Intro_LittleGoblin', 'Intro_LittleGoblin');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (31, 'Intro_Shield', 'Intro_Shield');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (32, 'Intro_Reaper', 'Intro_Reaper');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (33, 'Intro_Yeti', 'Intro_Yeti');
INSERT INTO "Type_Tutorial" (ID, Name_Ref, Name) VALUES (34, 'Intro_Dracula', 'Intro_Dracula');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (1, 'ARTIFACT_BUTTON_01', 'ARTIFACT_BUTTON_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (2, 'ARTIFACT_BUTTON_02', 'ARTIFACT_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (3, 'ARTIFACT_BUTTON_03', 'ARTIFACT_BUTTON_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (4, 'ARTIFACT_BUTTON_05', 'ARTIFACT_BUTTON_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (5, 'ARTIFACT_BUTTON_06', 'ARTIFACT_BUTTON_06');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (6, 'ARTIFACT_BUTTON_07', 'ARTIFACT_BUTTON_07');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (7, 'ARTIFACT_BUTTON_09', 'ARTIFACT_BUTTON_09');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (8, 'ARTIFACT_BUTTON_10', 'ARTIFACT_BUTTON_10');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (9, 'ARTIFACT_BUTTON_11', 'ARTIFACT_BUTTON_11');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (10, 'ARTIFACT_BUTTON_12', 'ARTIFACT_BUTTON_12');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (11, 'ARTIFACT_BUTTON_13', 'ARTIFACT_BUTTON_13');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (12, 'ARTIFACT_BUTTON_20', 'ARTIFACT_BUTTON_20');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (13, 'ARTIFACT_BUTTON_21', 'ARTIFACT_BUTTON_21');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (14, 'ARTIFACT_EXPERTSUMMON_TEXT_01', 'ARTIFACT_EXPERTSUMMON_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (15, 'ARTIFACT_EXPERTSUMMON_TEXT_02', 'ARTIFACT_EXPERTSUMMON_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (16, 'ARTIFACT_NORMALSUMMON_TEXT_01', 'ARTIFACT_NORMALSUMMON_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (17, 'ARTIFACT_NORMALSUMMON_TEXT_02', 'ARTIFACT_NORMALSUMMON_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (18, 'ARTIFACT_NORMALSUMMON_TITLE', 'ARTIFACT_NORMALSUMMON_TITLE');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (19, 'ARTIFACT_TEXT_02', 'ARTIFACT_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (20, 'ARTIFACT_TEXT_03', 'ARTIFACT_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (21, 'ARTIFACT_TEXT_06', 'ARTIFACT_TEXT_06');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (22, 'ARTIFACT_TEXT_07', 'ARTIFACT_TEXT_07');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (23, 'ARTIFACT_TEXT_20', 'ARTIFACT_TEXT_20');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (24, 'ARTIFACT_TEXT_21', 'ARTIFACT_TEXT_21');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (25, 'ARTIFACT_TEXT_22', 'ARTIFACT_TEXT_22');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (26, 'ARTIFACT_TEXT_23', 'ARTIFACT_TEXT_23');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (27, 'ARTIFACT_TEXT_24', 'ARTIFACT_TEXT_24');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (28, 'ARTIFACT_TEXT_25', 'ARTIFACT_TEXT_25');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (29, 'ARTIFACT_TEXT_26', 'ARTIFACT_TEXT_26');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (30, 'ARTIFACT_TEXT_27', 'ARTIFACT_TEXT_27');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (31, 'ARTIFACT_TEXT_28', 'ARTIFACT_TEXT_28');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (32, 'ARTIFACT_TEXT_29', 'ARTIFACT_TEXT_29');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (33, 'ARTIFACT_TEXT_30', 'ARTIFACT_TEXT_30');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (34, 'ARTIFACT_TEXT_31', 'ARTIFACT_TEXT_31');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (35, 'ARTIFACT_TEXT_32', 'ARTIFACT_TEXT_32');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (36, 'ARTIFACT_TEXT_33', 'ARTIFACT_TEXT_33');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (37, 'ARTIFACT_TEXT_34', 'ARTIFACT_TEXT_34');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (38, 'ARTIFACT_TEXT_35', 'ARTIFACT_TEXT_35');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (39, 'ARTIFACT_TEXT_36', 'ARTIFACT_TEXT_36');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (40, 'ARTIFACT_TEXT_37', 'ARTIFACT_TEXT_37');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (41, 'ARTIFACT_TEXT_39', 'ARTIFACT_TEXT_39');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (42, 'ARTIFACT_TEXT_40', 'ARTIFACT_TEXT_40');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (43, 'ARTIFACT_TEXT_41', 'ARTIFACT_TEXT_41');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (44, 'ARTIFACT_TEXT_43', 'ARTIFACT_TEXT_43');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (45, 'ARTIFACT_TEXT_44', 'ARTIFACT_TEXT_44');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (46, 'ARTIFACT_TEXT_45', 'ARTIFACT_TEXT_45');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (47, 'ARTIFACT_TITLE_01', 'ARTIFACT_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (48, 'ARTIFACT_TITLE_02', 'ARTIFACT_TITLE_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (49, 'ARTIFACT_TITLE_03', 'ARTIFACT_TITLE_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (50, 'ATTENDANCE_CARDTITLE_01', 'ATTENDANCE_CARDTITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (51, 'ATTENDANCE_CARDTITLE_02', 'ATTENDANCE_CARDTITLE_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (52, 'ATTENDANCE_CARD_BUTTON', 'ATTENDANCE_CARD_BUTTON');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (53, 'ATTENDANCE_TEXT_04', 'ATTENDANCE_TEXT_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (54, 'ATTENDANCE_TEXT_05', 'ATTENDANCE_TEXT_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (55, 'ATTENDANCE_TEXT_06', 'ATTENDANCE_TEXT_06');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (56, 'ATTENDANCE_TEXT_07', 'ATTENDANCE_TEXT_07');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (57, 'ATTENDANCE_TEXT_08', 'ATTENDANCE_TEXT_08');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (58, 'CHART_BUTTON_02', 'CHART_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (59, 'CHAR_BUTTON_03', 'CHAR_BUTTON_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (60, 'CHAR_BUTTON_04', 'CHAR_BUTTON_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (61, 'CHAR_BUY_BUTTON_01', 'CHAR_BUY_BUTTON_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (62, 'CHAR_CHANGE_TEXT_01', 'CHAR_CHANGE_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (63, 'CHAR_CHANGE_TEXT_02', 'CHAR_CHANGE_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (64, 'CHAR_INTENSIFY_TEXT_01', 'CHAR_INTENSIFY_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (65, 'CHAR_INTENSIFY_TEXT_02', 'CHAR_INTENSIFY_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (66, 'CHAR_SELECT_TEXT_01', 'CHAR_SELECT_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (67, 'CHAR_SELECT_TEXT_02', 'CHAR_SELECT_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (68, 'CHAR_TEXT_02', 'CHAR_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (69, 'CHAR_TEXT_03', 'CHAR_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (70, 'CHAR_TITLE_01', 'CHAR_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (71, 'CHAR_TITLE_02', 'CHAR_TITLE_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (72, 'CONTRACT_05', 'CONTRACT_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (73, 'CONTRACT_06', 'CONTRACT_06');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (74, 'CONTRACT_POPUP_02', 'CONTRACT_POPUP_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (75, 'CONTRACT_TITLE_01', 'CONTRACT_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (76, 'CRYSTAL_BUTTON_02', 'CRYSTAL_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (77, 'CRYSTAL_BUTTON_03', 'CRYSTAL_BUTTON_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (78, 'CRYSTAL_GIFT_TEXT_01', 'CRYSTAL_GIFT_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (79, 'CRYSTAL_GIFT_TEXT_02', 'CRYSTAL_GIFT_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (80, 'CRYSTAL_GIFT_TEXT_03', 'CRYSTAL_GIFT_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (81, 'CRYSTAL_GIFT_TITLE_01', 'CRYSTAL_GIFT_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (82, 'CRYSTAL_TEXT_02', 'CRYSTAL_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (83, 'CRYSTAL_TITLE_01', 'CRYSTAL_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (84, 'EVENT_STORE_BUTTON_01', 'EVENT_STORE_BUTTON_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (85, 'EVENT_STORE_TEXT_01', 'EVENT_STORE_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (86, 'EVENT_STORE_TEXT_02', 'EVENT_STORE_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (87, 'EVENT_STORE_TEXT_03', 'EVENT_STORE_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (88, 'EVENT_STORE_TEXT_04', 'EVENT_STORE_TEXT_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (89, 'EVNET_COUPON_TEXT_01', 'EVNET_COUPON_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (90, 'EVNET_COUPON_TEXT_02', 'EVNET_COUPON_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (91, 'EVNET_INVITE_BUTTON_01', 'EVNET_INVITE_BUTTON_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (92, 'EVNET_INVITE_TEXT_01', 'Reward: {0}');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (93, 'EVNET_INVITE_TEXT_02', 'You invited {0} friends!');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (94, 'FAIL_USE_TEXT_02', 'FAIL_USE_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (95, 'FRIENDINFO_BUTTON_TEXT_01', 'FRIENDINFO_BUTTON_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (96, 'FRIENDINFO_BUTTON_TEXT_02', 'FRIENDINFO_BUTTON_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (97, 'FRIENDINFO_TEXT_01', 'FRIENDINFO_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (98, 'FRIENDINFO_TEXT_02', 'FRIENDINFO_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (99, 'FRIENDINFO_TEXT_03', 'FRIENDINFO_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (100, 'FRIENDINFO_TEXT_04', 'FRIENDINFO_TEXT_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (101, 'FRIENDINFO_TEXT_05', 'FRIENDINFO_TEXT_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (102, 'FRIENDINFO_TEXT_06', 'FRIENDINFO_TEXT_06');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (103, 'GOLD_BUTTON_01', 'GOLD_BUTTON_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (104, 'GOLD_TEXT_04', 'GOLD_TEXT_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (105, 'GOLD_TITLE_01', 'GOLD_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (106, 'HEARTSEND_BUTTON_02', 'HEARTSEND_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (107, 'HEARTSEND_TEXT_01', 'HEARTSEND_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (108, 'HEARTSEND_TEXT_02', 'HEARTSEND_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (109, 'HEARTSEND_TITLE_01', 'HEARTSEND_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (110, 'HEART_BUTTON_02', 'HEART_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (111, 'HEART_TEXT_03', 'HEART_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (112, 'HEART_TITLE_01', 'HEART_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (113, 'INGAME_BOAST_TEXT_01', 'INGAME_BOAST_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (114, 'INGAME_BOAST_TEXT_02', 'INGAME_BOAST_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (115, 'INGAME_BOAST_TEXT_03', 'INGAME_BOAST_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (116, 'INGAME_BOAST_TEXT_04', 'INGAME_BOAST_TEXT_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (117, 'INGAME_BOAST_TEXT_05', 'INGAME_BOAST_TEXT_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (118, 'INGAME_BOAST_TITLE_01', 'INGAME_BOAST_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (119, 'INGAME_BOAST_TITLE_02', 'INGAME_BOAST_TITLE_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (120, 'INGAME_BUTTON_01', 'INGAME_BUTTON_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (121, 'INGAME_TEXT_03', 'INGAME_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (122, 'INGAME_TEXT_07', 'INGAME_TEXT_07');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (123, 'INGAME_TEXT_08', 'INGAME_TEXT_08');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (124, 'INGAME_TITLE_03', 'INGAME_TITLE_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (125, 'INGAME_TITLE_11', 'INGAME_TITLE_11');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (126, 'INGAME_TITLE_12', 'INGAME_TITLE_12');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (127, 'INVITE_BUTTON_02', 'INVITE_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (128, 'INVITE_TEXT_01', 'INVITE_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (129, 'INVITE_TEXT_06', 'INVITE_TEXT_06');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (130, 'INVITE_TEXT_07', 'INVITE_TEXT_07');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (131, 'INVITE_TEXT_08', 'INVITE_TEXT_08');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (132, 'INVITE_TEXT_09', 'INVITE_TEXT_09');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (133, 'INVITE_TEXT_10', 'INVITE_TEXT_10');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (134, 'INVITE_TEXT_11', 'INVITE_TEXT_11');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (135, 'INVITE_TITLE_01', 'INVITE_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (136, 'InGAME_TEXT_13', 'InGAME_TEXT_13');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (137, 'LOBBY_04', 'LOBBY_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (138, 'LOBBY_05', 'LOBBY_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (139, 'LOBBY_07', 'LOBBY_07');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (140, 'LOBBY_11', 'LOBBY_11');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (141, 'LOBBY_12', 'LOBBY_12');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (142, 'LOBBY_13', 'LOBBY_13');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (143, 'LOBBY_14', 'LOBBY_14');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (144, 'LOBBY_16', 'LOBBY_16');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (145, 'LOBBY_17', 'LOBBY_17');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (146, 'NOTICEVIEW_02', 'NOTICEVIEW_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (147, 'NOTICE_BUTTON_01', 'NOTICE_BUTTON_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (148, 'NOTICE_EVNET_BUTTON_01', 'NOTICE_EVNET_BUTTON_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (149, 'NOTICE_EVNET_BUTTON_02', 'NOTICE_EVNET_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (150, 'NOTICE_EVNET_TEXT_01', 'NOTICE_EVNET_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (151, 'NOTICE_TEXT_01', 'NOTICE_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (152, 'OPTION_BUTTON_02', 'OPTION_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (153, 'OPTION_BUTTON_03', 'OPTION_BUTTON_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (154, 'OPTION_BUTTON_04', 'OPTION_BUTTON_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (155, 'OPTION_BUTTON_05', 'OPTION_BUTTON_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (156, 'OPTION_BUTTON_07', 'OPTION_BUTTON_07');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (157, 'OPTION_TEXT_09', 'OPTION_TEXT_09');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (158, 'OPTION_TEXT_10', 'OPTION_TEXT_10');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (159, 'OPTION_TEXT_12', 'OPTION_TEXT_12');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (160, 'OPTION_TEXT_13', 'OPTION_TEXT_13');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (161, 'OPTION_TEXT_14', 'OPTION_TEXT_14');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (162, 'OPTION_TEXT_16', 'OPTION_TEXT_16');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (163, 'OPTION_TEXT_18', 'OPTION_TEXT_18');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (164, 'OPTION_TITLE_01', 'OPTION_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (165, 'OUT_TEXT', 'OUT_TEXT');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (166, 'PET_BUTTON_02', 'PET_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (167, 'PET_BUTTON_03', 'PET_BUTTON_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (168, 'PET_BUTTON_04', 'PET_BUTTON_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (169, 'PET_INTENSIFY_TEXT_01', 'PET_INTENSIFY_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (170, 'PET_INTENSIFY_TEXT_03', 'PET_INTENSIFY_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (171, 'PET_TEXT_02', 'PET_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (172, 'PET_TEXT_03', 'PET_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (173, 'PET_TITLE_01', 'PET_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (174, 'PLAYER_NAME_UNKNOWN', 'PLAYER_NAME_UNKNOWN');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (175, 'POST_BUTTON_01', 'POST_BUTTON_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (176, 'POST_BUTTON_02', 'POST_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (177, 'POST_BUTTON_03', 'POST_BUTTON_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (178, 'POST_BUTTON_04', 'POST_BUTTON_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (179, 'POST_MESSAGE_HEART_RECV_02', 'POST_MESSAGE_HEART_RECV_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (180, 'POST_MESSAGE_HEART_RECV_04', 'POST_MESSAGE_HEART_RECV_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (181, 'POST_MESSAGE_RECV_05', 'POST_MESSAGE_RECV_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (182, 'POST_MESSAGE_UNKNOWN', 'POST_MESSAGE_UNKNOWN');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (183, 'POST_OPERATOR_TEXT', 'POST_OPERATOR_TEXT');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (184, 'POST_TEXT_01', 'POST_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (185, 'POST_TEXT_02', 'POST_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (186, 'POST_TEXT_03', 'POST_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (187, 'POST_TITLE_01', 'POST_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (188, 'RANKING_TEXT_01', 'RANKING_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (189, 'RANKING_TITLE_01', 'RANKING_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (190, 'RANKING_TITLE_02', 'RANKING_TITLE_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (191, 'RANKING_TITLE_03', 'RANKING_TITLE_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (192, 'RECV_COUPON_MESSAGE_01', 'RECV_COUPON_MESSAGE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (193, 'RUNE_BUTTON_03', 'RUNE_BUTTON_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (194, 'RUNE_BUTTON_06', 'RUNE_BUTTON_06');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (195, 'RUNE_TEXT_01', 'RUNE_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (196, 'RUNE_TEXT_02', 'RUNE_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (197, 'RUNE_TEXT_05', 'RUNE_TEXT_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (198, 'RUNE_TEXT_09', 'RUNE_TEXT_09');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (199, 'RUNE_TEXT_22', 'RUNE_TEXT_22');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (200, 'RUNE_TEXT_23', 'RUNE_TEXT_23');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (201, 'RUNE_TITLE_01', 'RUNE_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (202, 'STAGE_BUTTON_08', 'STAGE_BUTTON_08');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (203, 'STAGE_BUTTON_11', 'STAGE_BUTTON_11');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (204, 'STAGE_TEXT_07', 'STAGE_TEXT_07');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (205, 'STAGE_TEXT_09', 'STAGE_TEXT_09');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (206, 'STORE_PAYMENT_EVENT_TEXT', 'STORE_PAYMENT_EVENT_TEXT');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (207, 'STORE_RESULT_MESSAGE_01', 'STORE_RESULT_MESSAGE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (208, 'TITLE_08', 'TITLE_08');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (209, 'UI_TEXT232', 'UI_TEXT232');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (210, 'UI_TEXT233', 'UI_TEXT233');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (211, 'UI_TEXT234', 'UI_TEXT234');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (212, 'UI_TEXT235', 'UI_TEXT235');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (213, 'UI_TEXT236', 'UI_TEXT236');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (214, 'UI_TEXT237', 'UI_TEXT237');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (215, 'UI_TEXT238', 'UI_TEXT238');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (216, 'UI_TEXT239', 'UI_TEXT239');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (217, 'UI_TEXT243', 'UI_TEXT243');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (218, 'UI_TEXT_01', 'UI_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (219, 'UI_TEXT_02', 'UI_TEXT_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (220, 'UI_TEXT_03', 'UI_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (221, 'UI_TEXT_04', 'UI_TEXT_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (222, 'UI_TEXT_09', 'UI_TEXT_09');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (223, 'UI_TEXT_104', 'UI_TEXT_104');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (224, 'UI_TEXT_106', 'UI_TEXT_106');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (225, 'UI_TEXT_107', 'UI_TEXT_107');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (226, 'UI_TEXT_110', 'UI_TEXT_110');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (227, 'UI_TEXT_111', 'UI_TEXT_111');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (228, 'UI_TEXT_112', 'UI_TEXT_112');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (229, 'UI_TEXT_113', 'UI_TEXT_113');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (230, 'UI_TEXT_114', 'UI_TEXT_114');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (231, 'UI_TEXT_117', 'UI_TEXT_117');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (232, 'UI_TEXT_12', 'UI_TEXT_12');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (233, 'UI_TEXT_120', 'UI_TEXT_120');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (234, 'UI_TEXT_121', 'UI_TEXT_121');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (235, 'UI_TEXT_122', 'UI_TEXT_122');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (236, 'UI_TEXT_123', 'UI_TEXT_123');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (237, 'UI_TEXT_124', 'UI_TEXT_124');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (238, 'UI_TEXT_125', 'UI_TEXT_125');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (239, 'UI_TEXT_126', 'UI_TEXT_126');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (240, 'UI_TEXT_127', 'UI_TEXT_127');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (241, 'UI_TEXT_128', 'UI_TEXT_128');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (242, 'UI_TEXT_129', 'UI_TEXT_129');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (243, 'UI_TEXT_13', 'UI_TEXT_13');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (244, 'UI_TEXT_130', 'UI_TEXT_130');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (245, 'UI_TEXT_131', 'UI_TEXT_131');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (246, 'UI_TEXT_132', 'UI_TEXT_132');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (247, 'UI_TEXT_133', 'UI_TEXT_133');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (248, 'UI_TEXT_134', 'UI_TEXT_134');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (249, 'UI_TEXT_135', 'UI_TEXT_135');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (250, 'UI_TEXT_136', 'UI_TEXT_136');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (251, 'UI_TEXT_137', 'UI_TEXT_137');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (252, 'UI_TEXT_138', 'UI_TEXT_138');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (253, 'UI_TEXT_139', 'UI_TEXT_139');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (254, 'UI_TEXT_14', 'UI_TEXT_14');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (255, 'UI_TEXT_140', 'UI_TEXT_140');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (256, 'UI_TEXT_141', 'UI_TEXT_141');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (257, 'UI_TEXT_142', 'UI_TEXT_142');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (258, 'UI_TEXT_143', 'UI_TEXT_143');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (259, 'UI_TEXT_144', 'UI_TEXT_144');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (260, 'UI_TEXT_145', 'UI_TEXT_145');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (261, 'UI_TEXT_147', 'UI_TEXT_147');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (262, 'UI_TEXT_148', 'UI_TEXT_148');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (263, 'UI_TEXT_149', 'UI_TEXT_149');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (264, 'UI_TEXT_15', 'UI_TEXT_15');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (265, 'UI_TEXT_153', 'UI_TEXT_153');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (266, 'UI_TEXT_154', 'UI_TEXT_154');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (267, 'UI_TEXT_155', 'UI_TEXT_155');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (268, 'UI_TEXT_156', 'UI_TEXT_156');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (269, 'UI_TEXT_157', 'UI_TEXT_157');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (270, 'UI_TEXT_158', 'UI_TEXT_158');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (271, 'UI_TEXT_159', 'UI_TEXT_159');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (272, 'UI_TEXT_16', 'UI_TEXT_16');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (273, 'UI_TEXT_160', 'UI_TEXT_160');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (274, 'UI_TEXT_161', 'UI_TEXT_161');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (275, 'UI_TEXT_162', 'UI_TEXT_162');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (276, 'UI_TEXT_164', 'UI_TEXT_164');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (277, 'UI_TEXT_167', 'UI_TEXT_167');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (278, 'UI_TEXT_168', 'UI_TEXT_168');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (279, 'UI_TEXT_17', 'UI_TEXT_17');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (280, 'UI_TEXT_170', 'UI_TEXT_170');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (281, 'UI_TEXT_172', 'UI_TEXT_172');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (282, 'UI_TEXT_173', 'UI_TEXT_173');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (283, 'UI_TEXT_174', 'Boast your score to {0}?');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (284, 'UI_TEXT_175', 'UI_TEXT_175');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (285, 'UI_TEXT_176', 'UI_TEXT_176');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (286, 'UI_TEXT_178', 'UI_TEXT_178');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (287, 'UI_TEXT_18', 'UI_TEXT_18');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (288, 'UI_TEXT_182', 'UI_TEXT_182');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (289, 'UI_TEXT_183', 'UI_TEXT_183');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (290, 'UI_TEXT_184', 'UI_TEXT_184');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (291, 'UI_TEXT_185', 'UI_TEXT_185');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (292, 'UI_TEXT_19', 'UI_TEXT_19');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (293, 'UI_TEXT_191', 'Crystals sent to {0}.');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (294, 'UI_TEXT_194', 'UI_TEXT_194');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (295, 'UI_TEXT_195', 'UI_TEXT_195');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (296, 'UI_TEXT_196', 'UI_TEXT_196');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (297, 'UI_TEXT_197', 'UI_TEXT_197');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (298, 'UI_TEXT_198', 'UI_TEXT_198');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (299, 'UI_TEXT_20', 'UI_TEXT_20');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (300, 'UI_TEXT_200', 'UI_TEXT_200');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (301, 'UI_TEXT_201', 'UI_TEXT_201');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (302, 'UI_TEXT_203', 'UI_TEXT_203');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (303, 'UI_TEXT_204', 'UI_TEXT_204');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (304, 'UI_TEXT_205', 'UI_TEXT_205');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (305, 'UI_TEXT_206', 'UI_TEXT_206');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (306, 'UI_TEXT_207', 'UI_TEXT_207');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (307, 'UI_TEXT_208', 'UI_TEXT_208');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (308, 'UI_TEXT_209', 'UI_TEXT_209');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (309, 'UI_TEXT_21', 'UI_TEXT_21');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (310, 'UI_TEXT_210', 'UI_TEXT_210');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (311, 'UI_TEXT_211', 'UI_TEXT_211');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (312, 'UI_TEXT_212', 'UI_TEXT_212');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (313, 'UI_TEXT_213', 'UI_TEXT_213');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (314, 'UI_TEXT_214', 'UI_TEXT_214');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (315, 'UI_TEXT_215', 'UI_TEXT_215');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (316, 'UI_TEXT_216', 'UI_TEXT_216');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (317, 'UI_TEXT_217', 'UI_TEXT_217');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (318, 'UI_TEXT_218', 'UI_TEXT_218');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (319, 'UI_TEXT_219', 'UI_TEXT_219');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (320, 'UI_TEXT_22', 'UI_TEXT_22');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (321, 'UI_TEXT_220', 'UI_TEXT_220');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (322, 'UI_TEXT_221', 'UI_TEXT_221');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (323, 'UI_TEXT_222', 'UI_TEXT_222');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (324, 'UI_TEXT_223', 'UI_TEXT_223');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (325, 'UI_TEXT_224', 'UI_TEXT_224');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (326, 'UI_TEXT_225', 'UI_TEXT_225');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (327, 'UI_TEXT_226', 'UI_TEXT_226');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (328, 'UI_TEXT_227', 'UI_TEXT_227');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (329, 'UI_TEXT_228', 'UI_TEXT_228');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (330, 'UI_TEXT_229', 'UI_TEXT_229');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (331, 'UI_TEXT_23', 'UI_TEXT_23');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (332, 'UI_TEXT_230', 'UI_TEXT_230');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (333, 'UI_TEXT_231', 'UI_TEXT_231');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (334, 'UI_TEXT_24', 'UI_TEXT_24');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (335, 'UI_TEXT_247', 'UI_TEXT_247');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (336, 'UI_TEXT_248', 'UI_TEXT_248');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (337, 'UI_TEXT_25', 'UI_TEXT_25');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (338, 'UI_TEXT_251', 'UI_TEXT_251');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (339, 'UI_TEXT_252', 'UI_TEXT_252');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (340, 'UI_TEXT_258', 'UI_TEXT_258');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (341, 'UI_TEXT_259', 'UI_TEXT_259');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (342, 'UI_TEXT_26', 'UI_TEXT_26');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (343, 'UI_TEXT_260', 'UI_TEXT_260');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (344, 'UI_TEXT_261', 'UI_TEXT_261');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (345, 'UI_TEXT_264', 'UI_TEXT_264');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (346, 'UI_TEXT_27', 'UI_TEXT_27');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (347, 'UI_TEXT_271', 'UI_TEXT_271');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (348, 'UI_TEXT_272', 'UI_TEXT_272');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (349, 'UI_TEXT_274', 'UI_TEXT_274');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (350, 'UI_TEXT_275', 'UI_TEXT_275');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (351, 'UI_TEXT_276', 'UI_TEXT_276');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (352, 'UI_TEXT_277', 'UI_TEXT_277');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (353, 'UI_TEXT_278', 'UI_TEXT_278');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (354, 'UI_TEXT_279', 'UI_TEXT_279');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (355, 'UI_TEXT_280', 'UI_TEXT_280');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (356, 'UI_TEXT_281', 'UI_TEXT_281');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (357, 'UI_TEXT_282', 'UI_TEXT_282');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (358, 'UI_TEXT_283', 'UI_TEXT_283');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (359, 'UI_TEXT_284', 'UI_TEXT_284');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (360, 'UI_TEXT_285', 'UI_TEXT_285');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (361, 'UI_TEXT_287', 'UI_TEXT_287');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (362, 'UI_TEXT_288', 'UI_TEXT_288');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (363, 'UI_TEXT_289', 'UI_TEXT_289');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (364, 'UI_TEXT_29', 'UI_TEXT_29');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (365, 'UI_TEXT_290', 'UI_TEXT_290');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (366, 'UI_TEXT_291', 'UI_TEXT_291');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (367, 'UI_TEXT_292', 'UI_TEXT_292');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (368, 'UI_TEXT_293', 'UI_TEXT_293');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (369, 'UI_TEXT_294', 'UI_TEXT_294');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (370, 'UI_TEXT_295', 'UI_TEXT_295');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (371, 'UI_TEXT_296', 'UI_TEXT_296');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (372, 'UI_TEXT_297', 'UI_TEXT_297');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (373, 'UI_TEXT_298', 'UI_TEXT_298');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (374, 'UI_TEXT_299', 'UI_TEXT_299');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (375, 'UI_TEXT_30', 'UI_TEXT_30');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (376, 'UI_TEXT_300', 'UI_TEXT_300');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (377, 'UI_TEXT_301', 'UI_TEXT_301');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (378, 'UI_TEXT_302', 'UI_TEXT_302');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (379, 'UI_TEXT_303', 'UI_TEXT_303');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (380, 'UI_TEXT_304', 'UI_TEXT_304');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (381, 'UI_TEXT_305', 'UI_TEXT_305');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (382, 'UI_TEXT_306', 'UI_TEXT_306');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (383, 'UI_TEXT_307', 'UI_TEXT_307');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (384, 'UI_TEXT_308', 'UI_TEXT_308');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (385, 'UI_TEXT_31', 'UI_TEXT_31');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (386, 'UI_TEXT_312', 'UI_TEXT_312');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (387, 'UI_TEXT_313', 'UI_TEXT_313');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (388, 'UI_TEXT_315', 'UI_TEXT_315');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (389, 'UI_TEXT_317', 'UI_TEXT_317');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (390, 'UI_TEXT_319', 'UI_TEXT_319');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (391, 'UI_TEXT_32', 'UI_TEXT_32');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (392, 'UI_TEXT_321', 'UI_TEXT_321');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (393, 'UI_TEXT_322', 'UI_TEXT_322');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (394, 'UI_TEXT_323', 'UI_TEXT_323');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (395, 'UI_TEXT_324', 'UI_TEXT_324');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (396, 'UI_TEXT_325', 'UI_TEXT_325');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (397, 'UI_TEXT_326', 'UI_TEXT_326');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (398, 'UI_TEXT_327', 'UI_TEXT_327');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (399, 'UI_TEXT_328', 'UI_TEXT_328');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (400, 'UI_TEXT_329', 'UI_TEXT_329');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (401, 'UI_TEXT_34', 'UI_TEXT_34');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (402, 'UI_TEXT_36', 'UI_TEXT_36');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (403, 'UI_TEXT_47', 'UI_TEXT_47');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (404, 'UI_TEXT_48', 'UI_TEXT_48');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (405, 'UI_TEXT_49', 'UI_TEXT_49');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (406, 'UI_TEXT_50', 'UI_TEXT_50');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (407, 'UI_TEXT_51', 'UI_TEXT_51');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (408, 'UI_TEXT_52', 'UI_TEXT_52');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (409, 'UI_TEXT_53', 'UI_TEXT_53');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (410, 'UI_TEXT_54', 'UI_TEXT_54');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (411, 'UI_TEXT_55', 'UI_TEXT_55');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (412, 'UI_TEXT_56', 'UI_TEXT_56');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (413, 'UI_TEXT_57', 'UI_TEXT_57');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (414, 'UI_TEXT_58', 'UI_TEXT_58');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (415, 'UI_TEXT_59', 'UI_TEXT_59');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (416, 'UI_TEXT_60', 'UI_TEXT_60');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (417, 'UI_TEXT_61', 'UI_TEXT_61');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (418, 'UI_TEXT_62', 'UI_TEXT_62');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (419, 'UI_TEXT_63', 'UI_TEXT_63');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (420, 'UI_TEXT_64', 'UI_TEXT_64');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (421, 'UI_TEXT_65', 'UI_TEXT_65');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (422, 'UI_TEXT_66', 'UI_TEXT_66');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (423, 'UI_TEXT_69', 'UI_TEXT_69');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (424, 'UI_TEXT_70', 'UI_TEXT_70');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (425, 'UI_TEXT_72', 'UI_TEXT_72');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (426, 'UI_TEXT_74', 'UI_TEXT_74');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (427, 'UI_TEXT_79', 'UI_TEXT_79');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (428, 'UI_TEXT_80', 'UI_TEXT_80');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (429, 'UI_TEXT_81', 'UI_TEXT_81');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (430, 'UI_TEXT_86', 'UI_TEXT_86');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (431, 'UI_TEXT_87', 'UI_TEXT_87');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (432, 'UI_TEXT_88', 'UI_TEXT_88');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (433, 'UI_TEXT_900', 'UI_TEXT_900');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (434, 'UI_TEXT_95', 'UI_TEXT_95');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (435, 'UI_TEXT_96', 'UI_TEXT_96');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (436, 'UI_TEXT_97', 'UI_TEXT_97');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (437, 'WEAPONMESSAGE_BUTTON_01', 'WEAPONMESSAGE_BUTTON_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (438, 'WEAPONMESSAGE_TEXT_01', 'WEAPONMESSAGE_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (439, 'WEAPONMESSAGE_TEXT_07', 'WEAPONMESSAGE_TEXT_07');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (440, 'WEAPONMESSAGE_TEXT_08', 'WEAPONMESSAGE_TEXT_08');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (441, 'WEAPONMESSAGE_TEXT_09', 'WEAPONMESSAGE_TEXT_09');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (442, 'WEAPONMESSAGE_TEXT_10', 'WEAPONMESSAGE_TEXT_10');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (443, 'WEAPONMESSAGE_TEXT_13', 'WEAPONMESSAGE_TEXT_13');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (444, 'WEAPONMESSAGE_TEXT_14', 'WEAPONMESSAGE_TEXT_14');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (445, 'WEAPONMESSAGE_TEXT_20', 'WEAPONMESSAGE_TEXT_20');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (446, 'WEAPONMESSAGE_TEXT_30', 'WEAPONMESSAGE_TEXT_30');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (447, 'WEAPONMESSAGE_TEXT_34', 'WEAPONMESSAGE_TEXT_34');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (448, 'WEAPONMESSAGE_TEXT_35', 'WEAPONMESSAGE_TEXT_35');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (449, 'WEAPONMESSAGE_TEXT_39', 'WEAPONMESSAGE_TEXT_39');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (450, 'WEAPONMESSAGE_TEXT_40', 'WEAPONMESSAGE_TEXT_40');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (451, 'WEAPONMESSAGE_TEXT_43', 'WEAPONMESSAGE_TEXT_43');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (452, 'WEAPONMESSAGE_TEXT_44', 'WEAPONMESSAGE_TEXT_44');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (453, 'WEAPONMESSAGE_TEXT_50', 'WEAPONMESSAGE_TEXT_50');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (454, 'WEAPON_BUTTON_02', 'WEAPON_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (455, 'WEAPON_BUTTON_03', 'WEAPON_BUTTON_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (456, 'WEAPON_BUTTON_04', 'WEAPON_BUTTON_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (457, 'WEAPON_BUTTON_05', 'WEAPON_BUTTON_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (458, 'WEAPON_BUTTON_06', 'WEAPON_BUTTON_06');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (459, 'WEAPON_NORMALSUMMON_TEXT_01', 'WEAPON_NORMALSUMMON_TEXT_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (460, 'WEAPON_TEXT_03', 'WEAPON_TEXT_03');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (461, 'WEAPON_TEXT_04', 'WEAPON_TEXT_04');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (462, 'WEAPON_TEXT_05', 'WEAPON_TEXT_05');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (463, 'WEAPON_TEXT_06', 'WEAPON_TEXT_06');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (464, 'WEAPON_TEXT_07', 'WEAPON_TEXT_07');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (465, 'WEAPON_TEXT_11', 'WEAPON_TEXT_11');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (466, 'WEAPON_TEXT_20', 'WEAPON_TEXT_20');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (467, 'WEAPON_TITLE_01', 'WEAPON_TITLE_01');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (468, 'WOLRD_BUTTON_02', 'WOLRD_BUTTON_02');
INSERT INTO "Type_UIText" (ID, Name_Ref, Text_Eng) VALUES (469, 'WOLRD_TEXT_02', 'WOLRD_TEXT_02');
-- Texts that the code formats with string.Format: each holds the placeholders its call fills ({0}, {1}, {2}).
UPDATE "Type_UIText" SET "Text_Eng" = 'Open artifact slot {0}?' WHERE "Name_Ref" = 'ARTIFACT_TEXT_07';
UPDATE "Type_UIText" SET "Text_Eng" = 'Grade: {0}' WHERE "Name_Ref" = 'ARTIFACT_TEXT_39';
UPDATE "Type_UIText" SET "Text_Eng" = 'Quality: {0}' WHERE "Name_Ref" = 'ARTIFACT_TEXT_40';
UPDATE "Type_UIText" SET "Text_Eng" = 'x{0}' WHERE "Name_Ref" = 'ATTENDANCE_TEXT_08';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} Lv.{1}' WHERE "Name_Ref" = 'CHAR_INTENSIFY_TEXT_02';
UPDATE "Type_UIText" SET "Text_Eng" = 'Play {0}' WHERE "Name_Ref" = 'CHAR_SELECT_TEXT_02';
UPDATE "Type_UIText" SET "Text_Eng" = 'Send {0} as a gift?' WHERE "Name_Ref" = 'CRYSTAL_GIFT_TEXT_01';
UPDATE "Type_UIText" SET "Text_Eng" = 'Buy {0}?' WHERE "Name_Ref" = 'CRYSTAL_TEXT_02';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} x{1}' WHERE "Name_Ref" = 'EVENT_STORE_TEXT_01';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} {1}' WHERE "Name_Ref" = 'EVENT_STORE_TEXT_02';
UPDATE "Type_UIText" SET "Text_Eng" = 'High score: {0}' WHERE "Name_Ref" = 'FRIENDINFO_TEXT_01';
UPDATE "Type_UIText" SET "Text_Eng" = 'Heroes: {0}' WHERE "Name_Ref" = 'FRIENDINFO_TEXT_02';
UPDATE "Type_UIText" SET "Text_Eng" = 'Tease {0}?' WHERE "Name_Ref" = 'FRIENDINFO_TEXT_03';
UPDATE "Type_UIText" SET "Text_Eng" = '{0}' WHERE "Name_Ref" = 'FRIENDINFO_TEXT_06';
UPDATE "Type_UIText" SET "Text_Eng" = 'Buy {0}?' WHERE "Name_Ref" = 'GOLD_TEXT_04';
UPDATE "Type_UIText" SET "Text_Eng" = 'Send a heart to {0}?' WHERE "Name_Ref" = 'HEARTSEND_TEXT_02';
UPDATE "Type_UIText" SET "Text_Eng" = 'Buy {0}?' WHERE "Name_Ref" = 'HEART_TEXT_03';
UPDATE "Type_UIText" SET "Text_Eng" = 'Cleared {0} {1}!' WHERE "Name_Ref" = 'INGAME_BOAST_TEXT_02';
UPDATE "Type_UIText" SET "Text_Eng" = 'Playing {0} {1}' WHERE "Name_Ref" = 'INGAME_BOAST_TEXT_03';
UPDATE "Type_UIText" SET "Text_Eng" = 'Score {0}, rank {1}' WHERE "Name_Ref" = 'INGAME_BOAST_TEXT_04';
UPDATE "Type_UIText" SET "Text_Eng" = 'Kills {0}, rank {1}' WHERE "Name_Ref" = 'INGAME_BOAST_TEXT_05';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} came with {1}.' WHERE "Name_Ref" = 'INGAME_TITLE_11';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} came with the best hero, {1}!' WHERE "Name_Ref" = 'INGAME_TITLE_12';
UPDATE "Type_UIText" SET "Text_Eng" = 'Invite {0}?' WHERE "Name_Ref" = 'INVITE_TEXT_06';
UPDATE "Type_UIText" SET "Text_Eng" = 'Invited: {0}' WHERE "Name_Ref" = 'INVITE_TEXT_07';
UPDATE "Type_UIText" SET "Text_Eng" = 'Free tickets: {0}' WHERE "Name_Ref" = 'LOBBY_04';
UPDATE "Type_UIText" SET "Text_Eng" = '{0}' WHERE "Name_Ref" = 'LOBBY_13';
UPDATE "Type_UIText" SET "Text_Eng" = 'Version {0}' WHERE "Name_Ref" = 'OPTION_TEXT_14';
UPDATE "Type_UIText" SET "Text_Eng" = 'x{0}' WHERE "Name_Ref" = 'PET_INTENSIFY_TEXT_03';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} sent you a heart.' WHERE "Name_Ref" = 'POST_MESSAGE_HEART_RECV_02';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} sent you gifts.' WHERE "Name_Ref" = 'POST_MESSAGE_RECV_05';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} sent you {1} x{2}.' WHERE "Name_Ref" = 'POST_TEXT_02';
UPDATE "Type_UIText" SET "Text_Eng" = 'x{0}' WHERE "Name_Ref" = 'RUNE_TEXT_05';
UPDATE "Type_UIText" SET "Text_Eng" = 'Open a box for {0}.' WHERE "Name_Ref" = 'RUNE_TEXT_23';
UPDATE "Type_UIText" SET "Text_Eng" = 'You got {0}.' WHERE "Name_Ref" = 'STORE_RESULT_MESSAGE_01';
UPDATE "Type_UIText" SET "Text_Eng" = 'Clear reward: {0} x{1}' WHERE "Name_Ref" = 'UI_TEXT234';
UPDATE "Type_UIText" SET "Text_Eng" = 'You got {0} crystals.' WHERE "Name_Ref" = 'UI_TEXT239';
UPDATE "Type_UIText" SET "Text_Eng" = 'Your name is {0}.' WHERE "Name_Ref" = 'UI_TEXT_01';
UPDATE "Type_UIText" SET "Text_Eng" = 'Attack {0}' WHERE "Name_Ref" = 'UI_TEXT_03';
UPDATE "Type_UIText" SET "Text_Eng" = 'Attack {0}' WHERE "Name_Ref" = 'UI_TEXT_04';
UPDATE "Type_UIText" SET "Text_Eng" = 'x{0}' WHERE "Name_Ref" = 'UI_TEXT_110';
UPDATE "Type_UIText" SET "Text_Eng" = 'You can now buy the pet {0}.' WHERE "Name_Ref" = 'UI_TEXT_117';
UPDATE "Type_UIText" SET "Text_Eng" = '{0}d {1}h {2}m left' WHERE "Name_Ref" = 'UI_TEXT_140';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} group' WHERE "Name_Ref" = 'UI_TEXT_141';
UPDATE "Type_UIText" SET "Text_Eng" = 'Rewards of the {0} group' WHERE "Name_Ref" = 'UI_TEXT_144';
UPDATE "Type_UIText" SET "Text_Eng" = ' {0}' WHERE "Name_Ref" = 'UI_TEXT_145';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} needs a {1} hero.' WHERE "Name_Ref" = 'UI_TEXT_162';
UPDATE "Type_UIText" SET "Text_Eng" = 'Thanks for your review! You got {0} crystals.' WHERE "Name_Ref" = 'UI_TEXT_170';
UPDATE "Type_UIText" SET "Text_Eng" = 'Keys: {0}' WHERE "Name_Ref" = 'UI_TEXT_176';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} for {1}' WHERE "Name_Ref" = 'UI_TEXT_200';
UPDATE "Type_UIText" SET "Text_Eng" = 'Quick shot +{0}' WHERE "Name_Ref" = 'UI_TEXT_203';
UPDATE "Type_UIText" SET "Text_Eng" = 'Risk shot +{0}' WHERE "Name_Ref" = 'UI_TEXT_204';
UPDATE "Type_UIText" SET "Text_Eng" = 'Quick head shot +{0}' WHERE "Name_Ref" = 'UI_TEXT_205';
UPDATE "Type_UIText" SET "Text_Eng" = 'Risk head shot +{0}' WHERE "Name_Ref" = 'UI_TEXT_206';
UPDATE "Type_UIText" SET "Text_Eng" = '{0}: Thank you!' WHERE "Name_Ref" = 'UI_TEXT_207';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} seconds left!' WHERE "Name_Ref" = 'UI_TEXT_208';
UPDATE "Type_UIText" SET "Text_Eng" = 'Ask {0} for help?' WHERE "Name_Ref" = 'UI_TEXT_21';
UPDATE "Type_UIText" SET "Text_Eng" = '{0}: {1} left' WHERE "Name_Ref" = 'UI_TEXT_216';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} left to rescue' WHERE "Name_Ref" = 'UI_TEXT_217';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} pieces left' WHERE "Name_Ref" = 'UI_TEXT_218';
UPDATE "Type_UIText" SET "Text_Eng" = '{0}/{1}' WHERE "Name_Ref" = 'UI_TEXT_219';
UPDATE "Type_UIText" SET "Text_Eng" = '{0}/{1}' WHERE "Name_Ref" = 'UI_TEXT_220';
UPDATE "Type_UIText" SET "Text_Eng" = '{0}/{1}' WHERE "Name_Ref" = 'UI_TEXT_221';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} {1}/{2}' WHERE "Name_Ref" = 'UI_TEXT_222';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} {1}/{2}' WHERE "Name_Ref" = 'UI_TEXT_223';
UPDATE "Type_UIText" SET "Text_Eng" = 'Up {0}' WHERE "Name_Ref" = 'UI_TEXT_225';
UPDATE "Type_UIText" SET "Text_Eng" = 'Down {0}' WHERE "Name_Ref" = 'UI_TEXT_226';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} group, rank {1}' WHERE "Name_Ref" = 'UI_TEXT_258';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} cakes' WHERE "Name_Ref" = 'UI_TEXT_264';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} ghosts left' WHERE "Name_Ref" = 'UI_TEXT_275';
UPDATE "Type_UIText" SET "Text_Eng" = 'Attack {0}' WHERE "Name_Ref" = 'UI_TEXT_29';
UPDATE "Type_UIText" SET "Text_Eng" = '{0}: {1}%' WHERE "Name_Ref" = 'UI_TEXT_291';
UPDATE "Type_UIText" SET "Text_Eng" = '+{0}' WHERE "Name_Ref" = 'UI_TEXT_31';
UPDATE "Type_UIText" SET "Text_Eng" = 'Back on day {0} at {1}:{2:00}.' WHERE "Name_Ref" = 'UI_TEXT_322';
UPDATE "Type_UIText" SET "Text_Eng" = 'Price: {0}' WHERE "Name_Ref" = 'UI_TEXT_329';
UPDATE "Type_UIText" SET "Text_Eng" = 'Send {1} to {0}?' WHERE "Name_Ref" = 'UI_TEXT_34';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} {1}' WHERE "Name_Ref" = 'UI_TEXT_55';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} +{1}' WHERE "Name_Ref" = 'UI_TEXT_56';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} x{1}' WHERE "Name_Ref" = 'UI_TEXT_57';
UPDATE "Type_UIText" SET "Text_Eng" = 'Upgrade {0} to level {1}?' WHERE "Name_Ref" = 'UI_TEXT_59';
UPDATE "Type_UIText" SET "Text_Eng" = 'Upgrade your {0} to grade {1}?' WHERE "Name_Ref" = 'UI_TEXT_63';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} reward' WHERE "Name_Ref" = 'UI_TEXT_80';
UPDATE "Type_UIText" SET "Text_Eng" = '{0} reward' WHERE "Name_Ref" = 'UI_TEXT_81';
UPDATE "Type_UIText" SET "Text_Eng" = 'Max level {0}' WHERE "Name_Ref" = 'UI_TEXT_96';
UPDATE "Type_UIText" SET "Text_Eng" = 'You got {0}!' WHERE "Name_Ref" = 'WEAPONMESSAGE_TEXT_40';
UPDATE "Type_UIText" SET "Text_Eng" = 'Rank {0}' WHERE "Name_Ref" = 'WEAPON_TEXT_03';
UPDATE "Type_UIText" SET "Text_Eng" = '+{0}' WHERE "Name_Ref" = 'WEAPON_TEXT_05';
UPDATE "Type_UIText" SET "Text_Eng" = '{0}' WHERE "Name_Ref" = 'WEAPON_TEXT_11';
-- Texts that a message box shows: each says what the code does there.
UPDATE "Type_UIText" SET "Text_Eng" = 'Summon an advanced symbol?' WHERE "Name_Ref" = 'ARTIFACT_EXPERTSUMMON_TEXT_01';
UPDATE "Type_UIText" SET "Text_Eng" = 'Summon a symbol?' WHERE "Name_Ref" = 'ARTIFACT_NORMALSUMMON_TEXT_01';
UPDATE "Type_UIText" SET "Text_Eng" = 'Choose a symbol first.' WHERE "Name_Ref" = 'ARTIFACT_TEXT_21';
UPDATE "Type_UIText" SET "Text_Eng" = 'Choose a symbol you own first.' WHERE "Name_Ref" = 'ARTIFACT_TEXT_23';
UPDATE "Type_UIText" SET "Text_Eng" = 'Open this slot first.' WHERE "Name_Ref" = 'ARTIFACT_TEXT_24';
UPDATE "Type_UIText" SET "Text_Eng" = 'This symbol is at the top grade and cannot be fused.' WHERE "Name_Ref" = 'ARTIFACT_TEXT_25';
UPDATE "Type_UIText" SET "Text_Eng" = 'Fuse these two symbols?' WHERE "Name_Ref" = 'ARTIFACT_TEXT_26';
UPDATE "Type_UIText" SET "Text_Eng" = 'You have no symbol to fuse.' WHERE "Name_Ref" = 'ARTIFACT_TEXT_27';
UPDATE "Type_UIText" SET "Text_Eng" = 'Choose the base symbol first.' WHERE "Name_Ref" = 'ARTIFACT_TEXT_28';
UPDATE "Type_UIText" SET "Text_Eng" = 'Every one of this symbol is equipped.' WHERE "Name_Ref" = 'ARTIFACT_TEXT_44';
UPDATE "Type_UIText" SET "Text_Eng" = 'Accept both terms to go on.' WHERE "Name_Ref" = 'CONTRACT_POPUP_02';
UPDATE "Type_UIText" SET "Text_Eng" = 'Close this offer? It comes back tomorrow.' WHERE "Name_Ref" = 'EVENT_STORE_TEXT_03';
UPDATE "Type_UIText" SET "Text_Eng" = 'A coupon number has 17 characters.' WHERE "Name_Ref" = 'EVNET_COUPON_TEXT_02';
UPDATE "Type_UIText" SET "Text_Eng" = 'Tease this friend?' WHERE "Name_Ref" = 'FRIENDINFO_TEXT_04';
UPDATE "Type_UIText" SET "Text_Eng" = 'Delete your account? Everything in it will be lost.' WHERE "Name_Ref" = 'OPTION_TEXT_18';
UPDATE "Type_UIText" SET "Text_Eng" = 'Quit the game?' WHERE "Name_Ref" = 'OUT_TEXT';
UPDATE "Type_UIText" SET "Text_Eng" = 'You have read this mail.' WHERE "Name_Ref" = 'POST_MESSAGE_HEART_RECV_04';
UPDATE "Type_UIText" SET "Text_Eng" = 'Delete this mail?' WHERE "Name_Ref" = 'POST_TEXT_03';
UPDATE "Type_UIText" SET "Text_Eng" = 'Coupon redeemed.' WHERE "Name_Ref" = 'RECV_COUPON_MESSAGE_01';
UPDATE "Type_UIText" SET "Text_Eng" = 'Open a rune box?' WHERE "Name_Ref" = 'RUNE_TEXT_01';
UPDATE "Type_UIText" SET "Text_Eng" = 'Your second symbol slot is open.' WHERE "Name_Ref" = 'UI_TEXT232';
UPDATE "Type_UIText" SET "Text_Eng" = 'Your third symbol slot is open.' WHERE "Name_Ref" = 'UI_TEXT233';
UPDATE "Type_UIText" SET "Text_Eng" = 'First, a short training stage.' WHERE "Name_Ref" = 'UI_TEXT243';
UPDATE "Type_UIText" SET "Text_Eng" = 'This stage cannot be played.' WHERE "Name_Ref" = 'UI_TEXT_02';
UPDATE "Type_UIText" SET "Text_Eng" = 'Log out?' WHERE "Name_Ref" = 'UI_TEXT_104';
UPDATE "Type_UIText" SET "Text_Eng" = 'This account was deleted. Log in again?' WHERE "Name_Ref" = 'UI_TEXT_111';
UPDATE "Type_UIText" SET "Text_Eng" = 'You teased this friend a moment ago. Wait a minute.' WHERE "Name_Ref" = 'UI_TEXT_112';
UPDATE "Type_UIText" SET "Text_Eng" = 'You sent this friend a heart lately. Try again later.' WHERE "Name_Ref" = 'UI_TEXT_113';
UPDATE "Type_UIText" SET "Text_Eng" = 'This friend cannot get gifts.' WHERE "Name_Ref" = 'UI_TEXT_114';
UPDATE "Type_UIText" SET "Text_Eng" = 'This weapon is at the top grade.' WHERE "Name_Ref" = 'UI_TEXT_167';
UPDATE "Type_UIText" SET "Text_Eng" = 'Enjoying the game? Write a review?' WHERE "Name_Ref" = 'UI_TEXT_168';
UPDATE "Type_UIText" SET "Text_Eng" = 'Play as a guest? Your progress stays on this device.' WHERE "Name_Ref" = 'UI_TEXT_178';
UPDATE "Type_UIText" SET "Text_Eng" = 'Not enough gold. Open the gold store?' WHERE "Name_Ref" = 'UI_TEXT_18';
UPDATE "Type_UIText" SET "Text_Eng" = 'No player has that name.' WHERE "Name_Ref" = 'UI_TEXT_196';
UPDATE "Type_UIText" SET "Text_Eng" = 'Your recommender is saved.' WHERE "Name_Ref" = 'UI_TEXT_197';
UPDATE "Type_UIText" SET "Text_Eng" = 'Not enough hearts. Get more in the heart store.' WHERE "Name_Ref" = 'UI_TEXT_228';
UPDATE "Type_UIText" SET "Text_Eng" = 'Enter a login ID made of digits.' WHERE "Name_Ref" = 'UI_TEXT_23';
UPDATE "Type_UIText" SET "Text_Eng" = 'Equip a weapon first.' WHERE "Name_Ref" = 'UI_TEXT_251';
UPDATE "Type_UIText" SET "Text_Eng" = 'Use 2 to 12 letters or digits, with no banned words.' WHERE "Name_Ref" = 'UI_TEXT_27';
UPDATE "Type_UIText" SET "Text_Eng" = 'Not enough rare summon tickets.' WHERE "Name_Ref" = 'UI_TEXT_271';
UPDATE "Type_UIText" SET "Text_Eng" = 'Not enough summon tickets.' WHERE "Name_Ref" = 'UI_TEXT_272';
UPDATE "Type_UIText" SET "Text_Eng" = 'Not enough weapon summon tickets.' WHERE "Name_Ref" = 'UI_TEXT_274';
UPDATE "Type_UIText" SET "Text_Eng" = 'Choose a material first.' WHERE "Name_Ref" = 'UI_TEXT_292';
UPDATE "Type_UIText" SET "Text_Eng" = 'The server did not answer in time.' WHERE "Name_Ref" = 'UI_TEXT_312';
UPDATE "Type_UIText" SET "Text_Eng" = 'Cannot reach the server.' WHERE "Name_Ref" = 'UI_TEXT_313';
UPDATE "Type_UIText" SET "Text_Eng" = 'No network. The game will close.' WHERE "Name_Ref" = 'UI_TEXT_315';
UPDATE "Type_UIText" SET "Text_Eng" = 'A new version is out. Update it from the store.' WHERE "Name_Ref" = 'UI_TEXT_317';
UPDATE "Type_UIText" SET "Text_Eng" = 'Network error.' WHERE "Name_Ref" = 'UI_TEXT_321';
UPDATE "Type_UIText" SET "Text_Eng" = 'Not enough crystals. Open the crystal store?' WHERE "Name_Ref" = 'UI_TEXT_47';
UPDATE "Type_UIText" SET "Text_Eng" = 'Choose a weapon first.' WHERE "Name_Ref" = 'WEAPONMESSAGE_TEXT_01';
UPDATE "Type_UIText" SET "Text_Eng" = 'Choose a weapon first.' WHERE "Name_Ref" = 'WEAPONMESSAGE_TEXT_13';
UPDATE "Type_UIText" SET "Text_Eng" = 'Enchant the weapon with the chosen materials?' WHERE "Name_Ref" = 'WEAPONMESSAGE_TEXT_14';
UPDATE "Type_UIText" SET "Text_Eng" = 'You do not own this hero.' WHERE "Name_Ref" = 'WEAPONMESSAGE_TEXT_20';
UPDATE "Type_UIText" SET "Text_Eng" = 'Equip this weapon?' WHERE "Name_Ref" = 'WEAPONMESSAGE_TEXT_44';
UPDATE "Type_UIText" SET "Text_Eng" = 'This weapon is already equipped.' WHERE "Name_Ref" = 'WEAPONMESSAGE_TEXT_50';
UPDATE "Type_UIText" SET "Text_Eng" = 'Summon a weapon?' WHERE "Name_Ref" = 'WEAPON_NORMALSUMMON_TEXT_01';
UPDATE "Type_UIText" SET "Text_Eng" = 'This stage is locked. Clear the stage before it.' WHERE "Name_Ref" = 'WOLRD_TEXT_02';
INSERT INTO "Type_WeaponGrade" (ID, Name_Ref, Name_Eng) VALUES (1, 'Star_1', 'Star_1');
INSERT INTO "Type_WeaponGrade" (ID, Name_Ref, Name_Eng) VALUES (2, 'Star_2', 'Star_2');
INSERT INTO "Type_WeaponGrade" (ID, Name_Ref, Name_Eng) VALUES (3, 'Star_3', 'Star_3');
INSERT INTO "Type_WeaponGrade" (ID, Name_Ref, Name_Eng) VALUES (4, 'Star_4', 'Star_4');
INSERT INTO "Type_WeaponGrade" (ID, Name_Ref, Name_Eng) VALUES (5, 'Star_5', 'Star_5');
INSERT INTO "Type_WeaponGrade" (ID, Name_Ref, Name_Eng) VALUES (6, 'Star_6', 'Star_6');
INSERT INTO "Type_WeaponGrade" (ID, Name_Ref, Name_Eng) VALUES (7, 'Star_7', 'Star_7');
INSERT INTO "Type_WeaponGrade" (ID, Name_Ref, Name_Eng) VALUES (8, 'Star_8', 'Star_8');
INSERT INTO "Type_WeaponGrade" (ID, Name_Ref, Name_Eng) VALUES (9, 'Star_9', 'Star_9');
INSERT INTO "Type_WeaponGrade" (ID, Name_Ref, Name_Eng) VALUES (10, 'Star_10', 'Star_10');
INSERT INTO "Type_WeaponRank" (ID, Name_Ref, Name) VALUES (0, 'None', 'None');
INSERT INTO "Type_WeaponRank" (ID, Name_Ref, Name) VALUES (1, 'Unique', 'Unique');
INSERT INTO "Type_WeaponRank" (ID, Name_Ref, Name) VALUES (2, 'Legendary', 'Legendary');
-- Rows the jobs read (the Type_* rows above are the enums of src).
-- Items that prices, rewards and store rows name: tickets and runes (ID = Type_Item), store items (RefID = Type_StoreItem), pets, artifacts, characters, weapons (RefID = their row); 3001 is the gold UWeaponEnchantDlg pays with.
INSERT INTO "Item" ("ID", "Item_Type", "Item_Name", "Item_Type_Eng", "RefID", "Icon2", "Item_Name_Eng", "Icon", "Prefab_Name") VALUES
(10, 10, 'Cash', 'Cash', 0, 'Cash', 'Cash', 'Cash', ''),
(12, 12, 'Rune Ticket', 'Ticket', 0, 'RuneTicket', 'Rune Ticket', 'RuneTicket', ''),
(13, 13, 'Artifact Ticket', 'Ticket', 0, 'ArtifactTicket', 'Artifact Ticket', 'ArtifactTicket', ''),
(14, 14, 'Rare Artifact Ticket', 'Ticket', 0, 'RareArtifactTicket', 'Rare Artifact Ticket', 'RareArtifactTicket', ''),
(15, 15, 'Red Rune', 'Rune', 1, 'RedRune', 'Red Rune', 'RedRune', ''),
(16, 16, 'Green Rune', 'Rune', 2, 'GreenRune', 'Green Rune', 'GreenRune', ''),
(17, 17, 'Blue Rune', 'Rune', 3, 'BlueRune', 'Blue Rune', 'BlueRune', ''),
(18, 18, 'Grey Rune', 'Rune', 4, 'GreyRune', 'Grey Rune', 'GreyRune', ''),
(19, 19, 'Purple Rune', 'Rune', 5, 'PurpleRune', 'Purple Rune', 'PurpleRune', ''),
(20, 20, 'Gold Rune', 'Rune', 6, 'GoldRune', 'Gold Rune', 'GoldRune', ''),
(28, 28, 'Weapon Ticket', 'Ticket', 0, 'WeaponTicket', 'Weapon Ticket', 'WeaponTicket', ''),
(29, 29, 'Rare Weapon Ticket', 'Ticket', 0, 'RareWeaponTicket', 'Rare Weapon Ticket', 'RareWeaponTicket', ''),
(101, 5, 'Friend Help', 'Item', 1, 'FriendHelp', 'Friend Help', 'FriendHelp', ''),
(102, 5, 'HP Up', 'Item', 2, 'HPUp', 'HP Up', 'HPUp', ''),
(103, 5, 'Chance Up', 'Item', 3, 'ChanceUp', 'Chance Up', 'ChanceUp', ''),
(104, 5, 'Special Up', 'Item', 4, 'SpecialUp', 'Special Up', 'SpecialUp', ''),
(105, 5, 'Magnet', 'Item', 5, 'Magnet', 'Magnet', 'Magnet', ''),
(106, 5, 'Flare', 'Item', 6, 'Flare', 'Flare', 'Flare', ''),
(201, 2, 'Dog', 'Pet', 2101, 'Dog', 'Dog', 'Dog', ''),
(202, 2, 'Cat', 'Pet', 2201, 'Cat', 'Cat', 'Cat', ''),
(301, 3, 'Score Charm', 'Artifact', 1, 'ScoreCharm', 'Score Charm', 'ScoreCharm', ''),
(401, 1, 'Kael', 'Character', 1201, 'Kael', 'Kael', 'Kael', ''),
(402, 1, 'Eri', 'Character', 1301, 'Eri', 'Eri', 'Eri', ''),
(501, 26, 'Flame Gun', 'Weapon', 4171, 'FlameGun', 'Flame Gun', 'FlameGun', ''),
(502, 26, 'Rifle', 'Weapon', 1171, 'Rifle', 'Rifle', 'Rifle', ''),
(503, 26, 'Bow', 'Weapon', 6171, 'Bow', 'Bow', 'Bow', ''),
(3001, 7, 'Gold', 'Gold', 0, 'Gold', 'Gold', 'Gold', '');
-- Error texts for the server stand-in codes, eResultCode and ConstantNetwork.
INSERT INTO "Message_Error" ("ID", "Name", "Context", "Context_ENG") VALUES
(-3, 'UNKNOWNERR', 'An unknown network error occurred.', 'An unknown network error occurred.'),
(-2, 'CONNREFUSED', 'Could not connect to the server.', 'Could not connect to the server.'),
(-1, 'TIMEOUT', 'The server did not answer in time.', 'The server did not answer in time.'),
(1, 'GD_LOGIN_FAIL_ID', 'Login failed: unknown ID.', 'Login failed: unknown ID.'),
(2, 'GD_LOGIN_FAIL_KEY', 'Your session has expired. Please log in again.', 'Your session has expired. Please log in again.'),
(3, 'GD_LOGIN_FAIL_LEAVE', 'This account has left the game.', 'This account has left the game.'),
(4, 'GD_LOGIN_FAIL_BANNED', 'This account is blocked.', 'This account is blocked.'),
(5, 'GD_LOGIN_FAIL_WRONG_VERSION', 'A new version is available.', 'A new version is available.'),
(6, 'GD_LOGIN_FAIL_NOT_YET_NICK', 'Please choose a nickname.', 'Please choose a nickname.'),
(7, 'GD_KO_GET_OVER', 'The server is under maintenance.', 'The server is under maintenance.'),
(400, 'BadRequest', 'The request was not understood.', 'The request was not understood.'),
(402, 'NotEnough', 'You do not have enough to pay for this.', 'You do not have enough to pay for this.'),
(404, 'Unknown', 'That was not found.', 'That was not found.'),
(500, 'ServerError', 'The server could not do that.', 'The server could not do that.'),
(601, 'NoSuchUser', 'No user has that name.', 'No user has that name.'),
(602, 'NickTaken', 'Another player has that name.', 'Another player has that name.'),
(610, 'CheckedIn', 'You have checked in today already.', 'You have checked in today already.');
-- A coupon number the account has used already (GameServer.CouponUsed).
INSERT INTO "Message_Error" ("ID", "Name", "Context", "Context_ENG") VALUES
(620, 'CouponUsed', 'You have used this coupon already.', 'You have used this coupon already.');
-- A word no nickname may hold (UNickName's check, ForbidName).
INSERT INTO "Forbidden_List" ("ID", "FoName", "Sort") VALUES
(1, 'admin', '');
-- PC test logins: a numeric ID and the name it logs in with.
INSERT INTO "Friend_List" ("ID", "AccountID", "Profile") VALUES
(1, '1001', 'Alice'),
(2, '1002', 'Bob'),
(3, '1003', 'Carol');
-- Store: crystals by in-app purchase (tab 1, Cash price), gold and hearts for crystals (tabs 2, 3), crystal gifts (tab 4, one for each crystal row, which the ruby store pairs by order), a surprise package (SurpriseFlag) and the beginner package 52 (tab 0: shown only by the beginner store).
INSERT INTO "Store_List" ("ID", "Name", "Name_ENG", "OS", "Tab", "ProductID", "RateDiscount", "ItemID01", "Count01", "ItemID02", "Count02", "ItemID03", "Count03", "Price_Type", "Price", "Icon", "SurpriseFlag", "OnlyoneFlag", "Enable") VALUES
(1, '10 Crystals', '10 Crystals', 1, 1, 'aos_crystal_buy_10', '', 2, 10, 12, 1, 1, 100, 10, 0.99, '10Crystals', 0, 0, 1),
(2, '50 Crystals', '50 Crystals', 1, 1, 'aos_crystal_buy_50', '', 2, 50, 12, 3, 1, 500, 10, 4.99, '50Crystals', 0, 0, 1),
(11, '1000 Gold', '1000 Gold', 1, 2, '', '', 1, 1000, 0, 0, 0, 0, 2, 10.0, '1000Gold', 0, 0, 1),
(12, '5000 Gold', '5000 Gold', 1, 2, '', '', 1, 5000, 0, 0, 0, 0, 2, 45.0, '5000Gold', 0, 0, 1),
(21, '5 Hearts', '5 Hearts', 1, 3, '', '', 3, 5, 0, 0, 0, 0, 2, 5.0, '5Hearts', 0, 0, 1),
(22, '10 Hearts', '10 Hearts', 1, 3, '', '', 3, 10, 0, 0, 0, 0, 2, 9.0, '10Hearts', 0, 0, 1),
(31, '10 Crystals Gift', '10 Crystals Gift', 1, 4, 'aos_crystal_gift_10', '', 2, 10, 12, 1, 1, 100, 10, 0.99, '10CrystalsGift', 0, 0, 1),
(32, '50 Crystals Gift', '50 Crystals Gift', 1, 4, 'aos_crystal_gift_50', '', 2, 50, 12, 3, 1, 500, 10, 4.99, '50CrystalsGift', 0, 0, 1),
(41, 'Surprise Package', 'Surprise Package', 1, 1, 'aos_surprise_package', '', 2, 20, 28, 1, 13, 1, 10, 1.99, 'SurprisePackage', 1, 0, 1),
(52, 'Beginner Package', 'Beginner Package', 1, 0, 'aos_beginner_package', '', 2, 30, 1, 3000, 3, 5, 10, 2.99, 'BeginnerPackage', 0, 1, 1);
-- Heroes: VanHelsing 1101 is the lowest ID, so the server gives it to a new account (the tutorial also plays 1101 with weapon 4171); Kael (3000 gold) and Eri (50 crystals) are bought through their Level 1 row's Buy_Char item. Level 0 rows are the hero list slots (VanHelsing's is 1190 so that it stays above 1101); Upgrade_ID/Upgrade_Point lead Level 1 to Level 2 for 3 runes: red ones (Upgrade_Rune01) or gold ones (Upgrade_Rune02), which the upgrade hint counts too.
INSERT INTO "Attribute_Char" ("ID", "Class", "Name", "Name_Eng", "WeaponType", "Gethit_Effect", "Fire_Sound", "Gethit_Sound", "Reload_Sound", "Level", "Damage", "Skill_Damage", "HeadShot_Bouns", "Client_BasicWeapon", "BasicWeapon", "FullLevel_Artifact", "MaxHP", "Matching_PetID", "Matching_SkillID", "PriceType", "Price", "Buy_Char", "Upgrade_Rune01", "Upgrade_Rune02", "Upgrade_Point", "Acq_Condition", "Acq_Condition_Eng", "Buy_Benefit", "Buy_Benefit_Eng", "Char_Script", "Char_Script_Eng", "Weapon_Name", "Weapon_Name_Eng", "Weapon_Script", "Weapon_Script_Eng", "Prefab_Name", "Icon", "Upgrade_ID", "Special_Skill", "MainTarget_StunChance", "MainTarget_StunTime", "MainTarget_AutoHit_Time", "MainTarget_Synch_Bonus", "SubTarget_MaxCount", "SubTarget_Damage", "SubTarget_StunChance", "SubTarget_StunTime", "SubAttack_Length", "PowerBullet_Start_Effect", "PowerBullet_Effect", "PowerBullet_PrepareSound", "PowerBullet_ShotSound", "Charm_ContinueTime", "MainTarget_Slowtime", "BulletCount", "Geote_StunCount", "Message_Script", "Message_Script_Eng", "Icon_Name2", "Icon_Name", "Victoria_ForceMax", "Victoria_ForceHitUse", "Victoria_ForceTimeUse", "Victoria_Recharge", "StartCommentText") VALUES
(1101, 10, 'VanHelsing', 'VanHelsing', 1, '', '', '', '', 1, 15, 60, 1.5, 501, 4171, 0, 120, 0, 0, 1, 0, 0, 15, 20, 3, '', '', 'A new hero for your team.', 'A new hero for your team.', 'VanHelsing, ghost hunter.', 'VanHelsing, ghost hunter.', 'VanHelsing weapon', 'VanHelsing weapon', 'Basic weapon.', 'Basic weapon.', 'VanHelsing', 'VanHelsing', 1102, 11, 0, 0, 0, 0.0, 1, 0.5, 0, 0, 2.0, '', '', '', '', 0, 0, 6, 0, '', '', 'VanHelsing', 'VanHelsing', 0, 0, 0, 0, ''),
(1102, 10, 'VanHelsing', 'VanHelsing', 1, '', '', '', '', 2, 20, 70, 1.5, 501, 4171, 0, 140, 0, 0, 1, 0, 0, 15, 20, 0, '', '', 'A new hero for your team.', 'A new hero for your team.', 'VanHelsing, ghost hunter.', 'VanHelsing, ghost hunter.', 'VanHelsing weapon', 'VanHelsing weapon', 'Basic weapon.', 'Basic weapon.', 'VanHelsing', 'VanHelsing', 0, 11, 0, 0, 0, 0.0, 1, 0.5, 0, 0, 2.0, '', '', '', '', 0, 0, 6, 0, '', '', 'VanHelsing', 'VanHelsing', 0, 0, 0, 0, ''),
(1190, 10, 'VanHelsing', 'VanHelsing', 1, '', '', '', '', 0, 10, 50, 1.5, 501, 4171, 0, 100, 0, 0, 1, 0, 0, 15, 20, 0, '', '', 'A new hero for your team.', 'A new hero for your team.', 'VanHelsing, ghost hunter.', 'VanHelsing, ghost hunter.', 'VanHelsing weapon', 'VanHelsing weapon', 'Basic weapon.', 'Basic weapon.', 'VanHelsing', 'VanHelsing', 0, 11, 0, 0, 0, 0.0, 1, 0.5, 0, 0, 2.0, '', '', '', '', 0, 0, 6, 0, '', '', 'VanHelsing', 'VanHelsing', 0, 0, 0, 0, ''),
(1200, 1, 'Kael', 'Kael', 1, '', '', '', '', 0, 10, 50, 1.5, 502, 1171, 0, 100, 0, 0, 1, 3000, 0, 15, 20, 0, '', '', 'A new hero for your team.', 'A new hero for your team.', 'Kael, ghost hunter.', 'Kael, ghost hunter.', 'Kael weapon', 'Kael weapon', 'Basic weapon.', 'Basic weapon.', 'Kael', 'Kael', 0, 12, 0, 0, 0, 0.0, 1, 0.5, 0, 0, 2.0, '', '', '', '', 0, 0, 6, 0, '', '', 'Kael', 'Kael', 0, 0, 0, 0, ''),
(1201, 1, 'Kael', 'Kael', 1, '', '', '', '', 1, 15, 60, 1.5, 502, 1171, 0, 120, 0, 0, 1, 3000, 401, 15, 20, 3, 'Buy in the hero list.', 'Buy in the hero list.', 'A new hero for your team.', 'A new hero for your team.', 'Kael, ghost hunter.', 'Kael, ghost hunter.', 'Kael weapon', 'Kael weapon', 'Basic weapon.', 'Basic weapon.', 'Kael', 'Kael', 1202, 12, 0, 0, 0, 0.0, 1, 0.5, 0, 0, 2.0, '', '', '', '', 0, 0, 6, 0, '', '', 'Kael', 'Kael', 0, 0, 0, 0, ''),
(1202, 1, 'Kael', 'Kael', 1, '', '', '', '', 2, 20, 70, 1.5, 502, 1171, 0, 140, 0, 0, 1, 3000, 0, 15, 20, 0, '', '', 'A new hero for your team.', 'A new hero for your team.', 'Kael, ghost hunter.', 'Kael, ghost hunter.', 'Kael weapon', 'Kael weapon', 'Basic weapon.', 'Basic weapon.', 'Kael', 'Kael', 0, 12, 0, 0, 0, 0.0, 1, 0.5, 0, 0, 2.0, '', '', '', '', 0, 0, 6, 0, '', '', 'Kael', 'Kael', 0, 0, 0, 0, ''),
(1300, 5, 'Eri', 'Eri', 1, '', '', '', '', 0, 10, 50, 1.5, 503, 6171, 0, 100, 0, 0, 2, 50, 0, 15, 20, 0, '', '', 'A new hero for your team.', 'A new hero for your team.', 'Eri, ghost hunter.', 'Eri, ghost hunter.', 'Eri weapon', 'Eri weapon', 'Basic weapon.', 'Basic weapon.', 'Eri', 'Eri', 0, 13, 0, 0, 0, 0.0, 1, 0.5, 0, 0, 2.0, '', '', '', '', 0, 0, 6, 0, '', '', 'Eri', 'Eri', 0, 0, 0, 0, ''),
(1301, 5, 'Eri', 'Eri', 1, '', '', '', '', 1, 15, 60, 1.5, 503, 6171, 0, 120, 0, 0, 2, 50, 402, 15, 20, 3, 'Buy in the hero list.', 'Buy in the hero list.', 'A new hero for your team.', 'A new hero for your team.', 'Eri, ghost hunter.', 'Eri, ghost hunter.', 'Eri weapon', 'Eri weapon', 'Basic weapon.', 'Basic weapon.', 'Eri', 'Eri', 1302, 13, 0, 0, 0, 0.0, 1, 0.5, 0, 0, 2.0, '', '', '', '', 0, 0, 6, 0, '', '', 'Eri', 'Eri', 0, 0, 0, 0, ''),
(1302, 5, 'Eri', 'Eri', 1, '', '', '', '', 2, 20, 70, 1.5, 503, 6171, 0, 140, 0, 0, 2, 50, 0, 15, 20, 0, '', '', 'A new hero for your team.', 'A new hero for your team.', 'Eri, ghost hunter.', 'Eri, ghost hunter.', 'Eri weapon', 'Eri weapon', 'Basic weapon.', 'Basic weapon.', 'Eri', 'Eri', 0, 13, 0, 0, 0, 0.0, 1, 0.5, 0, 0, 2.0, '', '', '', '', 0, 0, 6, 0, '', '', 'Eri', 'Eri', 0, 0, 0, 0, '');
-- Pets: Dog 2101 (lowest ID) comes with a new account; Cat costs 2000 gold (item 202 names Cat Level 1, the Level 0 row 2200 + 1). Level 0 rows are the pet list slots (Dog's is 2190, above 2101). Upgrades take green or gold runes; Message_Script1 asks before a purchase.
INSERT INTO "Attribute_Pet" ("ID", "Class", "Name", "English_Name", "Level", "RunSpeed", "Stamina", "Recovery_Time", "Dmg", "Attack_Range", "Skill_Time", "SkillID01", "SkillID02", "SkillID03", "GiveType", "PriceType", "Price", "Upgrade_Rune01", "Upgrade_Rune02", "Upgrade_Point", "Acq_Condition", "Acq_Condition_ENG", "Script_Shot", "Script_Shot_Eng", "Script", "Script_Eng", "Prefab_Name", "Icon", "Upgrade_ID", "Attack_Effect", "Hit_Effect", "Message_Script1", "Message_Script1_Eng", "Attack_Sound", "Attack_Contime", "AttackType", "Attack_Cooltime", "Message_Script2", "Message_Script2_Eng", "PriceChange_ConditionType", "ConditionValue01", "ConditionValue02", "ChangePriceType", "ChangePrice") VALUES
(2101, 1, 'Dog', 'Dog', 1, 5, 10000, 3000, 10, 3.0, 10000, 1, 0, 0, 1, 1, 0, 16, 20, 3, '', '', 'Dog helps in battle.', 'Dog helps in battle.', 'Dog, a loyal pet.', 'Dog, a loyal pet.', 'Dog', 'Dog', 2102, '', '', '', '', '', 500, 1, 1000, '', '', 0, 0, 0, 2, 20),
(2102, 1, 'Dog', 'Dog', 2, 5, 10000, 3000, 15, 3.0, 10000, 1, 0, 0, 1, 1, 0, 16, 20, 0, '', '', 'Dog helps in battle.', 'Dog helps in battle.', 'Dog, a loyal pet.', 'Dog, a loyal pet.', 'Dog', 'Dog', 0, '', '', '', '', '', 500, 1, 1000, '', '', 0, 0, 0, 2, 20),
(2190, 1, 'Dog', 'Dog', 0, 5, 10000, 3000, 5, 3.0, 10000, 1, 0, 0, 1, 1, 0, 16, 20, 0, '', '', 'Dog helps in battle.', 'Dog helps in battle.', 'Dog, a loyal pet.', 'Dog, a loyal pet.', 'Dog', 'Dog', 0, '', '', '', '', '', 500, 1, 1000, '', '', 0, 0, 0, 2, 20),
(2200, 2, 'Cat', 'Cat', 0, 5, 10000, 3000, 5, 3.0, 10000, 2, 0, 0, 1, 1, 2000, 16, 20, 0, '', '', 'Cat helps in battle.', 'Cat helps in battle.', 'Cat, a loyal pet.', 'Cat, a loyal pet.', 'Cat', 'Cat', 0, '', '', 'Do you want to buy Cat?', 'Do you want to buy Cat?', '', 500, 1, 1000, '', '', 0, 0, 0, 2, 20),
(2201, 2, 'Cat', 'Cat', 1, 5, 10000, 3000, 10, 3.0, 10000, 2, 0, 0, 1, 1, 2000, 16, 20, 3, '', '', 'Cat helps in battle.', 'Cat helps in battle.', 'Cat, a loyal pet.', 'Cat, a loyal pet.', 'Cat', 'Cat', 2202, '', '', 'Do you want to buy Cat?', 'Do you want to buy Cat?', '', 500, 1, 1000, '', '', 0, 0, 0, 2, 20),
(2202, 2, 'Cat', 'Cat', 2, 5, 10000, 3000, 15, 3.0, 10000, 2, 0, 0, 1, 1, 2000, 16, 20, 0, '', '', 'Cat helps in battle.', 'Cat helps in battle.', 'Cat, a loyal pet.', 'Cat, a loyal pet.', 'Cat', 'Cat', 0, '', '', 'Do you want to buy Cat?', 'Do you want to buy Cat?', '', 500, 1, 1000, '', '', 0, 0, 0, 2, 20);
-- Pet skills: Make_Item drops the in-game item Skill_Value.
INSERT INTO "Attribute_PetSkill" ("ID", "Name", "Level", "Skill_ContinueTime", "Name_Eng", "Skill_Factor", "Skill_Value", "Dmg", "Dmg_Radius", "Summons_Prefab", "Skill_Aura_Effect", "Skill_Fire_Effect", "Skill_Hit_Effect", "Shot_Sound", "End_Sound") VALUES
(1, 'Coin Maker', 1, 3000, 'Coin Maker', 7, 1, 0, 0.0, '', '', '', '', '', ''),
(2, 'Jewel Maker', 1, 3000, 'Jewel Maker', 7, 2, 0, 0.0, '', '', '', '', '', '');
INSERT INTO "Message_PetComment" ("ID", "PetType", "Ment", "Ment_English") VALUES
(1, 1, 'Woof!', 'Woof!'),
(2, 2, 'Meow!', 'Meow!');
-- Weapons: one line (WeaponSort) per hero class, the IDs the code gives each class (Kael 1171, VanHelsing 4171, Eri 6171); grade 1 becomes grade 2 (Powerup_Result_ID) at 20 enchant points, each grade 1 material gives 10 and costs 100 gold (item 3001).
INSERT INTO "Attribute_Weapon" ("ID", "NameKOR", "NameENG", "WeaponSort", "WeaponType", "UsageClass", "RankType", "WeaponStart_Effect", "Weapon_Effect", "Grade", "Basic_Damage", "Skill_Damage", "Reload_Time", "HeadShot_Bonus", "BonusAttackType", "BonusAttackValue", "Power_Material_ID", "Powerup_Material_Count", "EnchantPoint", "EnchantSuccessPoint", "Powerup_Probability", "Powerup_PriceType01", "Powerup_PriceType01_Price", "Powerup_PriceType02", "Powerup_PriceType02_Price", "Powerup_Result_ID", "Specialty_Script", "Specialty_Script_Eng", "Icon_Name", "IconBG_Name", "Summons_Script1", "Summons_Script1_Eng", "Ballon_Script", "Ballon_Script_Eng") VALUES
(1171, 'Rifle', 'Rifle', 2, 1, 1, 0, '', '', 1, 10, 20, 1500, 1.5, 0, 0, 3001, 100, 10, 20, 100, 3001, 100, 2, 5, 1172, 'No special effect.', 'No special effect.', 'Rifle', 'WeaponBG', '', '', '', ''),
(1172, 'Rifle+', 'Rifle+', 2, 1, 1, 0, '', '', 2, 20, 40, 1500, 1.5, 0, 0, 3001, 100, 20, 1000, 100, 3001, 100, 2, 5, 0, 'No special effect.', 'No special effect.', 'Rifle', 'WeaponBG', '', '', '', ''),
(4171, 'Flame Gun', 'Flame Gun', 1, 1, 10, 0, '', 'FlameShot', 1, 10, 20, 1500, 1.5, 0, 0, 3001, 100, 10, 20, 100, 3001, 100, 2, 5, 4172, 'No special effect.', 'No special effect.', 'FlameGun', 'WeaponBG', '', '', '', ''),
(4172, 'Flame Gun+', 'Flame Gun+', 1, 1, 10, 0, '', 'FlameShot', 2, 20, 40, 1500, 1.5, 0, 0, 3001, 100, 20, 1000, 100, 3001, 100, 2, 5, 0, 'No special effect.', 'No special effect.', 'FlameGun', 'WeaponBG', '', '', '', ''),
(6171, 'Bow', 'Bow', 3, 1, 5, 0, '', '', 1, 10, 20, 1500, 1.5, 0, 0, 3001, 100, 10, 20, 100, 3001, 100, 2, 5, 6172, 'No special effect.', 'No special effect.', 'Bow', 'WeaponBG', '', '', '', ''),
(6172, 'Bow+', 'Bow+', 3, 1, 5, 0, '', '', 2, 20, 40, 1500, 1.5, 0, 0, 3001, 100, 20, 1000, 100, 3001, 100, 2, 5, 0, 'No special effect.', 'No special effect.', 'Bow', 'WeaponBG', '', '', '', '');
-- Artifacts of grades 1-3 (factor = Type_Artifact_SkillFactor, operator = Type_Operator), for every class and monster.
INSERT INTO "Attribute_Artifact" ("ID", "Name", "Name_Eng", "Grade", "Artifact_SkillFactor01", "Oper01", "Skill_Value01", "Artifact_SkillFactor02", "Oper02", "Skill_Value02", "SkillID", "ApplyChar", "ApplyMonster", "Icon", "Summons_script", "Summons_script_Eng", "Icon_Base", "Balloon_script_Eng", "Balloon_script", "Powerup_PriceType02_Price", "Powerup_Result_ID", "Specialty_Script", "Icon_Name", "IsSummon", "Summons_Script1", "Ballon_Script") VALUES
(1, 'Score Charm', 'Score Charm', 1, 2, 1, 10, 0, 0, 0, 0, 0, 0, 'ScoreCharm', 'Adds 10 score per kill.', 'Adds 10 score per kill.', 'ArtifactBG', 'More score!', 'More score!', 0.0, 0.0, '', 'ScoreCharm', '', '', ''),
(2, 'Gold Charm', 'Gold Charm', 1, 12, 5, 10, 0, 0, 0, 0, 0, 0, 'GoldCharm', '10% more gold.', '10% more gold.', 'ArtifactBG', 'More gold!', 'More gold!', 0.0, 0.0, '', 'GoldCharm', '', '', ''),
(3, 'Power Charm', 'Power Charm', 2, 4, 1, 5, 0, 0, 0, 0, 0, 0, 'PowerCharm', 'Adds 5 attack.', 'Adds 5 attack.', 'ArtifactBG', 'More power!', 'More power!', 0.0, 0.0, '', 'PowerCharm', '', '', ''),
(4, 'Life Charm', 'Life Charm', 3, 13, 1, 20, 0, 0, 0, 0, 0, 0, 'LifeCharm', 'Adds 20 HP.', 'Adds 20 HP.', 'ArtifactBG', 'More life!', 'More life!', 0.0, 0.0, '', 'LifeCharm', '', '', '');
-- Artifact slots 0-2, priced in crystals: the client applies only the crystals of RES_ArtifactSlotOpen.
INSERT INTO "ArtifactSlot_Price" ("ID", "ArtifactSlot_Name", "Slot_Num", "PriceType", "Price", "Condition_Script", "Condition_Script_ENG") VALUES
(1, 'Slot 1', 0, 2, 10, '', ''),
(2, 'Slot 2', 1, 2, 15, 'Open for 15 crystals.', 'Open for 15 crystals.'),
(3, 'Slot 3', 2, 2, 20, 'Open for 20 crystals.', 'Open for 20 crystals.');
-- Merging two artifacts of a grade (every grade that the draw gives).
INSERT INTO "Artifact_Enchant" ("ID", "Enchant_Grade", "Chance", "Reward_Grade", "PriceType", "Price", "Prefab_Name", "OopsPoint") VALUES
(1, 1, 100, 2, 1, 500, '', 10),
(2, 2, 100, 3, 1, 1000, '', 20),
(3, 3, 100, 4, 1, 1500, '', 30);
-- Draw prices by the IDs the screens use: artifacts 1 (gold) / 2 (ticket), rare artifacts 3 / 4, runes 5 / 6, weapons 7 / 8, rare weapons 9 / 10.
INSERT INTO "Lottery_Price" ("ID", "Lottery_Type", "PriceType", "Price") VALUES
(1, 0, 1, 1000),
(2, 0, 13, 1),
(3, 0, 2, 30),
(4, 0, 14, 1),
(5, 0, 1, 500),
(6, 0, 12, 1),
(7, 0, 1, 1000),
(8, 0, 28, 1),
(9, 0, 2, 30),
(10, 0, 29, 1);
-- Runes (the rune items' RefID).
INSERT INTO "Attribute_Rune" ("ID", "Name", "Prefab", "Get_Value", "Get_Sound", "Get_Effect", "Rune_Point") VALUES
(1, 'Red Rune', 'RedRune', '1', '', '', 1),
(2, 'Green Rune', 'GreenRune', '1', '', '', 1),
(3, 'Blue Rune', 'BlueRune', '1', '', '', 1),
(4, 'Grey Rune', 'GreyRune', '1', '', '', 1),
(5, 'Purple Rune', 'PurpleRune', '1', '', '', 1),
(6, 'Gold Rune', 'GoldRune', '1', '', '', 1);
-- World 1 is the story world (spawn script NPC_Spawn_Story); world 2 holds the VanHelsing tutorial stage; world 3 the Monday dungeon (stages 6001-6002), world 4 the rank dungeon (stage 7001, Map_Level 0).
INSERT INTO "Attribute_World" ("ID", "NameKOR", "NameENG", "SpawnTableType", "BaseClass", "CashClass", "Weekday", "Conditon_Script") VALUES
(1, 'Haunted Town', 'Haunted Town', 16, 10, 0, 0, ''),
(2, 'Training', 'Training', 15, 10, 0, 0, ''),
(3, 'Monday Dungeon', 'Monday Dungeon', 6, 10, 0, 1, ''),
(4, 'Rank Dungeon', 'Rank Dungeon', 19, 10, 0, 0, '');
-- Story stages 5001-5003 (table 16; 5003 is always the gold castle: GoldCastle_Chance 100000, drops doubled) and the tutorial stage 9001 (table 15), three rooms each (the minimap has layouts from three rooms up). Stage 1: kill all (AllKill). Stage 2: BossKill (5: GameWaveManager summons BossID after the spawns), then KillCount. UI_Tutorial opens the lobby tutorials after a clear.
INSERT INTO "Attribute_Stage" ("ID", "WorldID", "StageTitle", "StageTitle_Eng", "StageTableName", "StageGrade", "Map_Level", "Door_Count", "Disable_Fence", "Firewall", "Firewall_Count", "Firewall_Time", "Firewall_Damage", "Firewall_Radius", "Firewall_ReadyEffect", "Firewall_Effect", "Map_Resource", "WorldTicketID", "Limited_Time", "Fury_Time", "ItemSpeed", "Clear_Score", "Damage", "ClearCondition01", "ConditionValue01", "ConditionItem01", "ConditionMonster01", "ClearCondition02", "ConditionValue02", "ConditionItem02", "ConditionMonster02", "BossID", "WithBossID", "BossID02", "WithBossID02", "GoldLimit", "OneTime_RewardItemID", "OneTime_RewardGold", "OneTime_RewardCrystal", "RewardClassID", "AlternativeReward", "RuneLimitCount", "GoldRuneLimitCount", "OneTime_RewardWeapon", "MinLootingCount", "MaxLootingCount", "Legend_Chance", "Unique_Chance", "Extra_Chance", "Normal_Chance", "SummonGold", "MissonScript", "MissonScript_Eng", "SyonpScript", "SyonpScript_Eng", "FailedScript", "FailedScript_Eng", "PerfectScore", "Bonus_Count", "Bonus_DropCountID", "Bonus_DropID", "Bonus_ItemSpeed", "GoldCastle_Chance", "GoldCastle_DropCount", "UI_Tutorial", "Check_Stage") VALUES
(5001, 1, 'Stage 1', 'Stage 1', 16, 1, 1, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 500, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 15, 0),
(5002, 1, 'Stage 2', 'Stage 2', 16, 1, 2, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 5, 3, 0, 0, 2, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 5, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat the ghosts and their king.', 'Defeat the ghosts and their king.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 16, 0),
(5003, 1, 'Stage 3', 'Stage 3', 16, 1, 3, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 500, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 100000, 2, 0, 0),
(9001, 2, 'Training', 'Training', 15, 1, 1, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6001, 3, 'Monday 1', 'Monday 1', 6, 1, 1, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6002, 3, 'Monday 2', 'Monday 2', 6, 1, 2, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7001, 4, 'Rank Dungeon', 'Rank Dungeon', 19, 1, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0);
-- Spawns of the story stages (Spawn_Time in ms, Door_Num = door group).
INSERT INTO "NPC_Spawn_Story" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "Name_Eng", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "HalloweenChild_Eng", "Door_Num", "Door_RandomSpawn", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type") VALUES
(1, 1, 5001, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0, 0),
(2, 1, 5001, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0, 0),
(3, 1, 5001, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0, 0),
(4, 1, 5002, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0, 0),
(5, 1, 5002, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0, 0),
(6, 1, 5002, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0, 0),
(7, 1, 5003, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0, 0),
(8, 1, 5003, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0, 0);
-- Spawns of the tutorial stage.
INSERT INTO "NPC_Spawn_Vanhelsing" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type") VALUES
(1, 2, 9001, 1000, 0, 0, 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 0, 0, 0),
(2, 2, 9001, 2000, 0, 0, 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 0, 0, 0),
(3, 2, 9001, 3000, 0, 0, 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 0, 0, 0),
(4, 2, 9001, 4000, 0, 0, 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 0, 0, 0);
-- The day-of-week worlds (UDayofWeekItem opens the world whose SpawnTableType is Global.GetDayOfWeekValue's: Monday 6
-- .. weekend 11), two stages each as Monday's, and their spawns. Monday 1's first ghost starts the battle
-- tutorial's talk of picking up items (Tutorial_Type 2, Tuto_GetItem).
INSERT INTO "Attribute_World" ("ID", "NameKOR", "NameENG", "SpawnTableType", "BaseClass", "CashClass", "Weekday", "Conditon_Script") VALUES
(11, 'Tuesday Dungeon', 'Tuesday Dungeon', 7, 10, 0, 2, ''),
(12, 'Wednesday Dungeon', 'Wednesday Dungeon', 8, 10, 0, 3, ''),
(13, 'Thursday Dungeon', 'Thursday Dungeon', 9, 10, 0, 4, ''),
(14, 'Friday Dungeon', 'Friday Dungeon', 10, 10, 0, 5, ''),
(15, 'Weekend Dungeon', 'Weekend Dungeon', 11, 10, 0, 6, '');
INSERT INTO "Attribute_Stage" ("ID", "WorldID", "StageTitle", "StageTitle_Eng", "StageTableName", "StageGrade", "Map_Level", "Door_Count", "Disable_Fence", "Firewall", "Firewall_Count", "Firewall_Time", "Firewall_Damage", "Firewall_Radius", "Firewall_ReadyEffect", "Firewall_Effect", "Map_Resource", "WorldTicketID", "Limited_Time", "Fury_Time", "ItemSpeed", "Clear_Score", "Damage", "ClearCondition01", "ConditionValue01", "ConditionItem01", "ConditionMonster01", "ClearCondition02", "ConditionValue02", "ConditionItem02", "ConditionMonster02", "BossID", "WithBossID", "BossID02", "WithBossID02", "GoldLimit", "OneTime_RewardItemID", "OneTime_RewardGold", "OneTime_RewardCrystal", "RewardClassID", "AlternativeReward", "RuneLimitCount", "GoldRuneLimitCount", "OneTime_RewardWeapon", "MinLootingCount", "MaxLootingCount", "Legend_Chance", "Unique_Chance", "Extra_Chance", "Normal_Chance", "SummonGold", "MissonScript", "MissonScript_Eng", "SyonpScript", "SyonpScript_Eng", "FailedScript", "FailedScript_Eng", "PerfectScore", "Bonus_Count", "Bonus_DropCountID", "Bonus_DropID", "Bonus_ItemSpeed", "GoldCastle_Chance", "GoldCastle_DropCount", "UI_Tutorial", "Check_Stage") VALUES
(6101, 11, 'Tuesday 1', 'Tuesday 1', 7, 1, 1, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6102, 11, 'Tuesday 2', 'Tuesday 2', 7, 1, 2, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6201, 12, 'Wednesday 1', 'Wednesday 1', 8, 1, 1, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6202, 12, 'Wednesday 2', 'Wednesday 2', 8, 1, 2, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6301, 13, 'Thursday 1', 'Thursday 1', 9, 1, 1, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6302, 13, 'Thursday 2', 'Thursday 2', 9, 1, 2, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6401, 14, 'Friday 1', 'Friday 1', 10, 1, 1, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6402, 14, 'Friday 2', 'Friday 2', 10, 1, 2, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6501, 15, 'Weekend 1', 'Weekend 1', 11, 1, 1, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(6502, 15, 'Weekend 2', 'Weekend 2', 11, 1, 2, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0);
INSERT INTO "NPC_Spawn_Mon" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "Name_Eng", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "HalloweenChild_Eng", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type") VALUES
(1, 3, 6001, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 2),
(2, 3, 6001, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(3, 3, 6001, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(4, 3, 6002, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(5, 3, 6002, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(6, 3, 6002, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0);
INSERT INTO "NPC_Spawn_Tue" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "Name_Eng", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "HalloweenChild_Eng", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type") VALUES
(1, 11, 6101, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(2, 11, 6101, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(3, 11, 6101, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(4, 11, 6102, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(5, 11, 6102, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(6, 11, 6102, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0);
INSERT INTO "NPC_Spawn_Wed" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "Name_Eng", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "HalloweenChild_Eng", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type") VALUES
(1, 12, 6201, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(2, 12, 6201, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(3, 12, 6201, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(4, 12, 6202, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(5, 12, 6202, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(6, 12, 6202, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0);
INSERT INTO "NPC_Spawn_Thu" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "Name_Eng", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "HalloweenChild_Eng", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type") VALUES
(1, 13, 6301, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(2, 13, 6301, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(3, 13, 6301, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(4, 13, 6302, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(5, 13, 6302, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(6, 13, 6302, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0);
INSERT INTO "NPC_Spawn_Fri" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "Name_Eng", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "HalloweenChild_Eng", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type") VALUES
(1, 14, 6401, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(2, 14, 6401, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(3, 14, 6401, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(4, 14, 6402, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(5, 14, 6402, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(6, 14, 6402, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0);
INSERT INTO "NPC_Spawn_Weekend" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "Name_Eng", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "HalloweenChild_Eng", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type") VALUES
(1, 15, 6501, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(2, 15, 6501, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(3, 15, 6501, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(4, 15, 6502, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(5, 15, 6502, 3000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(6, 15, 6502, 5000, 0, 0, 'Big Ghost', 'Big Ghost', 2, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0);
-- Raid (rank dungeon 7001, spawn script NPC_Spawn_Special): GameSpecialStageManager draws 3 grade-1, 7 grade-2 and 10 grade-3 stages of table 5 for a run (and MinLootingCount..MaxLootingCount of 7001 of them as bonus stages); each kills all.
INSERT INTO "Attribute_Stage" ("ID", "WorldID", "StageTitle", "StageTitle_Eng", "StageTableName", "StageGrade", "Map_Level", "Door_Count", "Disable_Fence", "Firewall", "Firewall_Count", "Firewall_Time", "Firewall_Damage", "Firewall_Radius", "Firewall_ReadyEffect", "Firewall_Effect", "Map_Resource", "WorldTicketID", "Limited_Time", "Fury_Time", "ItemSpeed", "Clear_Score", "Damage", "ClearCondition01", "ConditionValue01", "ConditionItem01", "ConditionMonster01", "ClearCondition02", "ConditionValue02", "ConditionItem02", "ConditionMonster02", "BossID", "WithBossID", "BossID02", "WithBossID02", "GoldLimit", "OneTime_RewardItemID", "OneTime_RewardGold", "OneTime_RewardCrystal", "RewardClassID", "AlternativeReward", "RuneLimitCount", "GoldRuneLimitCount", "OneTime_RewardWeapon", "MinLootingCount", "MaxLootingCount", "Legend_Chance", "Unique_Chance", "Extra_Chance", "Normal_Chance", "SummonGold", "MissonScript", "MissonScript_Eng", "SyonpScript", "SyonpScript_Eng", "FailedScript", "FailedScript_Eng", "PerfectScore", "Bonus_Count", "Bonus_DropCountID", "Bonus_DropID", "Bonus_ItemSpeed", "GoldCastle_Chance", "GoldCastle_DropCount", "UI_Tutorial", "Check_Stage") VALUES
(7101, 4, 'Raid 1', 'Raid 1', 5, 1, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7102, 4, 'Raid 2', 'Raid 2', 5, 1, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7103, 4, 'Raid 3', 'Raid 3', 5, 1, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7104, 4, 'Raid 4', 'Raid 4', 5, 2, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7105, 4, 'Raid 5', 'Raid 5', 5, 2, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7106, 4, 'Raid 6', 'Raid 6', 5, 2, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7107, 4, 'Raid 7', 'Raid 7', 5, 2, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7108, 4, 'Raid 8', 'Raid 8', 5, 2, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7109, 4, 'Raid 9', 'Raid 9', 5, 2, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7110, 4, 'Raid 10', 'Raid 10', 5, 2, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7111, 4, 'Raid 11', 'Raid 11', 5, 3, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7112, 4, 'Raid 12', 'Raid 12', 5, 3, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7113, 4, 'Raid 13', 'Raid 13', 5, 3, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7114, 4, 'Raid 14', 'Raid 14', 5, 3, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7115, 4, 'Raid 15', 'Raid 15', 5, 3, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7116, 4, 'Raid 16', 'Raid 16', 5, 3, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7117, 4, 'Raid 17', 'Raid 17', 5, 3, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7118, 4, 'Raid 18', 'Raid 18', 5, 3, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7119, 4, 'Raid 19', 'Raid 19', 5, 3, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0),
(7120, 4, 'Raid 20', 'Raid 20', 5, 3, 0, 3, 0, 0, 0, 0, 0, 0.0, '', '', 'Stage_01', 0, 0.0, 120000, 1.0, 100, 5, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 'Defeat all the ghosts.', 'Defeat all the ghosts.', 'Ghosts have taken over the town.', 'Ghosts have taken over the town.', 'The ghosts got away.', 'The ghosts got away.', 1000, 0, 0, 0, 0.0, 0, 1, 0, 0);
-- Spawns of the raid stages: two ghosts each (a bonus stage picks its box monster from the second row on). HalloweenChild names the hostage that comes with a row (the rescue actor, NPCAbility 3).
INSERT INTO "NPC_Spawn_Special" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "Name_Eng", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "HalloweenChild_Eng", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type") VALUES
(1, 4, 7101, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 3, 'Child', 1, 0, 0, 0, 0),
(2, 4, 7101, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(3, 4, 7102, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(4, 4, 7102, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(5, 4, 7103, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(6, 4, 7103, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(7, 4, 7104, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(8, 4, 7104, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(9, 4, 7105, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(10, 4, 7105, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(11, 4, 7106, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(12, 4, 7106, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(13, 4, 7107, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(14, 4, 7107, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(15, 4, 7108, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(16, 4, 7108, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(17, 4, 7109, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(18, 4, 7109, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(19, 4, 7110, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(20, 4, 7110, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(21, 4, 7111, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(22, 4, 7111, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(23, 4, 7112, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(24, 4, 7112, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(25, 4, 7113, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(26, 4, 7113, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(27, 4, 7114, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(28, 4, 7114, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(29, 4, 7115, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(30, 4, 7115, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(31, 4, 7116, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(32, 4, 7116, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(33, 4, 7117, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(34, 4, 7117, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(35, 4, 7118, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(36, 4, 7118, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(37, 4, 7119, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(38, 4, 7119, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0),
(39, 4, 7120, 1000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 1, 0, 0, 0, 0),
(40, 4, 7120, 2000, 0, 0, 'Ghost', 'Ghost', 1, 1, 0, 0, 0.0, 0, 1, 1, 0, '', 2, 0, 0, 0, 0);
-- The hostage: a head shot takes its HP, at 0 it is rescued (RescueActor); a body shot loses it.
INSERT INTO "Attribute_NPCAbility" ("ID", "Name", "Name_Eng", "DisplayName", "DisplayName_Eng", "Entity_Type", "Level", "MaxHP", "Melee_Damage", "Shot_Damage", "Skill01", "Skill_Prob", "SkillCount_Max", "SkillAni_Time", "Atk_Type", "Score", "DropCountID", "DropID", "prefab_Name", "prefab_Scale", "Attack_Effect", "Death_Effect", "Attack_Sound", "Hit_Sound", "Death_Sound", "Charging_Time", "Charging_Effect", "Attack_Contime") VALUES
(3, 'Child', 'Child', 'Child', 'Child', 0, 1.0, 30, 0, 0, 0, 0, 0, 0, 0, 50, 0, 0, 'RescueActor', 1.0, '', '', '', '', '', 0, '', 0);
-- Monsters. Row 0 "None" is what a skill with no summon (SummonAbility_ID 0) names: the pool and sound set-up look it up unconditionally.
INSERT INTO "Attribute_NPCAbility" ("ID", "Name", "Name_Eng", "DisplayName", "DisplayName_Eng", "Entity_Type", "Level", "MaxHP", "Melee_Damage", "Shot_Damage", "Skill01", "Skill_Prob", "SkillCount_Max", "SkillAni_Time", "Atk_Type", "Score", "DropCountID", "DropID", "prefab_Name", "prefab_Scale", "Attack_Effect", "Death_Effect", "Attack_Sound", "Hit_Sound", "Death_Sound", "Charging_Time", "Charging_Effect", "Attack_Contime") VALUES
(0, 'None', 'None', 'None', 'None', 0, 0.0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0.0, '', '', '', '', '', 0, '', 0),
(1, 'Ghost', 'Ghost', 'Ghost', 'Ghost', 0, 1.0, 100, 5, 5, 0, 0, 0, 0, 1, 10, 1, 1, 'Ghost', 1.0, '', '', '', '', '', 0, '', 500),
(2, 'Big Ghost', 'Big Ghost', 'Big Ghost', 'Big Ghost', 0, 2.0, 200, 8, 8, 0, 0, 0, 0, 1, 20, 1, 2, 'BigGhost', 1.2, '', '', '', '', '', 0, '', 500);
INSERT INTO "Attribute_NPCAI" ("ID", "Name", "Move_Type", "Move_Time_Min", "Move_Time_Max", "Attack_Prob", "Attack_Cooltime", "Move_Speed_Min", "Move_Speed_Max", "Front_Prob", "Back_Prob", "Left_Prob", "Right_Prob") VALUES
(1, 'Walker', 1, 1000, 2000, 50000, 2000, 0.5, 1.0, 70000, 10000, 10000, 10000);
-- Bosses. Row 0 "None" stands for "no boss": stage set-up looks up BossID, BossID02, WithBossID and WithBossID02 unconditionally.
INSERT INTO "Attribute_Boss" ("ID", "BossTypeName", "BossTypeName_ENG", "BossName", "BossName_ENG", "Name", "Name_Eng", "Entity_Type", "MaxHP", "Dmg", "prefab_Name", "prefab_Scale", "Icon_Name", "Atk_Type", "Score", "Death_Effect", "Hit_Sound", "Death_Anitime", "Step01_Pattern", "Step02_Pattern", "Step03_Pattern", "BossTypeCheck", "DropID", "DropCountID", "Death_Sound", "AttackSound01", "AttackSound02", "AttackSound03", "AttackSound04", "AttackSound05", "AttackSound06") VALUES
(0, 'None', 'None', 'None', 'None', 'None', 'None', 0, 0, 0, '', 0.0, '', 0, 0, '', '', 0, 0, 0, 0, 0, 0, 0, '', '', '', '', '', '', ''),
(1, 'King', 'King', 'Ghost King', 'Ghost King', 'Ghost King', 'Ghost King', 0, 500, 10, 'GhostKing', 1.5, 'GhostKing', 0, 500, '', '', 2000, 1, 1, 1, 0, 2, 1, '', '', '', '', '', '', '');
-- The Ghost King moves for 2 s (phase 1), then claws (phase 2: no Move_Time, so StateBossMove attacks with its Skill).
INSERT INTO "Attribute_BossPattern" ("ID", "BossName", "PatternID", "PhaseId", "Position", "Move_Speed", "Skill", "Move_Time") VALUES
(1, 'Ghost King', 1, 1, 0.0, 1.0, 1, 2000),
(2, 'Ghost King', 1, 2, 2.0, 1.0, 1, 0);
-- A melee attack (Type_BossSkill.Melee).
INSERT INTO "Attribute_BossSkill" ("ID", "Name", "Skill_Type", "Skill_ContinueTime", "Skill_Factor", "Ready_Time", "Dmg", "Dmg_Radius", "Debuff_Skill", "Melee_Distance", "Position_Count", "Ani_Index", "SummonAbility_ID", "SummonAI_ID", "Summon_Boss", "SummonEffect", "Skill_Aura_Effect", "Skill_Ready_Effect", "Skill_Fire_Effect", "Shot_Sound", "End_Sound") VALUES
(1, 'Claw', 3, 1000, 0, 1000, 10.0, 1.5, 0, 2.0, 0, 1, 0, 0, 0, '', '', '', '', '', '');
-- Skills: 1-5 the battle items', 11-13 the heroes' specials (Type_SkillType, Type_SkillFactor, Type_Operator). Row 0 "None" is a monster's Skill01 when it has no skill: the pool and sound set-up look it up unconditionally.
INSERT INTO "Attribute_Skill" ("ID", "Name", "Name_Eng", "Skill_Type", "Skill_ContinueTime", "Skill_Factor", "SkillEffect_Oper", "SkillEffect_Value", "Cool_Time", "EffectName", "MainTarget_Oper", "MainTarget_Dmg", "SubTarget_Oper", "SubTarget_Dmg", "Summons_Prefab", "Skill_Aura_Effect", "Skill_Start_Effect", "Skill_Main_Effect", "Skill_Hit_Effect", "Shot_Sound", "SummonAbility_ID", "SummonAI_ID") VALUES
(0, 'None', 'None', 0, 0.0, 0, 0, 0.0, 0.0, '', 0, 0.0, 0, 0.0, '', '', '', '', '', '', 0, 0),
(1, 'Magnet', 'Magnet', 2, 30000.0, 1, 1, 3.0, 0.0, '', 0, 0.0, 0, 0.0, '', '', '', '', '', '', 0, 0),
(2, 'HP Up', 'HP Up', 2, 0.0, 4, 1, 1.5, 0.0, '', 0, 0.0, 0, 0.0, '', '', '', '', '', '', 0, 0),
(3, 'Chance Up', 'Chance Up', 2, 30000.0, 12, 5, 10.0, 0.0, '', 0, 0.0, 0, 0.0, '', '', '', '', '', '', 0, 0),
(4, 'Special Up', 'Special Up', 1, 0.0, 11, 0, 0.0, 0.0, '', 0, 0.0, 0, 0.0, '', '', '', '', '', '', 0, 0),
(5, 'Flare', 'Flare', 1, 0.0, 8, 0, 0.0, 0.0, '', 3, 2.0, 0, 0.0, '', '', '', '', '', '', 0, 0),
(11, 'Holy Fire', 'Holy Fire', 1, 5000.0, 10, 0, 0.0, 1000.0, '', 3, 3.0, 0, 0.0, '', '', '', '', '', '', 0, 0),
(12, 'Rapid Shot', 'Rapid Shot', 1, 5000.0, 13, 0, 0.0, 1000.0, '', 3, 2.0, 0, 0.0, '', '', '', '', '', '', 0, 0),
(13, 'Arrow Rain', 'Arrow Rain', 1, 5000.0, 14, 0, 0.0, 1000.0, '', 3, 2.0, 0, 0.0, '', '', '', '', '', '', 0, 0);
-- Drops in battle (Item_Type = Type_Item); 21 is the bubble DropSystem gives for the tutorial.
INSERT INTO "Attribute_IngameItem" ("ID", "Name", "Item_Type", "SkillID", "Prefab", "Get_Value", "Get_Sound", "Get_Effect") VALUES
(1, 'Gold Coin', 7, 0, 'GoldCoin', 10, '', ''),
(2, 'Score Jewel', 23, 0, 'ScoreJewel', 50, '', ''),
(3, 'Red Rune', 15, 0, 'RedRune', 1, '', ''),
(4, 'Summon Key', 27, 0, 'SummonKey', 1, '', ''),
(21, 'Training Jewel', 23, 0, 'Bubble', 50, '', '');
-- How many drops (Chance out of 100000).
INSERT INTO "NPC_LootingCount" ("ID", "CountID", "Count", "Chance") VALUES
(1, 1, 1, 60000),
(2, 1, 2, 40000);
-- What drops: 1 star mark = score jewel, 2 gold mark = gold coin, 3 rune mark = red rune, and with it (Onlyone: a roll
-- of its own) a summon key one time in five, the key that the draw after a clear takes.
INSERT INTO "NPC_Looting" ("ID", "World", "PoolCocept", "DropID", "Onlyone", "BubbleItem", "ClearItem", "ItemID", "Chance") VALUES
(1, 1, '', 1, 0, 0, 0, 2, 100000),
(2, 1, '', 2, 0, 0, 0, 1, 100000),
(3, 1, '', 3, 0, 0, 0, 3, 100000),
(4, 1, '', 3, 1, 0, 0, 4, 20000);
-- The mark over a monster, switching every 1.5 s.
INSERT INTO "NPC_LootingMark" ("ID", "World", "Concept", "MarkStar_Effect", "MarkStar_DropID", "MarkGold_Effect", "MarkGold_DropID", "MarkRune_Effect", "MarkRune_DropID", "ChangeSpeed") VALUES
(1, 1, '', 'Mark_Star', 1, 'Mark_Gold', 2, 'Mark_Rune', 3, 1500);
INSERT INTO "Attribute_ClearItem" ("ID", "ClearItem_Name", "ClearItem_Name_Eng", "ClearItem_Type", "Piece_Count", "Icon_Name") VALUES
(1, 'Golden Key', 'Golden Key', 1, 1, 'GoldenKey');
-- Battle items 1-6 (= Type_StoreItem) sold on the ready screen for gold; ItemID names the store item; UseType 1 acts at
-- the start, 3 is the flare that UFlareButton looks for.
INSERT INTO "Attribute_StoreItem" ("ID", "Name", "Name_Eng", "UseType", "SkillID", "Cooltime", "Contime", "Icon", "Script", "Script_Eng", "IOS_Script", "IOS_Script_Eng", "ItemID", "Count", "Price_Type", "Price", "UseSound") VALUES
(1, 'Friend Help', 'Friend Help', 0, 0, 0, 10000, 'FriendHelp', 'A friend''s hero fights beside you for 10 seconds.', 'A friend''s hero fights beside you for 10 seconds.', 'A friend''s hero fights beside you for 10 seconds.', 'A friend''s hero fights beside you for 10 seconds.', 101, 1, 1, 300, ''),
(2, 'HP Up', 'HP Up', 1, 2, 0, 0, 'HPUp', 'Start with half again as much HP.', 'Start with half again as much HP.', 'Start with half again as much HP.', 'Start with half again as much HP.', 102, 1, 1, 300, ''),
(3, 'Chance Up', 'Chance Up', 1, 3, 0, 0, 'ChanceUp', '10% more attack for 30 seconds.', '10% more attack for 30 seconds.', '10% more attack for 30 seconds.', '10% more attack for 30 seconds.', 103, 1, 1, 300, ''),
(4, 'Special Up', 'Special Up', 1, 4, 0, 0, 'SpecialUp', 'Start with a full special gauge.', 'Start with a full special gauge.', 'Start with a full special gauge.', 'Start with a full special gauge.', 104, 1, 1, 300, ''),
(5, 'Magnet', 'Magnet', 1, 1, 0, 0, 'Magnet', 'Pull in drops for 30 seconds.', 'Pull in drops for 30 seconds.', 'Pull in drops for 30 seconds.', 'Pull in drops for 30 seconds.', 105, 1, 1, 300, ''),
(6, 'Flare', 'Flare', 3, 5, 10000, 0, 'Flare', 'Hits every ghost on the screen.', 'Hits every ghost on the screen.', 'Hits every ghost on the screen.', 'Hits every ghost on the screen.', 106, 1, 1, 500, '');
-- Ranking group 1 (Bronze): places 1-10 get 1000 gold (the client reads Rank_Max <= place <= Rank_Min).
INSERT INTO "Type_RankingGroup" ("ID", "Name", "Name_Eng", "Name_Ref", "Score_Min") VALUES
(1, 'Bronze', 'Bronze', 'Bronze', 0);
INSERT INTO "Ranking_Reward" ("ID", "RankingGroup", "Rank_Min", "Rank_Max", "Rank_Reward", "RewardCount") VALUES
(1, 1, 10, 1, 1, 1000);
-- Rewards at 1, 3 and 5 invitations.
INSERT INTO "Invitation_Reward" ("ID", "Invitation_Count", "ItemID01", "Item_Count01", "ItemID02", "Item_Count02", "ItemID03", "Item_Count03") VALUES
(1, 1, 1, 500, 0, 0, 0, 0),
(2, 3, 2, 5, 3, 3, 0, 0),
(3, 5, 2, 10, 12, 1, 0, 0);
-- Attendance: per card (1 cat, 2 cupid) and day of the streak, the keep reward (01) and the day reward (02).
INSERT INTO "Daily_Present" ("ID", "CardType", "Daily_Count", "ItemID01", "Count01", "ItemID02", "Count02", "ItemID03", "Count03", "Script", "Script_Eng") VALUES
(11, 1, 1, 1, 200, 3, 1, 0, 0, 'Day 1', 'Day 1'),
(12, 1, 2, 1, 400, 15, 2, 0, 0, 'Day 2', 'Day 2'),
(13, 1, 3, 1, 600, 2, 3, 0, 0, 'Day 3', 'Day 3'),
(21, 2, 1, 1, 200, 3, 1, 0, 0, 'Day 1', 'Day 1'),
(22, 2, 2, 1, 400, 15, 2, 0, 0, 'Day 2', 'Day 2'),
(23, 2, 3, 1, 600, 2, 3, 0, 0, 'Day 3', 'Day 3');
INSERT INTO "ThanksGiving_EventReward" ("ID", "EventCake_Count", "Reward_Item", "Reward_Count") VALUES
(1, 10, 1, 1000),
(2, 30, 2, 10),
(3, 50, 301, 1);
-- Daily event texts: ID = EventType = Type_DailyEvent.
INSERT INTO "Message_Event" ("ID", "EventType", "LobbyTitleScript", "LobbyTitleScript_Eng", "LobbySubScript", "LobbySubScript_Eng", "ResultScriptNormal", "ResultScriptNormal_Eng", "ResultScriptComplete", "ResultScriptComplete_Eng", "GameStartScript", "GameStartScript_Eng", "IconName", "RewardPopupScript", "RewardPopupScript_Eng", "PopIconName", "WeaponListScript", "WeaponListScript_Eng", "ArtifactListScript", "ArtifactListScript_Eng", "SummonKeyPageScript", "SummonKeyPageScript_Eng", "CrystalShopScript", "CrystalShopScript_Eng", "ContinuePageScript", "ContinuePageScript_Eng") VALUES
(0, 0, 'None', 'None', 'No event today.', 'No event today.', 'No event today.', 'No event today.', 'None done.', 'None done.', 'No event today.', 'No event today.', 'None', 'No event today.', 'No event today.', 'None', 'No event today.', 'No event today.', 'No event today.', 'No event today.', 'No event today.', 'No event today.', 'No event today.', 'No event today.', 'No event today.', 'No event today.'),
(1, 1, 'Gold Day', 'Gold Day', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day done.', 'Gold Day done.', 'Gold Day is on today.', 'Gold Day is on today.', 'GoldDay', 'Gold Day is on today.', 'Gold Day is on today.', 'GoldDay', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day is on today.', 'Gold Day is on today.'),
(2, 2, 'Rune Day', 'Rune Day', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day done.', 'Rune Day done.', 'Rune Day is on today.', 'Rune Day is on today.', 'RuneDay', 'Rune Day is on today.', 'Rune Day is on today.', 'RuneDay', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day is on today.', 'Rune Day is on today.'),
(3, 3, 'Unlimit Magnetic Day', 'Unlimit Magnetic Day', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day done.', 'Unlimit Magnetic Day done.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'UnlimitMagneticDay', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'UnlimitMagneticDay', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.', 'Unlimit Magnetic Day is on today.'),
(4, 4, 'Lottery Day', 'Lottery Day', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day done.', 'Lottery Day done.', 'Lottery Day is on today.', 'Lottery Day is on today.', 'LotteryDay', 'Lottery Day is on today.', 'Lottery Day is on today.', 'LotteryDay', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day is on today.', 'Lottery Day is on today.'),
(5, 5, 'Composition Day', 'Composition Day', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day done.', 'Composition Day done.', 'Composition Day is on today.', 'Composition Day is on today.', 'CompositionDay', 'Composition Day is on today.', 'Composition Day is on today.', 'CompositionDay', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day is on today.', 'Composition Day is on today.'),
(6, 6, 'Key Day', 'Key Day', 'Key Day is on today.', 'Key Day is on today.', 'Key Day is on today.', 'Key Day is on today.', 'Key Day done.', 'Key Day done.', 'Key Day is on today.', 'Key Day is on today.', 'KeyDay', 'Key Day is on today.', 'Key Day is on today.', 'KeyDay', 'Key Day is on today.', 'Key Day is on today.', 'Key Day is on today.', 'Key Day is on today.', 'Key Day is on today.', 'Key Day is on today.', 'Key Day is on today.', 'Key Day is on today.', 'Key Day is on today.', 'Key Day is on today.'),
(7, 7, 'Pay Back Day', 'Pay Back Day', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day done.', 'Pay Back Day done.', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'PayBackDay', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'PayBackDay', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day is on today.', 'Pay Back Day is on today.'),
(8, 8, 'Over High Score Day', 'Over High Score Day', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day done.', 'Over High Score Day done.', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'OverHighScoreDay', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'OverHighScoreDay', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day is on today.', 'Over High Score Day is on today.'),
(9, 9, 'Heart Day', 'Heart Day', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day done.', 'Heart Day done.', 'Heart Day is on today.', 'Heart Day is on today.', 'HeartDay', 'Heart Day is on today.', 'Heart Day is on today.', 'HeartDay', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day is on today.', 'Heart Day is on today.'),
(10, 10, 'Friend Ship Day', 'Friend Ship Day', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day done.', 'Friend Ship Day done.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'FriendShipDay', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'FriendShipDay', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.', 'Friend Ship Day is on today.'),
(11, 11, 'Fence Up Item Day', 'Fence Up Item Day', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day done.', 'Fence Up Item Day done.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'FenceUpItemDay', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'FenceUpItemDay', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.', 'Fence Up Item Day is on today.'),
(12, 12, 'Health Up Item Day', 'Health Up Item Day', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day done.', 'Health Up Item Day done.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'HealthUpItemDay', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'HealthUpItemDay', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.', 'Health Up Item Day is on today.'),
(13, 13, 'Skill Day', 'Skill Day', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day done.', 'Skill Day done.', 'Skill Day is on today.', 'Skill Day is on today.', 'SkillDay', 'Skill Day is on today.', 'Skill Day is on today.', 'SkillDay', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day is on today.', 'Skill Day is on today.'),
(14, 14, 'Enchant Day', 'Enchant Day', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day done.', 'Enchant Day done.', 'Enchant Day is on today.', 'Enchant Day is on today.', 'EnchantDay', 'Enchant Day is on today.', 'Enchant Day is on today.', 'EnchantDay', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day is on today.', 'Enchant Day is on today.'),
(15, 15, 'Relay Day', 'Relay Day', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day done.', 'Relay Day done.', 'Relay Day is on today.', 'Relay Day is on today.', 'RelayDay', 'Relay Day is on today.', 'Relay Day is on today.', 'RelayDay', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day is on today.', 'Relay Day is on today.'),
(16, 16, 'Stage Score Day', 'Stage Score Day', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day done.', 'Stage Score Day done.', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'StageScoreDay', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'StageScoreDay', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day is on today.', 'Stage Score Day is on today.'),
(17, 17, 'Total Score Day', 'Total Score Day', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day done.', 'Total Score Day done.', 'Total Score Day is on today.', 'Total Score Day is on today.', 'TotalScoreDay', 'Total Score Day is on today.', 'Total Score Day is on today.', 'TotalScoreDay', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day is on today.', 'Total Score Day is on today.'),
(18, 18, 'Kill Day', 'Kill Day', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day done.', 'Kill Day done.', 'Kill Day is on today.', 'Kill Day is on today.', 'KillDay', 'Kill Day is on today.', 'Kill Day is on today.', 'KillDay', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day is on today.', 'Kill Day is on today.'),
(19, 19, 'Boss Kill Day', 'Boss Kill Day', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day done.', 'Boss Kill Day done.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'BossKillDay', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'BossKillDay', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.', 'Boss Kill Day is on today.'),
(20, 20, 'Play Count Day', 'Play Count Day', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day done.', 'Play Count Day done.', 'Play Count Day is on today.', 'Play Count Day is on today.', 'PlayCountDay', 'Play Count Day is on today.', 'Play Count Day is on today.', 'PlayCountDay', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day is on today.', 'Play Count Day is on today.');
-- The daily events' result lines that SceneGame formats with the player's count.
UPDATE "Message_Event" SET "ResultScriptNormal_Eng" = 'Your stage score: {0}' WHERE "EventType" = 16;
UPDATE "Message_Event" SET "ResultScriptNormal_Eng" = 'Total score: {0}' WHERE "EventType" = 17;
UPDATE "Message_Event" SET "ResultScriptNormal_Eng" = 'Ghosts defeated: {0}' WHERE "EventType" = 18;
UPDATE "Message_Event" SET "ResultScriptNormal_Eng" = 'Bosses defeated: {0}' WHERE "EventType" = 19;
UPDATE "Message_Event" SET "ResultScriptNormal_Eng" = 'Stages played: {0}' WHERE "EventType" = 20;
-- In-battle boxes by the IDs SceneGame is given (Type_FixedMessageUI 1-2, MessageBoxType, UPause 4-5, PurchaseType 5-6, NetRevcFailManager 13, 15); UIType = Type_MessageUI.
INSERT INTO "Message_UI" ("ID", "UIType", "Context_Eng", "Context", "Select01", "Select01_Eng", "Select02", "Select02_Eng", "Select03", "Description", "Description_Eng", "Title") VALUES
(1, 2, 'Continue for {0} crystals? You have {1}.', 'Continue for {0} crystals? You have {1}.', 'No', 'No', 'Yes', 'Yes', '', 'Continue', 'Continue', 'Continue'),
(2, 2, 'Give up? Continuing costs {0} crystals; you have {1}.', 'Give up? Continuing costs {0} crystals; you have {1}.', 'No', 'No', 'Yes', 'Yes', '', 'Give Up', 'Give Up', 'Give Up'),
(3, 2, 'Call the next hero to fight on?', 'Call the next hero to fight on?', 'No', 'No', 'Yes', 'Yes', '', 'Relay', 'Relay', 'Relay'),
(4, 2, 'Paused.', 'Paused.', 'Give Up', 'Give Up', 'Resume', 'Resume', '', 'Pause', 'Pause', 'Pause'),
(5, 2, 'Give up this stage?', 'Give up this stage?', 'No', 'No', 'Yes', 'Yes', '', 'Give Up', 'Give Up', 'Give Up'),
(6, 2, 'Not enough crystals. Buy more?', 'Not enough crystals. Buy more?', 'No', 'No', 'Buy {0}', 'Buy {0}', '', 'Crystals', 'Crystals', 'Crystals'),
(13, 1, 'The result could not be sent. Send it again.', 'The result could not be sent. Send it again.', 'OK', 'OK', 'OK', 'OK', '', 'Network', 'Network', 'Network'),
(15, 2, 'Your friend could not be called. Choose another friend?', 'Your friend could not be called. Choose another friend?', 'No', 'No', 'Yes', 'Yes', '', 'Friend Help', 'Friend Help', 'Friend Help');
-- The gift message (Type_Kakao.KakaoTalk_Send_HeartBuy_Message).
INSERT INTO "Message_KaKao" ("ID", "TemplateID", "Name", "KakaoMessageType", "Context", "Value01", "Value02", "Value03") VALUES
(1, 1, 'HeartBuy', 1, '{0} sent you crystals.', '', '', '');
-- Tutorial lines by Type_Tutorial and step: 1 TutoStart (MoveTutorial and the lobby start balloon), 9 Tuto_Vanhelsing, 2-8 the drop tutorials, 15 Tuto_CharInForce and 16 Tuto_Weapon (lobby, after stages 5001 and 5002).
INSERT INTO "Message_Tutorial" ("ID", "TutorialType", "MentOder", "Image", "Ment", "Ment_ENG") VALUES
(1, 1, 1, 'Tut_01', 'Training 1: tap to go on.', 'Training 1: tap to go on.'),
(2, 1, 2, 'Tut_01', 'Training 2: tap to go on.', 'Training 2: tap to go on.'),
(3, 1, 3, 'Tut_01', 'Training 3: tap to go on.', 'Training 3: tap to go on.'),
(4, 1, 4, 'Tut_01', 'Training 4: tap to go on.', 'Training 4: tap to go on.'),
(5, 1, 5, 'Tut_01', 'Training 5: tap to go on.', 'Training 5: tap to go on.'),
(6, 1, 6, 'Tut_01', 'Training 6: tap to go on.', 'Training 6: tap to go on.'),
(7, 1, 7, 'Tut_01', 'Training 7: tap to go on.', 'Training 7: tap to go on.'),
(8, 1, 8, 'Tut_01', 'Training 8: tap to go on.', 'Training 8: tap to go on.'),
(9, 1, 9, 'Tut_01', 'Training 9: tap to go on.', 'Training 9: tap to go on.'),
(10, 1, 10, 'Tut_01', 'Training 10: tap to go on.', 'Training 10: tap to go on.'),
(11, 1, 11, 'Tut_01', 'Training 11: tap to go on.', 'Training 11: tap to go on.'),
(12, 1, 12, 'Tut_01', 'Training 12: tap to go on.', 'Training 12: tap to go on.'),
(13, 1, 13, 'Tut_01', 'Training 13: tap to go on.', 'Training 13: tap to go on.'),
(14, 1, 14, 'Tut_01', 'Training 14: tap to go on.', 'Training 14: tap to go on.'),
(15, 1, 15, 'Tut_01', 'Training 15: tap to go on.', 'Training 15: tap to go on.'),
(16, 1, 16, 'Tut_01', 'Training 16: tap to go on.', 'Training 16: tap to go on.'),
(17, 1, 17, 'Tut_01', 'Training 17: tap to go on.', 'Training 17: tap to go on.'),
(18, 1, 18, 'Tut_01', 'Training 18: tap to go on.', 'Training 18: tap to go on.'),
(19, 1, 19, 'Tut_01', 'Training 19: tap to go on.', 'Training 19: tap to go on.'),
(20, 1, 20, 'Tut_01', 'Training 20: tap to go on.', 'Training 20: tap to go on.'),
(21, 1, 21, 'Tut_01', 'Training 21: tap to go on.', 'Training 21: tap to go on.'),
(22, 1, 22, 'Tut_01', 'Training 22: tap to go on.', 'Training 22: tap to go on.'),
(23, 9, 1, 'Tut_01', 'VanHelsing training 1.', 'VanHelsing training 1.'),
(24, 9, 2, 'Tut_01', 'VanHelsing training 2.', 'VanHelsing training 2.'),
(25, 9, 3, 'Tut_01', 'VanHelsing training 3.', 'VanHelsing training 3.'),
(26, 9, 4, 'Tut_01', 'VanHelsing training 4.', 'VanHelsing training 4.'),
(27, 9, 5, 'Tut_01', 'VanHelsing training 5.', 'VanHelsing training 5.'),
(28, 9, 6, 'Tut_01', 'VanHelsing training 6.', 'VanHelsing training 6.'),
(29, 2, 1, 'Tut_01', 'Walk over items to pick them up.', 'Walk over items to pick them up.'),
(30, 3, 1, 'Tut_01', 'Tap a bubble to take its item.', 'Tap a bubble to take its item.'),
(31, 4, 1, 'Tut_01', 'A rune mark drops a rune.', 'A rune mark drops a rune.'),
(32, 5, 1, 'Tut_01', 'A jewel mark drops a jewel.', 'A jewel mark drops a jewel.'),
(33, 6, 1, 'Tut_01', 'A star mark drops score.', 'A star mark drops score.'),
(34, 7, 1, 'Tut_01', 'Hearts restore HP.', 'Hearts restore HP.'),
(35, 8, 1, 'Tut_01', 'Rescue the child!', 'Rescue the child!'),
(36, 15, 1, 'Tut_01', 'Heroes grow stronger with runes.', 'Heroes grow stronger with runes.'),
(37, 15, 2, 'Tut_01', 'Open the hero list.', 'Open the hero list.'),
(38, 15, 3, 'Tut_01', 'Choose your hero.', 'Choose your hero.'),
(39, 15, 4, 'Tut_01', 'Add runes to upgrade.', 'Add runes to upgrade.'),
(40, 15, 5, 'Tut_01', 'Your hero is stronger!', 'Your hero is stronger!'),
(41, 16, 1, 'Tut_01', 'Weapons grow stronger too.', 'Weapons grow stronger too.'),
(42, 16, 2, 'Tut_01', 'Open the weapon list.', 'Open the weapon list.'),
(43, 16, 3, 'Tut_01', 'Choose a weapon.', 'Choose a weapon.'),
(44, 16, 4, 'Tut_01', 'Add other weapons as material.', 'Add other weapons as material.'),
(45, 16, 5, 'Tut_01', 'Your weapon is stronger!', 'Your weapon is stronger!');
-- Type_Class order of the hero list (PlayerInfo.SetCharInfo walks OrderNum 1-10).
UPDATE "Type_Class" SET "OrderNum" = "ID" WHERE "ID" > 0;
-- Pet classes in list order.
INSERT INTO "Type_Pet" ("ID", "Name", "Name_Ref", "OrderNum") VALUES
(1, 'Dog', 'Dog', 1),
(2, 'Cat', 'Cat', 2);
-- Weapon lines (Attribute_Weapon.WeaponSort).
INSERT INTO "Type_Weapon" ("ID", "Name", "NameENG", "Name_Ref") VALUES
(1, 'Flame Gun', 'Flame Gun', 'FlameGun'),
(2, 'Rifle', 'Rifle', 'Rifle'),
(3, 'Bow', 'Bow', 'Bow');
INSERT INTO "Type_WeaponType" ("ID", "Name", "Name_Eng", "Name_Ref") VALUES
(1, 'Gun', 'Gun', 'Gun');
INSERT INTO "Type_ArtifactGrade" ("ID", "Name", "Name_Ref") VALUES
(1, 'Common', 'Common'),
(2, 'Rare', 'Rare'),
(3, 'Epic', 'Epic');
-- Mail kinds (MessageData.MsgType).
INSERT INTO "Type_Message" ("ID", "Name", "Name_Eng", "Name_Ref") VALUES
(0, 'Message', 'Message', 'Message');
-- Loading tips 1-20 (ULoad picks one at random).
INSERT INTO "Type_MessageTipText" ("ID", "Name", "Name_Ref", "Title", "Title_Eng", "Text", "Text_Eng", "Description") VALUES
(1, 'Tip1', 'Tip1', 'Tip', 'Tip', 'Collect jewels for a higher score.', 'Collect jewels for a higher score.', ''),
(2, 'Tip2', 'Tip2', 'Tip', 'Tip', 'Gold buys battle items.', 'Gold buys battle items.', ''),
(3, 'Tip3', 'Tip3', 'Tip', 'Tip', 'Runes make heroes and pets stronger.', 'Runes make heroes and pets stronger.', ''),
(4, 'Tip4', 'Tip4', 'Tip', 'Tip', 'Hearts are spent to start a stage.', 'Hearts are spent to start a stage.', ''),
(5, 'Tip5', 'Tip5', 'Tip', 'Tip', 'Friends can send you hearts.', 'Friends can send you hearts.', ''),
(6, 'Tip6', 'Tip6', 'Tip', 'Tip', 'A magnet pulls in drops.', 'A magnet pulls in drops.', ''),
(7, 'Tip7', 'Tip7', 'Tip', 'Tip', 'Flares hit every ghost at once.', 'Flares hit every ghost at once.', ''),
(8, 'Tip8', 'Tip8', 'Tip', 'Tip', 'Upgrade weapons with other weapons.', 'Upgrade weapons with other weapons.', ''),
(9, 'Tip9', 'Tip9', 'Tip', 'Tip', 'Artifacts give lasting bonuses.', 'Artifacts give lasting bonuses.', ''),
(10, 'Tip10', 'Tip10', 'Tip', 'Tip', 'Check in every day for rewards.', 'Check in every day for rewards.', ''),
(11, 'Tip11', 'Tip11', 'Tip', 'Tip', 'Invite friends for rewards.', 'Invite friends for rewards.', ''),
(12, 'Tip12', 'Tip12', 'Tip', 'Tip', 'Big ghosts drop more gold.', 'Big ghosts drop more gold.', ''),
(13, 'Tip13', 'Tip13', 'Tip', 'Tip', 'Bosses appear after the last wave.', 'Bosses appear after the last wave.', ''),
(14, 'Tip14', 'Tip14', 'Tip', 'Tip', 'Pets fight beside you.', 'Pets fight beside you.', ''),
(15, 'Tip15', 'Tip15', 'Tip', 'Tip', 'Crystals let you continue a stage.', 'Crystals let you continue a stage.', ''),
(16, 'Tip16', 'Tip16', 'Tip', 'Tip', 'Watch the marks over ghosts.', 'Watch the marks over ghosts.', ''),
(17, 'Tip17', 'Tip17', 'Tip', 'Tip', 'Rescue children for extra score.', 'Rescue children for extra score.', ''),
(18, 'Tip18', 'Tip18', 'Tip', 'Tip', 'Open artifact slots to equip more.', 'Open artifact slots to equip more.', ''),
(19, 'Tip19', 'Tip19', 'Tip', 'Tip', 'Merge artifacts for a better grade.', 'Merge artifacts for a better grade.', ''),
(20, 'Tip20', 'Tip20', 'Tip', 'Tip', 'Draw weapons with tickets.', 'Draw weapons with tickets.', '');
-- Settings screen lines 1-9 (USetup picks one at random).
INSERT INTO "Type_MessageCreatorText" ("ID", "Name", "Name_Ref", "Text", "Text_Eng", "Description") VALUES
(1, 'Creator1', 'Creator1', 'Thank you for playing! (1)', 'Thank you for playing! (1)', ''),
(2, 'Creator2', 'Creator2', 'Thank you for playing! (2)', 'Thank you for playing! (2)', ''),
(3, 'Creator3', 'Creator3', 'Thank you for playing! (3)', 'Thank you for playing! (3)', ''),
(4, 'Creator4', 'Creator4', 'Thank you for playing! (4)', 'Thank you for playing! (4)', ''),
(5, 'Creator5', 'Creator5', 'Thank you for playing! (5)', 'Thank you for playing! (5)', ''),
(6, 'Creator6', 'Creator6', 'Thank you for playing! (6)', 'Thank you for playing! (6)', ''),
(7, 'Creator7', 'Creator7', 'Thank you for playing! (7)', 'Thank you for playing! (7)', ''),
(8, 'Creator8', 'Creator8', 'Thank you for playing! (8)', 'Thank you for playing! (8)', ''),
(9, 'Creator9', 'Creator9', 'Thank you for playing! (9)', 'Thank you for playing! (9)', '');

COMMIT;
