/*
 * Drives one enemy's loot. InitDrop reads the looting mark row named by the actor's spawn data,
 * fills three mark slots with a drop table id and a sprite name, and shows a pooled mark on a
 * random slot; Update then cycles the slot while the owner is alive. On DoDrop, CalcDrop rolls a
 * drop count, spawns bubble items, may grant the clear item and collects material item ids.
 * SpawnLootItems places those ids on a random formation prefab, and ReleaseMark returns the mark
 * to the pool. ownerActor, markIndex and dropItemIds carry state between these steps.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class DropSystem : MonoBehaviour
{
	GameActor ownerActor;
	GameObject markObject;

	/// <summary>
	/// One mark slot: the drop table id used while that mark is shown, and the sprite name put on
	/// the mark.
	/// </summary>
	public struct sDROP_INFO
	{
		
		public int DropID;
		public string EffectName;

		public string Desc;
	}

	/// <summary>
	/// Indexed by DropMarkType cast to int, so the StarMark, GoldMark and RuneMark values must lie
	/// in 0..2 for the writes in InitDrop.
	/// </summary>
	sDROP_INFO[] dropInfos = new sDROP_INFO[3];

	int markIndex;

	/// <summary>
	/// Seconds between mark changes, derived from ChangeSpeed in milliseconds: 1500 gives 1.5.
	/// </summary>
	float markChangeTime;
	float markElapsedTime;
	/// <summary>
	/// Cap on Item_Type 30 bubble items, counted through Global.Value1.
	/// </summary>
	int maxTutorialItemCount = 3;

	// 드랍될 재료아이템의 아이템 수
	List<int> dropItemIds = new List<int>();

	void Start()
	{
	}

	/// <summary>
	/// The mark advances only while the owner has HP above 0 and is not stopped. The index wraps
	/// from the last slot back to 0.
	/// </summary>
	void UpdateMark()
	{
		if (null != ownerActor)
		{
			if (ownerActor.HP <= 0)
				return;

			if (true == ownerActor.bStopAni)
				return;
		}

		markElapsedTime += Time.smoothDeltaTime;
		if (markElapsedTime >= markChangeTime)
		{
			// With three slots, index 2 wraps to 0, and RefreshMark swaps the sprite on the
			// existing mark object rather than spawning a new one.
			++markIndex;
			if (markIndex >= dropInfos.Length)
				markIndex = 0;

			markElapsedTime = 0.0f;

			RefreshMark();
		}
	}

	public
	void InitDrop( GameActor actor )
	{
		ownerActor = actor;
		// Without spawn data the owner is kept but no mark is set up; CalcDrop then takes its ids
		// from the NPC ability row instead.
		if (actor.SpawnData == null)
		{
			return;
		}

		DBC_NPC_LootingMark InfoLootingMark = DBC_NPC_LootingMark.GetById(actor.SpawnData.DropMark);

		if (null == InfoLootingMark)
		{
			// An unknown DropMark id removes this component from the object, so no mark is shown.
			Destroy(this);
			return;
		}

		dropInfos[(int)DropMarkType.StarMark].DropID = InfoLootingMark.MarkStar_DropID;
		dropInfos[(int)DropMarkType.StarMark].EffectName = InfoLootingMark.MarkStar_Effect;

		dropInfos[(int)DropMarkType.GoldMark].DropID = InfoLootingMark.MarkGold_DropID;
		dropInfos[(int)DropMarkType.GoldMark].EffectName = InfoLootingMark.MarkGold_Effect;

		dropInfos[(int)DropMarkType.RuneMark].DropID = InfoLootingMark.MarkRune_DropID;
		dropInfos[(int)DropMarkType.RuneMark].EffectName = InfoLootingMark.MarkRune_Effect;

		// The int overload of Random.Range excludes the upper bound, so the starting slot is 0, 1
		// or 2.
		markIndex = UnityEngine.Random.Range(0, dropInfos.Length);

		markChangeTime = InfoLootingMark.ChangeSpeed / 1000.0f;
		markElapsedTime = 0.0f;

		RefreshMark();
	}

	public
	void DoDrop()
	{
		CalcDrop();

		ReleaseMark();
	}

	public
	void ReleaseMark()
	{
		if (null != markObject)
		{
			// The mark is reparented to the pool and its scale is reset before Despawn, so the
			// next "Mark" spawn does not keep MarkPos as its parent.
			markObject.transform.parent = GamePoolManager.Instance.MainPool.transform;
			markObject.transform.localScale = new Vector3(0.003f, 0.003f, 0.003f);
			GamePoolManager.Instance.MainPool.Despawn(markObject.transform);
			markObject = null;
		}
	}

	public
	void RefreshMark()
	{
		// Returns before spawning when there is no spawn data, so marks exist only for actors that
		// have it.
		if (ownerActor.SpawnData == null)
		{
			return;
		}

		GameObject MarkPos = Global.FindChildObject(gameObject, "MarkPos");
		Vector3 dropMarkPos = transform.position;
		if( null != MarkPos )
		{
			// MarkPos 기준으로 위치를 잡는다
			dropMarkPos = MarkPos.transform.position;
		}

		// The mark is spawned once and reused. Later refreshes only set the sprite to the current
		// slot's effect name.
		if (null == markObject)
		{
			markObject = GamePoolManager.Instance.MainPool.Spawn("Mark", dropMarkPos, Quaternion.identity ).gameObject;
		}

		if (null != markObject)
		{
			// Parented under MarkPos so the mark moves with the actor.
			if (null != MarkPos)
				markObject.transform.parent = MarkPos.transform;

			UISprite sprite = markObject.GetComponentInChildren<UISprite>();
			if (null != sprite)
			{
				sprite.spriteName = dropInfos[markIndex].EffectName;
			}
		}
	}

	public
	void PlayMarkTween()
	{
		if (null == markObject)
			return;

		TweenScale Tween = markObject.GetComponentInChildren<TweenScale>();
		if ( null!= Tween )
		{
			Tween.ResetToBeginning();
			Tween.Toggle();
		}
	}

	public virtual
	void SpawnBubbleItem(int drop_id)
	{
		// A drop id of 0 spawns nothing.
		if (drop_id == 0)
		{
			return;
		}


		if (GamePoolManager.Instance.MainPool == null)
			return;

		DBC_Attribute_IngameItem Info = DBC_Attribute_IngameItem.GetById(drop_id);
		if( null == Info )
		{
			return;
		}

		Vector3 station_left = GameStageManager.Instance.GetRoomManager.GetRoomInfo(1).transform.position;
		Vector3 station_right = GameStageManager.Instance.GetRoomManager.GetRoadPostionForKill(GameStageManager.Instance.GetRoomManager.GetRoomCount());


		Transform t = GamePoolManager.Instance.MainPool.prefabs[Info.Prefab];

		if (null != t)
		{
			Transform i = GamePoolManager.Instance.MainPool.Spawn(t);
			BubbleItem a = i.GetComponent<BubbleItem>();
			if (null != a)
			{
				Vector3 emitPos = transform.position;

				emitPos.y += 0.2f;
				// Moves the target 5 units in z toward the midpoint between the first room and the
				// last kill road position. With a midpoint of 10, an actor at z 3 gives z 8, and
				// an actor at z 12 gives z 7.
				if ((station_right.z + station_left.z) / 2.0f > emitPos.z)
					emitPos.z += 5.0f;
				else
					emitPos.z -= 5.0f;

				i.position = transform.position;
				a.Init(Info, emitPos);

			}
			else
			{
				// A spawned object without BubbleItem goes straight back to the pool.
				GamePoolManager.Instance.MainPool.Despawn(i);
			}
		}

		// Only one BubbleItemTutorial call is pending at a time; drops within 0.5 s share it.
		if (false == IsInvoking("BubbleItemTutorial"))
			Invoke("BubbleItemTutorial", 0.5f);
	}

	public virtual
	void SpawnLootItems()
	{
		if (GamePoolManager.Instance.MainPool == null)
			return;

		if (0 == dropItemIds.Count)
			return;

		Vector3 station_left = GameStageManager.Instance.GetRoomManager.GetRoadPostionForKill(1);
		Vector3 station_right = GameStageManager.Instance.GetRoomManager.GetRoadPostionForKill(GameStageManager.Instance.GetRoomManager.GetRoomCount());

		Vector3 vPos = transform.position;
		// Moves the drop 0.5 back inside the station x range, then places it 0.5 above Global.GetGroundHeight.
		if (vPos.x <= station_left.x)
		{
			vPos.x += 0.5f;
		}
		else if (vPos.x >= station_right.x)
		{
			vPos.x -= 0.5f;
		}
		vPos.y = Global.GetGroundHeight(vPos) + 0.5f;

		if (GamePoolManager.Instance.MainPool == null)
			return;

		// The int overload of Random.Range excludes the maximum, so a Drop_Formation_Max of 4
		// picks one of Formation_1 to Formation_3.
		string strPrefabName = "Formation_" + UnityEngine.Random.Range(1, GameStageManager.Instance.Drop_Formation_Max);
		Transform Prefab = GamePoolManager.Instance.MainPool.Spawn(strPrefabName, vPos, Quaternion.identity);

		if ( null == Prefab )
		{
			return;
		}

		// Child slots are named Pos_1 upward. Each slot takes a random remaining id, so at most
		// childCount items are placed and any extra ids stay in the list.
		for (int i = 1; i <= Prefab.childCount; ++i)
		{
			if (0 == dropItemIds.Count)
				break;


			int index = UnityEngine.Random.Range(0, dropItemIds.Count);


			int iItemId = dropItemIds[index];

			DBC_Attribute_IngameItem Info = DBC_Attribute_IngameItem.GetById(iItemId);

			// An id with no item row is logged and kept in the list, and that slot stays empty.
			if (null == Info)
			{
				Debug.Log("Not Found Drop Item: " + dropItemIds[index]);
				continue;
			}


			string strPosName = "Pos_" + i.ToString();
			// The id is removed before the slot is looked up, so an id whose Pos_ child is missing
			// is used up without spawning.
			dropItemIds.RemoveAt(index);


			GameObject posObj = Global.FindChildObject(Prefab.gameObject, strPosName);
			if (null != posObj)
			{
				Transform LootedItem = GamePoolManager.Instance.MainPool.Spawn(Info.Prefab);
				LootItemInfo InfoLootItem = LootedItem.GetComponent<LootItemInfo>();

				LootedItem.position = transform.position;
				InfoLootItem.SetItemAttriubte(Info, posObj.transform.position);
				InfoLootItem.StageName = GameStageManager.Instance.GetStageName();
			}
		}

		// As with bubble items, only one DropItemTutorial call is queued at a time. The formation
		// prefab is then despawned because only its slot positions were used.
		if (false == IsInvoking("DropItemTutorial"))
			Invoke("DropItemTutorial", 0.5f);
		//튜토리얼

		GamePoolManager.Instance.MainPool.Despawn(Prefab);
	}

	void ShowLootItemTutorial()
	{
		GameTutorialManager.Get.SetLootItem();
	}

	void ShowBubbleItemTutorial()
	{
		GameTutorialManager.Get.SetBubbleItem();
	}

	void CalcDrop()
	{
		// bTEST is always true, so the filters below select rows whose flag column is true.
		bool bTEST = true;

		int cnt = 0;
		int rand = UnityEngine.Random.Range(0, 100000);
		int rand_cnt = 0;

		dropItemIds.Clear();
		int iDropCountID = 0;
		if (ownerActor.SpawnData != null)
		{
			iDropCountID = ownerActor.SpawnData.DropCountID;
		}
		else
		{
			iDropCountID = ownerActor.GetNPCData().AbilityInfo.DropCountID;
		}

		var query = DBC_NPC_LootingCount.Select(d => d.CountID == iDropCountID);

		foreach (DBC_NPC_LootingCount Info in query)
		{
			// Cumulative chance on a roll from 0 to 99999. With rows of Chance 60000 and 40000, a
			// roll of 70000 misses the first range (1..60000) and lands in the second
			// (60001..100000). A roll of 0 matches no row and leaves cnt at 0.
			if (rand > rand_cnt && rand <= Info.Chance + rand_cnt)
			{
				cnt = Info.Count;
				break;
			}

			rand_cnt += Info.Chance;
		}

		if (Global.CurrentPlayerInfo.isGoldStage)
		{
			// Gold stages scale the count and truncate the result: 3 with a factor of 1.5 gives 4.
			cnt = (int)(cnt * GameClearManager.Instance.Stage.GoldCastle_DropCount);
			Debug.Log("GoldCastle Drop");
		}

		int iDropID = 0;
		// Actors with SpawnData use the DropID of the mark currently shown. Others use the ability row.
		if (ownerActor.SpawnData != null)
		{
			iDropID = dropInfos[markIndex].DropID;
		}
		else
		{
			iDropID = ownerActor.GetNPCData().AbilityInfo.DropID;
		}
		

		var query2 = DBC_NPC_Looting.Select(d => d.DropID == iDropID);

		// Each of the passes below removes the rows it handled from this list, so the count loop
		// at the end draws only from the rows that are left.
		List<DBC_NPC_Looting> ListLootingInfo = query2;


		// A bSkipFSM owner always gets bubble item 21. The loop below then adds no bubble item for
		// it, because its condition requires bSkipFSM to be false.
		if (ownerActor.bSkipFSM)	// 발판으로 만들상태이면
		{
			// 발판은 튜토리얼 아이템으로 보정
			SpawnBubbleItem(21);
		}
		{
			// 1. BubbleItem 획득
			List<DBC_NPC_Looting> InfoLootings = 
				ListLootingInfo.FindAll(d => d.BubbleItem == bTEST);
			rand = UnityEngine.Random.Range(0, 100000);
			rand_cnt = 0;
			// One roll covers all bubble rows and uses the same cumulative rule as the count. Once
			// a row matches, rand_cnt passes the roll, so at most one bubble item is chosen.
			foreach (DBC_NPC_Looting Info in InfoLootings)
			{
				// 발을굴리는 상태일때는 아이템을 떨구지 않도록 조치
				if (rand > rand_cnt && rand <= Info.Chance + rand_cnt && false == ownerActor.bSkipFSM)
				{
					DBC_Attribute_IngameItem descItem = DBC_Attribute_IngameItem.GetById(Info.ItemID);
					if( null != descItem )
					{
						// Item_Type 30 spawns only under the Global flags and while Global.Value1 is
						// below maxTutorialItemCount.
						if( descItem.Item_Type== 30 )
						{
							if( Global.Flag2 == bTEST && false == Global.Flag3 && Global.Value1 < maxTutorialItemCount )
							{
								// Global.Value1 is shared across drops, so the cap is not counted
								// per actor.
								Global.Value1++;
								SpawnBubbleItem(Info.ItemID);
							}
						}
						else
						{
							SpawnBubbleItem(Info.ItemID);
						}
					}
				}

				rand_cnt += Info.Chance;

				ListLootingInfo.Remove(Info);
			}
		}

		// 2. 골든 캐슬 획득
		int iOnce = ListLootingInfo.FindIndex(d => d.ClearItem == bTEST);
		// Only the first ClearItem row is rolled. Any further ClearItem rows stay in the list for
		// the count loop.
		if (iOnce != -1)
		{
			rand = UnityEngine.Random.Range(0, 100000);
			rand_cnt = 0;

			DBC_NPC_Looting tDb = ListLootingInfo[iOnce];
			// Succeeds when the roll is at most Chance: a Chance of 25000 matches 25001 of the
			// 100000 possible values.
			if (rand <= tDb.Chance )
			{
				GameClearManager.Instance.OnGetItem(transform.position);
			}


			ListLootingInfo.RemoveAt(iOnce);
		}

		// 3. MaterialItem 획득
		List<DBC_NPC_Looting> InfoLootings1 = 
			ListLootingInfo.FindAll(d => d.Onlyone == bTEST);
		foreach (DBC_NPC_Looting Info in InfoLootings1)
		{
			rand = UnityEngine.Random.Range(0, 100000);
			// Each once-only row gets its own roll and can add its item regardless of cnt.
			if (rand <= Info.Chance)
			{
				dropItemIds.Add(Info.ItemID);
			}

			ListLootingInfo.Remove(Info);
		}


		// Once-only items count toward cnt: a count of 3 with one once-only hit leaves 2 more
		// draws, and a zero or negative result runs no draws.
		cnt -= dropItemIds.Count;
		for (int i = 0; i < cnt; ++i)
		{
			rand = UnityEngine.Random.Range(0, 100000);
			rand_cnt = 0;

			foreach (DBC_NPC_Looting Info in ListLootingInfo)
			{
				// Each draw picks one remaining row by cumulative chance. A roll beyond the total
				// chance adds nothing, and the same row can be picked more than once.
				if (rand > rand_cnt && rand <= Info.Chance + rand_cnt)
				{
					dropItemIds.Add(Info.ItemID);
					break;
				}

				rand_cnt += Info.Chance;
			}
		}
		SpawnLootItems();
	}

	/// <summary>
	/// Called from OnDestroy. A tutorial still queued by Invoke is shown at once instead of waiting
	/// for its delay.
	/// </summary>
	void FlushPendingTutorials()
	{
		if (IsInvoking("BubbleItemTutorial"))
		{
			ShowBubbleItemTutorial();
		}

		if (IsInvoking("DropItemTutorial"))
		{
			ShowLootItemTutorial();
		}
	}

	void Update()
	{
		UpdateMark();
	}

	#region Public Function
	public
	void Init(GameActor actor)
	{
		InitDrop(actor);
	}

	public
	void OnDrop()
	{
		DoDrop();
	}

	public
	void OnExit()
	{
		ReleaseMark();
	}

	public
	void DropItemEffect()
	{
		RefreshMark();
	}

	public
	void OnMarkTween()
	{
		PlayMarkTween();
	}


	public virtual
	void DropItem(int drop_id)
	{
		SpawnBubbleItem(drop_id);

	}

	/// <summary>
	/// Places whatever ids are left from the last CalcDrop; ids are removed from the list as they
	/// are placed.
	/// </summary>
	public virtual
	void DropCoin()
	{
		SpawnLootItems();
	}
	#endregion

	/// <summary>
	/// These are the Invoke targets scheduled by the spawn methods, so their names must match the
	/// strings given to Invoke and IsInvoking.
	/// </summary>
	void DropItemTutorial()
	{
		ShowLootItemTutorial();
	}

	void BubbleItemTutorial()
	{
		ShowBubbleItemTutorial();
	}

	void CalcDropItem()
	{
		CalcDrop();
	}

	private void OnDestroy()
	{
		FlushPendingTutorials();
	}
}
