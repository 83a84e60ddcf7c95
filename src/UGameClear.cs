/*
 * Drives the stage mission panel. Awake hides every element, and Init shows the parts that fit one
 * clear condition. UpdateClearValue rewrites the progress text as values change, OnCollectItem
 * updates an item group's counter and hands the pickup position to its UCollectItem, and
 * CompleteMission shows the success stamp. Texts and targets come from GameClearManager's
 * conditions and stage, and item groups are chosen by the clear item table's type.
 */
using UnityEngine;

public class UGameClear : MonoBehaviour {
 
	/// <summary>
	/// Timer panel, shown for both time limit conditions; its child label shows the value it is
	/// given as plain text.
	/// </summary>
	public GameObject TimeLImtUI		= null;
	
	/// <summary>
	/// One group per clear item type, each with a child named ProgressLabel and, optionally, a
	/// UCollectItem.
	/// </summary>
	public GameObject SwordItemUI		= null;
	public GameObject KeyItemUI			= null;
	public GameObject MapItemUI			= null;
	/// <summary>
	/// Holds the mission label and a child named SuccessStamp.
	/// </summary>
	public GameObject PurposeLabelUI	= null;
	public GameObject NecklaceUI		= null;
	public GameObject HolyBoneUI		= null;
	public GameObject PowersealUI   = null;
	public GameObject SeallockUI  = null;
	public GameObject SoulbottleUI  = null;
	
	void Awake()
	{
		AllOffUI();
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Called from Awake so every element starts hidden until Init picks which ones to show.
	/// </summary>
	public void AllOffUI()
	{
		NGUITools.SetActive(TimeLImtUI , false);	

		NGUITools.SetActive(PurposeLabelUI , false);
		
	
		NGUITools.SetActive(SwordItemUI , false);
		NGUITools.SetActive(KeyItemUI , false);
		NGUITools.SetActive(MapItemUI , false);
	
		NGUITools.SetActive(NecklaceUI , false);
		NGUITools.SetActive(HolyBoneUI , false);
				
		NGUITools.SetActive(PowersealUI , false);	
		NGUITools.SetActive(SeallockUI , false);	
		NGUITools.SetActive(SoulbottleUI , false);	
		
		
		
		// The wave gauge belongs to GameClearManager but is hidden along with the rest.
		NGUITools.SetActive(GameClearManager.Instance.Wave_Gauge , false);	
			
	
	}
	
	public void Init(	Type_ClearCondition	e)
	{
		switch(e)	
		{
			// Kill conditions show the stage's mission text only when no ClearItem condition
			// exists; otherwise the method returns before the stamp is hidden.
			case Type_ClearCondition.AllKill:
			case Type_ClearCondition.BossKill:
				GameClearCondition cond = GameClearManager.Instance.GetCondition(Type_ClearCondition.ClearItem);
							
				if( null != cond)
					return;
						
			    NGUITools.SetActive(PurposeLabelUI , true);
				UILabel kill_label = PurposeLabelUI.GetComponent<UILabel>();
				kill_label.text = GameClearManager.Instance.Stage.MissonScript_Eng;
		        
				break;
			case Type_ClearCondition.Recovery:
				NGUITools.SetActive(PurposeLabelUI , true);
				UILabel protect_label = PurposeLabelUI.GetComponent<UILabel>();
				protect_label.text = GameClearManager.Instance.Stage.MissonScript_Eng; ;
				
				break;	
			// Only shows the label; its text is written later by UpdateClearValue.
			case Type_ClearCondition.KillCount:	
				NGUITools.SetActive(PurposeLabelUI , true);
		
				break;	
			case Type_ClearCondition.ScoreLimit:
				NGUITools.SetActive(PurposeLabelUI , true);
				
				UILabel score_label = PurposeLabelUI.GetComponent<UILabel>();
	            score_label.text = GameClearManager.Instance.Stage.MissonScript_Eng;
				break;
			// Both time limit kinds show the timer. Mission text is added only when neither rune
			// condition exists, since rune progress is written into the same label.
			case Type_ClearCondition.TimeLimit_Failed :	
			case Type_ClearCondition.TimeLimit_Complete :
				NGUITools.SetActive(TimeLImtUI , true);
				
				GameClearCondition rune01_cond = GameClearManager.Instance.GetCondition(Type_ClearCondition.RuneCollect01);
				GameClearCondition rune02_cond = GameClearManager.Instance.GetCondition(Type_ClearCondition.RuneCollect02);
				
				if( rune01_cond == null && rune02_cond == null)
				{
					NGUITools.SetActive(PurposeLabelUI , true);
					UILabel label = PurposeLabelUI.GetComponent<UILabel>();
		            label.text = GameClearManager.Instance.Stage.MissonScript_Eng;
				}
						
				break;			
			case Type_ClearCondition.Kidnap:		
				NGUITools.SetActive(PurposeLabelUI , true);
				break;
			case Type_ClearCondition.ClearTarget:
				NGUITools.SetActive(PurposeLabelUI , true);
				break;		
			// Returns early when there is no ClearItem condition or no table row for it. Otherwise
			// the table's item type picks the group, and its counter starts at 0 out of
			// clear_count, for example 0 and 5 formatted through UI_TEXT_219.
			case Type_ClearCondition.ClearItem:
				
				GameClearCondition item_cond = GameClearManager.Instance.GetCondition(e);
				
			
				if( null == item_cond)
					return;	
					
				DBC_Attribute_ClearItem item_desc = DBC_Attribute_ClearItem.GetById(item_cond.clear_item);
				
				if( null == item_desc)
					return;		
				
					
				Type_ClearItem  item_type = (Type_ClearItem)item_desc.ClearItem_Type;		
				
				UCollectItem item  = null;
				
				GameObject	item_group = null;
				
				switch(item_type)
				{
					case Type_ClearItem.GoldenKey:
						item_group = KeyItemUI;
						break;	
					case Type_ClearItem.Map:
						item_group = MapItemUI;
						break;
					case Type_ClearItem.Devil_Sword:
						item_group = SwordItemUI;
						break;	
					case Type_ClearItem.CursedNecklace:
						item_group = NecklaceUI;
						break;	
					case Type_ClearItem.HolyBone:
						item_group = HolyBoneUI;
						break;	
					case Type_ClearItem.PowerSeal:
						item_group = PowersealUI;
						break;			
					case Type_ClearItem.SealedLock:
						item_group = SeallockUI;
						break;		
					case Type_ClearItem.SoulBottle:
						item_group = SoulbottleUI;
						break;								
				}
				
				NGUITools.SetActive(item_group , true);
				
				item  = item_group.GetComponent<UCollectItem>();
				if( null != item_group)
				{
					GameObject label_obj = Global.FindChildObject(item_group , "ProgressLabel");
					if(null != label_obj)
					{
						UILabel plbael = label_obj.GetComponent<UILabel>();
						plbael.text = string.Format( Global.GetUIText(Type_UIText.UI_TEXT_219) , 0 , item_cond.clear_count);
					}
				}
				
				// Groups without a UCollectItem only get the counter.
				if( null != item)
					item.Activate();
				
				break;	
			case Type_ClearCondition.RuneCollect01:	
				NGUITools.SetActive(PurposeLabelUI , true);
				break;
			case Type_ClearCondition.RuneCollect02:	
				NGUITools.SetActive(PurposeLabelUI , true);
		
				break;			
		}
		
		
		// Reached by every case that breaks, but not by the early returns; hiding the stamp here
		// lets CompleteMission play it later.
		GameObject mission_success = Global.FindChildObject(PurposeLabelUI , "SuccessStamp");
		NGUITools.SetActive(mission_success , false);
	}
	
	public void CompleteMission()
	{
		GameObject mission_success = Global.FindChildObject(PurposeLabelUI , "SuccessStamp");
		
		// Only the first call while the stamp is hidden plays the sound and runs the scale tween
		// from its start.
		if(  null != mission_success && false == mission_success.activeSelf)
		{
			GameSoundManager.Instance.PlaySFX("Mission_Stamp" , false);
			
			 NGUITools.SetActive(mission_success , true);
			TweenScale scale_tween = mission_success.GetComponent<TweenScale>();
			
			if( null != scale_tween)
			{
				scale_tween.ResetToBeginning();
				scale_tween.Toggle();
			}
		}
		
						
	}
	
	public void UpdateClearValue(Type_ClearCondition e , int v)
	{
		// Condition values that are not listed change nothing.
		switch(e)	
		{
			case Type_ClearCondition.KillCount:
				// killcount_label is declared here, and C# gives all switch sections one scope, so
				// later sections assign it without declaring it again.
				UILabel killcount_label = PurposeLabelUI.GetComponentInChildren<UILabel>();
				GameClearCondition cond = GameClearManager.Instance.GetCondition(Type_ClearCondition.KillCount);
				killcount_label.text = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_220) , v, cond.clear_count);
	
				break;	
			case Type_ClearCondition.TimeLimit_Failed:
			case Type_ClearCondition.TimeLimit_Complete:
				UILabel time_label = TimeLImtUI.GetComponentInChildren<UILabel>();
				time_label.text = v.ToString();
				break;
			case Type_ClearCondition.Kidnap:
				killcount_label = PurposeLabelUI.GetComponentInChildren<UILabel>();
				GameClearCondition kidnap_cond = GameClearManager.Instance.GetCondition(Type_ClearCondition.Kidnap);
				killcount_label.text = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_221) , v, kidnap_cond.clear_count);
				break;
			case Type_ClearCondition.RuneCollect01:	
			case Type_ClearCondition.RuneCollect02:	
				killcount_label = PurposeLabelUI.GetComponentInChildren<UILabel>();
				// Whichever rune value arrives, the RuneCollect01 condition is read first and
				// RuneCollect02 only if it is missing. UI_TEXT_293 fills the first slot, then v
				// and clear_count.
				GameClearCondition rune_cond = GameClearManager.Instance.GetCondition(Type_ClearCondition.RuneCollect01);
				
				if( null == rune_cond)
					rune_cond = GameClearManager.Instance.GetCondition(Type_ClearCondition.RuneCollect02);
				
				killcount_label.text = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_222) , Global.GetUIText(Type_UIText.UI_TEXT_293), v, rune_cond.clear_count);
			
				break;	
			case Type_ClearCondition.ClearTarget:
				killcount_label = PurposeLabelUI.GetComponentInChildren<UILabel>();
				GameClearCondition target_cond = GameClearManager.Instance.GetCondition(Type_ClearCondition.ClearTarget);
				
				if( null == target_cond)
					return;
				
				// The target's display name comes from the NPC table row keyed by ground_no; a
				// missing condition or row leaves the label as it was.
				DBC_Attribute_NPCAbility npc =  DBC_Attribute_NPCAbility.GetById(target_cond.ground_no);
					
				if( null == npc)
					return;
				
				killcount_label.text = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_223) ,  npc.DisplayName_Eng , v, target_cond.clear_count);
				break;		
		}
	}
	
	public void OnCollectItem(Vector3 pos)
	{
		// Uses the same ClearItem lookups as Init; nothing happens if either one is missing.
		GameClearCondition item_cond = GameClearManager.Instance.GetCondition(Type_ClearCondition.ClearItem);
				
			
		if( null == item_cond)
			return;	
			
		DBC_Attribute_ClearItem item_desc = DBC_Attribute_ClearItem.GetById(item_cond.clear_item);
		
		if( null == item_desc)
			return;		
		
			
		Type_ClearItem  item_type = (Type_ClearItem)item_desc.ClearItem_Type;		
		
		UCollectItem  item = null;
		
		GameObject	item_group = null;
		
		switch(item_type)
		{
			case Type_ClearItem.GoldenKey:
				item = KeyItemUI.GetComponent<UCollectItem>();
		
				item_group = KeyItemUI;
				break;	
			case Type_ClearItem.Map:
				item = MapItemUI.GetComponent<UCollectItem>();
				// Only the Map group is activated here; the others stay as Init left them.
				NGUITools.SetActive(MapItemUI, true);
		
				item_group = MapItemUI;
				break;
			case Type_ClearItem.Devil_Sword:
				item = SwordItemUI.GetComponent<UCollectItem>();
				item_group = SwordItemUI;
				break;	
			case Type_ClearItem.HolyBone:
				item = HolyBoneUI.GetComponent<UCollectItem>();
				item_group = HolyBoneUI;
				break;	
			case Type_ClearItem.CursedNecklace:
				item = NecklaceUI.GetComponent<UCollectItem>();
				
				item_group = NecklaceUI;
				break;				
			case Type_ClearItem.PowerSeal:
				item = PowersealUI.GetComponent<UCollectItem>();
				
				item_group = PowersealUI;
				break;			
		case Type_ClearItem.SealedLock:
				item = SeallockUI.GetComponent<UCollectItem>();
				
				item_group = SeallockUI;
				break;		
			case Type_ClearItem.SoulBottle:
				item = SoulbottleUI.GetComponent<UCollectItem>();
				
				item_group = SoulbottleUI;
				break;								
		}
		
	
		if( null != item_group)
		{
			GameObject label_obj = Global.FindChildObject(item_group , "ProgressLabel");
			if(null != label_obj)
			{
				UILabel plbael = label_obj.GetComponent<UILabel>();
				// Shows the condition's collect count against clear_count, for example 2 and 5,
				// through UI_TEXT_219.
				plbael.text = string.Format( Global.GetUIText(Type_UIText.UI_TEXT_219) ,  item_cond.collect , item_cond.clear_count);
			}
		}
				
		if(null == item)
			return;
		
		// The UCollectItem receives the pickup's world position.
		item.OnCollectItem( pos );
	}
}
