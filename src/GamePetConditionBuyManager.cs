/*
 * Picks a pet entry from the current player's pet list whose purchase condition is met.
 * RandomCheckBuy, and CheckBuy which wraps it, walks the list, reads each level-0 pet's level-1
 * table row, and asks IsCanBuy about that row. IsCanBuy switches on the row's condition type and
 * calls one check per type. Each check compares a count from Global.CurrentPlayerInfo against
 * ConditionValue01 or ConditionValue02.
 */
using UnityEngine;

public class GamePetConditionBuyManager : MonoBehaviour
{
    private static GamePetConditionBuyManager msInstance;
    /// <summary>
    /// Found by searching the scene for a GameObject with exactly this name and never created here,
    /// so it stays null until such an object exists; the search is repeated on each access while
    /// null.
    /// </summary>
    public static GamePetConditionBuyManager Instance
    {
        get
        {
            if (null == msInstance)
            {
                GameObject temp = GameObject.Find("GamePetConditionBuyManager");
                if (null != temp)
                {
                    msInstance = temp.GetComponent<GamePetConditionBuyManager>();
                }
            }
            return msInstance;
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Returns the first entry in list order that has Level 0, whose level-1 row passes IsCanBuy,
    /// and whose saved flag is false. Returns null when no entry qualifies or the list is empty.
    /// </summary>
    public ClientPetData RandomCheckBuy()
    {
        for (int nIndex = 0; nIndex < Global.CurrentPlayerInfo.clientPetList.Count; nIndex++)
        {
            if (Global.CurrentPlayerInfo.clientPetList[nIndex].Data.Level == 0)
            {
                int petClass = Global.CurrentPlayerInfo.clientPetList[nIndex].Data.Class;
                // The condition comes from the level-1 row of the entry's Class, not from the
                // entry's own level-0 data.
                DBC_Attribute_Pet petData = DBC_Attribute_Pet.First(d => d.Level == 1 && d.Class == petClass);

                if (IsCanBuy(petData))
                {
                    string key = string.Empty;
                    // The key is built from the table row's English_Name, so a row named X uses
                    // CheckBuy=X; GetBool on it must return false for the entry to be returned.
                    key = string.Format("CheckBuy={0}", petData.English_Name);
                    //지난이벤트에 주운 펫이 있다면(진짜 드물겠지만) 다시 출연안시키기위해
                    if (false == GameDataSerializeManager.GetBool(key))
                    {
                        return Global.CurrentPlayerInfo.clientPetList[nIndex];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// A null row, type None and any value outside the six cases all give false. The checks are
    /// called through Instance, not this, so a scene object with that name must exist for any other
    /// type.
    /// </summary>
    public bool IsCanBuy(DBC_Attribute_Pet petData)
    {
        if (null != petData)
        {
            Type_PetCondition Type = (Type_PetCondition)petData.PriceChange_ConditionType;
            switch (Type)
            {
                case Type_PetCondition.None://조건 없음 - 없는 타입
                    {
                        { return false; }
                    }
                case Type_PetCondition.StageClear:
                    {
                        return Instance.IsStageClear(petData);
                    }
                case Type_PetCondition.AcquireCharacter:
                    {
                        return Instance.IsAcquireCharacter(petData);
                    }
                case Type_PetCondition.AcquireStar:
                    {
                        return Instance.IsAcquireStar(petData);
                    }
                case Type_PetCondition.AcquireArtifact:
                    {
                        return Instance.IsAcquireArtifact(petData);
                    }
                case Type_PetCondition.AcquirePet:
                    {
                        return Instance.IsAcquirePet(petData);
                    }
                case Type_PetCondition.AcquireWeapon:
                    {
                        return Instance.IsAcquireWeapon(petData);
                    }
            }
        }
        return false;
    }

    bool IsStageClear(DBC_Attribute_Pet petData)
    {
        // ConditionValue01 is a world ID and ConditionValue02 the minimum GetStageClearDifficult
        // value for it. With a required 2, a stored 3 passes and a stored 1 fails; an unknown
        // world ID fails.
        DBC_Attribute_World map = DBC_Attribute_World.GetById(petData.ConditionValue01);
        if (null != map)
        {
            //wordID에있는 clear cach를 불러온다
            int max_count = Global.CurrentPlayerInfo.GetStageClearDifficult(map.ID);
            if (max_count >= petData.ConditionValue02)
            {
                return true;
            }
        }
        return false;
    }
    bool IsAcquireCharacter(DBC_Attribute_Pet petData)
    {
        // ConditionValue01 is passed to the count method and ConditionValue02 is the count it must
        // reach; the artifact and weapon checks below follow the same pattern.
        int count = Global.CurrentPlayerInfo.GetCharCountLowerEqual(petData.ConditionValue01);
        if (count >= petData.ConditionValue02)
        {
            return true;
        }
        return false;
    }
    bool IsAcquireStar(DBC_Attribute_Pet petData)
    {
        // Only ConditionValue01 is used here: the star total must reach it.
        int star = Global.CurrentPlayerInfo.GetMagicFortressClearStarCount();
        if (star >= petData.ConditionValue01)
        {
            return true;
        }
        return false;
    }

    bool IsAcquireArtifact(DBC_Attribute_Pet petData)
    {
        int count = Global.CurrentPlayerInfo.GetArtifactCountBasedGrade(petData.ConditionValue01);
        if (count >= petData.ConditionValue02)
        {
            return true;
        }
        return false;
    }
    bool IsAcquirePet(DBC_Attribute_Pet petData)
    {
        // Compares the level of the row from GetMyPetMaxLevel with ConditionValue01; a null row
        // fails.
        DBC_Attribute_Pet Pet = Global.CurrentPlayerInfo.GetMyPetMaxLevel();
        if (null != Pet && Pet.Level >= petData.ConditionValue01)
        {
            return true;
        }
        return false;
    }

    bool IsAcquireWeapon(DBC_Attribute_Pet petData)
    {
        int count = Global.CurrentPlayerInfo.GetWeaponCountLowerEqualGrade(petData.ConditionValue01);
        if (count >= petData.ConditionValue02)
        {
            return true;
        }
        return false;
    }

    public ClientPetData CheckBuy()
    {
        return RandomCheckBuy();
    }
}
