/*
 * Decides whether the lobby should show an upgrade prompt for one character or one pet the player
 * can already afford to upgrade. CheckConditionUpgrade reads a per-user counter through
 * GameDataSerializeManager. Once the counter reaches 10, it scans the player's characters and pets
 * and collects those below a level cap whose runes plus gold runes cover the upgrade cost. It then
 * picks a category and an entry at random and hands that entry to the lobby's upgrade UI. The
 * singleton is found by a scene object named GameConditionUpgradeManager and is not created on
 * demand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameConditionUpgradeManager : MonoBehaviour
{
	//--------------------------------------------------------
    private static GameConditionUpgradeManager _instance = null;

	public enum ConditionUpgrade
	{
		None = 0,
		Character = 1,
		Pet = 3,
	}

	/// <summary>
	/// Candidate lists are rebuilt by each CheckConditionUpgrade call and hold the last scan's
	/// results until the next one.
	/// </summary>
	List<ClientCharacterData> m_AvailableCharacterList = new List<ClientCharacterData>();
	List<ClientPetData> m_AvailablePetList = new List<ClientPetData>();
	
    public static GameConditionUpgradeManager Get
    {
        get
        {
            // Stays null if no scene object with that name carries this component, so callers must
            // check the result.
            if ( null == _instance )
            {
                GameObject obj = GameObject.Find("GameConditionUpgradeManager");
                if (null != obj)
                {
                    _instance = obj.GetComponent<GameConditionUpgradeManager>();
                }
            }

            return _instance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        Init();
    }

    void Init()
    {

    }

	/// <summary>
	/// Returns true only when the upgrade UI was opened and filled. It returns false when there is
	/// no lobby scene, the counter is below 10, there are no candidates, or UIConditionUpgrade is
	/// null.
	/// </summary>
	public bool CheckConditionUpgrade()
	{	
		// The lists are cleared first, so a call that returns early leaves no candidates from an
		// earlier scan.
		m_AvailableCharacterList.Clear();
		m_AvailablePetList.Clear();

		SceneLobby scene_lobby = Global.FindLobbyScene();
		if (null == scene_lobby)
			return false;

		List<ConditionUpgrade> aleady_list = new List<ConditionUpgrade> ();

		// The counter is reset to 0 only when a candidate is found. With no affordable upgrades it
		// stays at 10 or more, and every later call scans again.
		int count = GameDataSerializeManager.GetIntUserID("GameConditionUpgradeCount", 0);
		if (count >= 10)
		{
			//케릭터 
			for (int i = 0; i < Global.CurrentPlayerInfo.clientCharactorList.Count; i++)
			{
				ClientCharacterData character = Global.CurrentPlayerInfo.clientCharactorList[i];
				if (null != character && null != character.CharacterData && null != character.PacketCharacterData)
				{
					// Characters at level 30 or above are skipped; pets use a cap of 10 in the
					// loop below.
					if (character.CharacterData.Level < 30)
					{
						DBC_Item rune = DBC_Item.GetById(character.CharacterData.Upgrade_Rune01);
						if (null != rune)
						{
							int cnt = Global.CurrentPlayerInfo.GetRedStone(rune);
							// Gold runes count toward any rune cost. For example, 3 red stones
							// plus 5 gold runes gives 8, which is enough for an Upgrade_Point of
							// 8.
							cnt += Global.CurrentPlayerInfo.user.GoldRune;
							if (cnt >= character.CharacterData.Upgrade_Point)
							{
								m_AvailableCharacterList.Add (character);
							}
						}
					}
				}
			}
			
			//펫
			for (int i = 0; i < Global.CurrentPlayerInfo.clientPetList.Count; i++)
			{
				ClientPetData pet = Global.CurrentPlayerInfo.clientPetList[i];
				if (null != pet && null != pet.Data && null != pet.PacketPetData)
				{
					if (pet.Data.Level < 10)
					{
						DBC_Item rune = DBC_Item.GetById(pet.Data.Upgrade_Rune01);
						if (null != rune)
						{
							int cnt = Global.CurrentPlayerInfo.GetRedStone(rune);
							cnt += Global.CurrentPlayerInfo.user.GoldRune;
							if (cnt >= pet.Data.Upgrade_Point)
							{
								m_AvailablePetList.Add (pet);
							}
						}
					}
				}
			}

			if(m_AvailablePetList.Count > 0)
			{
				aleady_list.Add(ConditionUpgrade.Pet);
			}

			if(m_AvailableCharacterList.Count > 0)
			{
				aleady_list.Add(ConditionUpgrade.Character);
			}

			ConditionUpgrade state = ConditionUpgrade.None;
			if(aleady_list.Count > 0)
			{ 
				GameDataSerializeManager.SetIntUserID("GameConditionUpgradeCount", 0);
				// The int overload of Random.Range excludes the maximum. With both categories
				// listed, this picks index 0 or 1 with equal chance, however many entries each
				// list holds.
				state = aleady_list[UnityEngine.Random.Range(0, aleady_list.Count)];
			}
			switch(state)
			{
			case ConditionUpgrade.None:
				break;
			case ConditionUpgrade.Character:
				scene_lobby.OnConditionUpgradeOpen();
				// If the UI is still null after opening, the case falls through to return false,
				// although the counter was already reset above.
				if (null != scene_lobby.UIConditionUpgrade)
				{
					scene_lobby.UIConditionUpgrade.SetInfoChar( m_AvailableCharacterList[UnityEngine.Random.Range(0, m_AvailableCharacterList.Count)] );
					return true;
				}
				break;
			case ConditionUpgrade.Pet:
				scene_lobby.OnConditionUpgradeOpen();
				if (null != scene_lobby.UIConditionUpgrade)
				{
					scene_lobby.UIConditionUpgrade.SetInfoPet(m_AvailablePetList[UnityEngine.Random.Range(0, m_AvailablePetList.Count)]);
					return true;
				}
				break;
			}
		}	
		return false;
	}
}
