/// <summary>
/// NPC 정보 1 Raw Data
/// </summary>
public class NPCSpawnData
{
    /// <summary>
    /// Copies one DBC_NPC_Spawn_Mon row into this common shape. Each overload below does the same
    /// for another table type, so code that spawns NPCs can take one NPCSpawnData whatever table
    /// the row came from. Only the properties assigned in an overload are set; the others keep
    /// their defaults of 0, false or null.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Mon rData)
    {
        // ID is copied as is; nothing here checks that it is unique across tables.
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        // Spawn_Time, Approach_Time and Knock_Time keep the row's raw integers; no overload
        // converts their units.
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        // In this overload the name comes from the Name_Eng column; the Kael, Victoria,
        // Vanhelsing, Zaha, Eri and Zyden overloads read NameKOR instead.
        NameKor = rData.Name_Eng;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        // The explicit cast converts the row's speed value to float, the property's type; every
        // overload does the same.
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        // The row's DropMarkID column is stored under the shorter name DropMark.
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Same copy for a DBC_NPC_Spawn_Tue row, reading the same column names as the
    /// DBC_NPC_Spawn_Mon overload, Name_Eng included.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Tue rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.Name_Eng;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Same copy for a DBC_NPC_Spawn_Wed row, with the name again taken from Name_Eng.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Wed rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.Name_Eng;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Copy for a DBC_NPC_Spawn_Thu row, using the same timing, stat and drop columns as the other
    /// overloads.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Thu rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Same copy for a DBC_NPC_Spawn_Fri row; the name comes from Name_Eng.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Fri rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.Name_Eng;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Same copy for a DBC_NPC_Spawn_Weekend row; the name comes from Name_Eng.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Weekend rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.Name_Eng;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Copy for a DBC_NPC_Spawn_Kael row. This table type has a NameKOR column, so the name is read
    /// from there.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Kael rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.NameKOR;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Copy for a DBC_NPC_Spawn_Victoria row, which reads the name from NameKOR like the Kael
    /// overload.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Victoria rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.NameKOR;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Copy for a DBC_NPC_Spawn_Vanhelsing row; the name comes from NameKOR.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Vanhelsing rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.NameKOR;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Copy for a DBC_NPC_Spawn_Zaha row; the name comes from NameKOR.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Zaha rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.NameKOR;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Copy for a DBC_NPC_Spawn_Special row, which reads its name from Name_Eng like the first
    /// group of overloads.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Special rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.Name_Eng;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Copy for a DBC_NPC_Spawn_Eri row; the name comes from NameKOR.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Eri rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.NameKOR;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Copy for a DBC_NPC_Spawn_Zyden row; the name comes from NameKOR.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Zyden rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.NameKOR;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Copy for a DBC_NPC_Spawn_Tutorial row. Every overload copies TutorialType, so rows from any
    /// table carry it.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Tutorial rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.Name_Eng;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
    }

    /// <summary>
    /// Copy for a DBC_NPC_Spawn_Story row. It does everything the other overloads do and also
    /// copies Door_RandomSpawn, a column read only here.
    /// </summary>
    public NPCSpawnData(DBC_NPC_Spawn_Story rData)
    {
        ID = rData.ID;
        World_ID = rData.WorldID;
        Stage_ID = rData.StageID;
        Spawn_Time = rData.Spawn_Time;
        Approach_Time = rData.Approach_Time;
        Knock_Time = rData.Knock_Time;
        ApproachID = rData.ApproachID;
        SpawnPause = rData.SpawnPause;
        NameKor = rData.Name_Eng;
        NPCAbilityID = rData.NPCAbility_ID;
        NPCAIID = rData.NPCAI_ID;
        BossID = rData.BossID;
        Attack_Add_Value = rData.Attack_Add_Value;
        Speed_Add_Value = (float)rData.Speed_Add_Value;
        HP_Add_Value = rData.HP_Add_Value;
        DropCountID = rData.DropCountID;
        DropMark = rData.DropMarkID;
        HalloweenChild = rData.HalloweenChild;
        Door_Num = rData.Door_Num;
        StandAni = rData.Stand_Ani;
        TutorialType = rData.Tutorial_Type;
        // Objects built by any other overload leave Door_RandomSpawn false, which by the
        // property's comment means doors are used in order.
        Door_RandomSpawn = rData.Door_RandomSpawn;
    }

    public int ID { get; set; }					//	고유 ID
    public int World_ID { get; set; }			//	월드 ID
    public int Stage_ID { get; set; }			//	스테이지 ID
    public int Spawn_Time { get; set; }			//	시작 시간
    public int ApproachID { get; set; }			//	진입 연출 ID (GameActor.eApproachType)
    /// <summary>
    /// Every constructor copies this from the row, so each table decides per row whether the NPC
    /// holds back further spawning.
    /// </summary>
    public bool SpawnPause { get; set; }		//	NPC 생성 멈추는 여부. 이 NPC가 사라져야 생성멈춤 해제
    public string NameKor { get; set; }			//	캐릭터 텍스트 출력에 사용하기 위한 이름
    /// <summary>
    /// NPCAbilityID, NPCAIID and BossID only carry keys from the row; this class does not look them
    /// up.
    /// </summary>
    public int NPCAbilityID { get; set; }		//	NPCAbility_ID
    public int NPCAIID { get; set; }			//	NPCAI_ID
    public int BossID { get; set; }				//	Boss_ID
    /// <summary>
    /// Kept as the row's whole number; this class applies no percentage itself.
    /// </summary>
    public int Attack_Add_Value { get; set; }	//	추가 공격력 수치 (%)
    public float Speed_Add_Value { get; set; }	//	추가 이속 수치
    /// <summary>
    /// No constructor here assigns Extra_Add_Value, so it stays 0 unless set later through its
    /// public setter.
    /// </summary>
    public int Extra_Add_Value { get; set; }
    /// <summary>
    /// Like Attack_Add_Value, kept as the row's integer with no scaling here.
    /// </summary>
    public int HP_Add_Value { get; set; }		//	추가 HP 수치 (%)
    public int DropCountID { get; set; }		//	Drop_ID
    public int DropMark { get; set; }			//	신비의 조각. everyday에서는 넣을수 있는게 하나라 무조건 3이 들어오고 있음
    /// <summary>
    /// Copied as an int; this class does not check that it is 1 or 2.
    /// </summary>
    public int HalloweenChild { get; set; }		//	1 해당하는값을 할로윈 유령 대신 생성 : 2 할로윈 유령
    /// <summary>
    /// Every constructor copies Door_Num, including the Story overload, which may also set
    /// Door_RandomSpawn.
    /// </summary>
    public int Door_Num { get; set; }			//	등장하는 문 번호
    /// <summary>
    /// Read from the Stand_Ani column as an int; the class keeps no list of valid animation
    /// numbers.
    /// </summary>
    public int StandAni { get; set; }			//	생성 직후 또는 공격 인식 사거리에서 대기상태일때 멈춰있기 위한 StandAni
    public int Approach_Time { get; set; }		//	등장 연출 재생 시간.
    /// <summary>
    /// Copied for every row, not only for special NPCs; the class does not filter it by NPC type.
    /// </summary>
    public int Knock_Time { get; set; }         //  기본으로 등장 하는 특수 NPC만
    public int TutorialType { get; set; }		//	Tutorial_Type

    public bool Door_RandomSpawn { get; set; }      //    0 이거나 이값이 없으면 순차 생성, 1일때 랜덤하게 이동
    /// <summary>
    /// None of the constructors assign Level_Group, so it starts at 0 and must be set through its
    /// setter.
    /// </summary>
    public int Level_Group { get; set; }       //    레벨별 그룹 만들기 위함
    // Door group the actor came out of; the actor manager sets it at spawn and finds actors by it.
    public int PresentID { get; set; }
    // Position type of the spawn point.
    public int Pos { get; set; }
    /// <summary>
    /// MiddleBossID, Sub01_Id and SubTempBossID are not assigned by any constructor here; each
    /// stays 0 until set through its public setter.
    /// </summary>
    public int MiddleBossID { get; set; }
    public int Sub01_Id { get; set; }
    public int SubTempBossID { get; set; }
    // The spawned actor is released at once instead of queued.
    public bool IR { get; set; }
    // The spawned actor runs without its state machine.
    public bool bSkipFSM { get; set; }
    // Rate of the player's level used for the actor's HP.
    public int iPlusAttributePcLevelRate { get; set; }
}
