/*
 * Runs a bonus stage in which gift boxes drop loot at intervals before the mission ends. Init sets
 * the drop count, adds any artifact bonus, starts a firework effect and schedules CalcDropItem to
 * repeat. Each call rolls how many and which items to drop from the looting tables, then DropCoin
 * spawns them in a random formation at a random bonus position of the current room. When the count
 * is used up, DropCoin stops the repeat and EndBonus, CallMissionSuccess and CallSuccessUI follow
 * through timed Invoke calls. Invoke names methods as strings, so renaming them breaks the chain
 * without a compile error.
 */
using System.Collections.Generic;
using UnityEngine;

using System;
using System.Linq;
using System.Linq.Expressions;
using PathologicalGames;

public class GameBonusStageManager : MonoBehaviour
{
	private int bonusCount;
	private int dropCountId;
	private int dropId;
	private int dropIndex;
	private GameObject fireworkEffect;
	public float Drop_Interval = 1f;
	
	List<int> dropItemList = new List<int>();

	/// <summary>
	/// Instance finds an existing component in the scene or, failing that, creates a new GameObject
	/// carrying one.
	/// </summary>
	private static GameBonusStageManager instance = null;
	public static GameBonusStageManager Instance
	{
		get
		{
			if (null == instance)
			{
				instance = FindObjectOfType(typeof(GameBonusStageManager)) as GameBonusStageManager;

				if (null == instance)
				{
					GameObject obj = new GameObject("GameBonusStageManager");
					instance = obj.AddComponent(typeof(GameBonusStageManager)) as GameBonusStageManager;
				}
			}

			return instance;
		}
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// count is the base number of drops; e.g. count 3 with an artifact lookup of 1 gives
	/// bonusCount 4. drop_count selects rows of the count table and drop_id rows of the looting
	/// table.
	/// </summary>
	public void Init(int count, int drop_count, int drop_id)
	{
		GameTutorialManager.Get.SetClearBonus();
		int temp = count;
		temp += (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Bonus_Count, temp);

		bonusCount = temp;
		dropCountId = drop_count;
		dropId = drop_id;
		dropIndex = 0;

		GameSoundManager.Instance.PlaySFX("Ending_Bonus", false);

		GameObject effect_pos = Global.FindChildObject(Camera.main.gameObject, "Effect_Position");
		if (null != effect_pos)
		{
			fireworkEffect = GameParticleManager.Instance.Spawn("Firework_Curtain", effect_pos.transform.position);
			if (null != fireworkEffect)
			{
				fireworkEffect.transform.parent = effect_pos.transform;
			}
		}
		// The first roll comes after 0.5 seconds, then one every Drop_Interval seconds; the
		// interval is read only here, so changing the field later does not alter the running
		// repeat.
		InvokeRepeating("CalcDropItem", 0.5f, Drop_Interval);
	}

	void EndBonus()
	{

		Invoke("CallMissionSuccess", 2.0f);
	}
	/// <summary>
	/// With a special stage manager the firework is despawned and that stage reset; otherwise the
	/// player plays the victory animation and, outside the named tutorial state, the success UI
	/// opens 2 seconds later.
	/// </summary>
	void CallMissionSuccess()
	{
		if (GameStageManager.Instance.GetSpecialStageManager != null)
		{
			if (null != fireworkEffect)
			{
				GameParticleManager.Instance.Despawn(fireworkEffect);
				fireworkEffect = null;
			}
			GameStageManager.Instance.GetSpecialStageManager.ResetStage();
		}
		else
		{
			GameStageManager.Instance.SpecialEnding = true;

			Global.GetPlayerActor().SetAni(PlayerActor.State.VICTORY);

			GameSoundManager.Instance.PlayDelay("Ending_Victory",0.5f);

			if (GameTutorialManager.Get.GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
			{
				GameTutorialManager.Get.SetStageEnd();
			}
			else
			{
				Invoke("CallSuccessUI", 2.0f);
			}
		}
	}
	void CallSuccessUI()
	{
		GameClearManager.Instance.OnMissionSuccessUI();
	}

	/// <summary>
	/// dropIndex counts every tick, even ticks that spawn nothing, so with bonusCount 4 the fifth
	/// call ends the bonus.
	/// </summary>
	public virtual void DropCoin()
	{
		if (dropIndex >= bonusCount)
		{
			CancelInvoke("CalcDropItem");
			EndBonus();
			return;
		}
		else
		{
			dropIndex++;
		}
		if (null == GamePoolManager.Instance.MainPool)
		{
			return;
		}
		if (dropItemList.Count == 0)
		{
			return;
		}
		int stage_count = GameStageManager.Instance.GetRoomManager.GetRoomCount();
		GameObject map_obj = GameObject.Find("MapObject");
		if (map_obj == null)
		{
			Debug.Log("GameStageManager MpaObject Not Found");
			return;
		}
		// Bonus positions are children of MapObject named after the room count, e.g. count 2 looks
		// for Door2_BonusPos; one match is chosen at random.
		string map_name = "Door" + stage_count.ToString() + "_BonusPos";
		List<GameObject> find_obj = new List<GameObject>();
		find_obj.Clear();

		Global.CollectChildren(map_obj, map_name, ref find_obj);

		if (find_obj.Count == 0)
		{
			return;
		}
		int random_point = UnityEngine.Random.Range(0, find_obj.Count);
		GameObject drop_pos = find_obj[random_point];
		if (drop_pos == null)
		{
			Debug.Log("Drop Position Not Exit");
			return;
		}
		Vector3 drop_point = drop_pos.transform.position;
		GameParticleManager.Instance.Spawn("GiftBox_Death", drop_point);

		GameSoundManager.Instance.PlaySFX("Fireworks");

		

		if (GamePoolManager.Instance.MainPool == null)
		{
			return;
		}
		// Random.Range with int bounds excludes the upper bound, so Formation_1 up to
		// Drop_Formation_Max minus 1 can be picked.
		string formation_obj = "Formation_" + UnityEngine.Random.Range(1, GameStageManager.Instance.Drop_Formation_Max);
		Transform formation = GamePoolManager.Instance.MainPool.Spawn(formation_obj, drop_point, Quaternion.identity);
		if (formation == null)
		{
			return;
		}
		// Slots are named Pos_1 up to Pos_childCount, and each placed item is removed from
		// dropItemList so it is placed at most once; whatever is left is cleared at the next roll.
		for (int i = 1; i <= formation.childCount; i++)
		{
			if (dropItemList.Count == 0)
			{
				break;
			}
			int index = UnityEngine.Random.Range(0, dropItemList.Count);
			int item_id = dropItemList[index];

			DBC_Attribute_IngameItem drop_item = DBC_Attribute_IngameItem.GetById(item_id) as DBC_Attribute_IngameItem;
			if (drop_item == null)
			{
				Debug.Log("Not Found Drop Item: " + dropItemList[index]);
				continue;
			}
			string drop_name = "Pos_" + i.ToString();
			// The item leaves the list before the slot lookup, so it is consumed even when that
			// slot is absent.
			dropItemList.RemoveAt(index);

			GameObject formation_child_obj = Global.FindChildObject(formation.gameObject, drop_name);
			if (formation_child_obj == null)
			{
				continue;
			}

			Transform loot_item = GamePoolManager.Instance.MainPool.Spawn(drop_item.Prefab) as Transform;
			LootItemInfo item_info = loot_item.GetComponent<LootItemInfo>();
			// Loot appears at the box position; the slot position is handed to SetItemAttriubte
			// together with the table row.
			loot_item.position = drop_point;
			item_info.SetItemAttriubte(drop_item, formation_child_obj.transform.position);

			string stage_name = GameStageManager.Instance.GetStageName();
			item_info.StageName = stage_name;
		}
		// The formation only supplies slot positions and goes back to the pool once they are read.
		GamePoolManager.Instance.MainPool.Despawn(formation);
	}

	/// <summary>
	/// Both rolls use cumulative chances out of 100000: with chances 50000, 30000 and 20000, a roll
	/// of 65000 is above 50000 and at most 80000, so the second row wins. A roll beyond the summed
	/// chances selects nothing.
	/// </summary>
	private void CalcDropItem()
	{
		int drop_total = 0;
		int sum_chance = 0;
		int random_val = UnityEngine.Random.Range(0, 100000);
		dropItemList.Clear();

		List<DBC_NPC_LootingCount> count_list = DBC_NPC_LootingCount.Select(d => d.CountID == dropCountId);
		foreach (DBC_NPC_LootingCount count_info in count_list)
		{
			if (random_val > sum_chance && random_val <= count_info.Chance + sum_chance)
			{
				drop_total = count_info.Count;
				break;
			}
			sum_chance += count_info.Chance;
		}

		int loot_drop_id = dropId;
		List<DBC_NPC_Looting> loot_list = DBC_NPC_Looting.Select(d => d.DropID == loot_drop_id);
		// Every bubble item is removed, while only the first clear item and the first only-one
		// item are taken out of the pool.
		List<DBC_NPC_Looting> bubble_list = loot_list.FindAll(d => d.BubbleItem == true);
		foreach (DBC_NPC_Looting bubble_item in bubble_list)
		{
			loot_list.Remove(bubble_item);
		}

		int clear_index = loot_list.FindIndex(d => d.ClearItem == true);
		if (clear_index != -1)
		{
			loot_list.RemoveAt(clear_index);
		}

		int only_one_index = loot_list.FindIndex(d => d.Onlyone == true);
		if (only_one_index != -1)
		{
			loot_list.RemoveAt(only_one_index);
		}

		drop_total -= dropItemList.Count;
		for (int i = 0; i < drop_total; i++)
		{
			random_val = UnityEngine.Random.Range(0, 100000);
			sum_chance = 0;
			foreach (DBC_NPC_Looting loot in loot_list)
			{
				if (random_val > sum_chance && random_val <= loot.Chance + sum_chance)
				{
					dropItemList.Add(loot.ItemID);
					break;
				}
				sum_chance += loot.Chance;
			}
		}

		// Each roll drops at once, so every tick uses up one unit of bonusCount.
		DropCoin();
	}
}
