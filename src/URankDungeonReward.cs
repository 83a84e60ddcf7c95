/*
 * Shows the reward for a rank-dungeon result and credits it to the local player. Awake runs Init,
 * which caches the count, name, rank and icon widgets and fills the fixed labels. SetInfo then
 * looks up the reward row for a rank and group, shows either the item panel or the other-reward
 * panel, and writes the labels. It also adds the count to the matching player field, refreshes the
 * lobby screens that show those amounts and saves the goods inventory. OnCloseButton only hides
 * the window.
 */
using UnityEngine;

public class URankDungeonReward : MonoBehaviour
{
	private	UILabel	gIcount;
	private	UILabel	gIname;
	private	UILabel	gIrank;
	private	UISprite	gIicon;

	//리워드
	public GameObject		RewardItemObject;
	public GameObject		RewardOtherObject;

	private void Awake()
	{
		Init();
	}

	private void Start()
	{
	}
	
	private void Update()
	{
	}

	/// UI Manager에서 한방에, 초기화한다.
	private void Init()
	{
		// Inactive children are included, so widgets are found even while the window is hidden;
		// labels are matched by object name, and a name that is not found leaves its field null.
		UILabel[] labels = GetComponentsInChildren<UILabel>(true);
		for(int i = 0;i < labels.Length;i++)
		{
			switch(labels[i].name)
			{
			case "OKLabel":
				labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_142);
				break;
			case "RankDungeonRewardTitleLabel":
				labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_143);
				break;
			case "OtherItemLabel":
				labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_259);
				break;
			case "ItemCountLabel":
				gIcount = labels[i];
				break;
			case "ItemNameLabel":
				gIname = labels[i];
				break;
			case "RankLabel":
				gIrank = labels[i];
				break;
			}
		}

		UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
		for (int i = 0; i < sprites.Length; i++)
		{
			switch (sprites[i].name)
			{
			case "ItemSprite":
				gIicon = sprites[i];
				break;
			default:
				break;
			}
		}
	}

	// SetInfo를 한다.
	public void SetInfo(int rank, int grade)
	{
		// 보상 테이블에 정보를 읽어서 보상을 준다.
		DBC_Ranking_Reward rankReward = DBC_Ranking_Reward.First(p => p.RankingGroup == grade && p.Rank_Max <= rank && p.Rank_Min >= rank);
		// The lookup matches a row of the given group whose Rank_Max is at most rank and whose
		// Rank_Min is at least rank, so Rank_Max holds the smaller bound: Rank_Max 11 and Rank_Min
		// 20 match ranks 11 through 20. A null result goes to the else branch.
		if (rankReward != null)
		{
			// 기본 보상을 준다.
			NGUITools.SetActive(RewardItemObject, true);
			NGUITools.SetActive(RewardOtherObject, false);

			// If the item id has no entry, the item panel is still shown, but its labels and icon
			// keep their earlier text and nothing is credited.
			DBC_Item item = DBC_Item.GetById(rankReward.Rank_Reward);
			if (item != null)
			{
				// 랭킹 그룹명을 설정한다. 해당 그룹명만 있으면 된다.
				DBC_Type_RankingGroup groupName = DBC_Type_RankingGroup.GetById(rankReward.RankingGroup);
				if (groupName != null)
				{
					// 1 : 설명 2 : 데이터!
					string strGroupValue = string.Empty;
					// The UI text is a format string whose first slot gets the group's name and
					// whose second gets the rank; if the group is missing, the rank label is left
					// unchanged.
					strGroupValue = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_258), groupName.Name_Eng, rank);
					Global.SetLabelText(gIrank, strGroupValue);
				}

				// 보상 데이터를 설정한다.
				Global.SetSpriteName(gIicon, item.Icon);
				Global.SetLabelText(gIname, item.Item_Name_Eng);
				Global.SetLabelText(gIcount, string.Format("X{0}",rankReward.RewardCount));

				// 보상에 맞게 정보를 넣어야 한다..
				switch ((Type_Item)item.Item_Type)
				{
				case Type_Item.Gold:		//	재화
					{
						Global.CurrentPlayerInfo.user.Gold += rankReward.RewardCount;
					}
					break;
				case Type_Item.Crystal:		//	캐쉬
					{
						Global.CurrentPlayerInfo.user.Crystal += rankReward.RewardCount;
					}
					break;
				case Type_Item.Heart:		//	하트
					{
						Global.CurrentPlayerInfo.user.Heart += rankReward.RewardCount;
					}
					break;
				case Type_Item.Rune_Lottery:
					{
						Global.CurrentPlayerInfo.user.RuneTicket += rankReward.RewardCount;
					}
					break;
				case Type_Item.Normal_Artifact_Summon:
					{
						Global.CurrentPlayerInfo.user.NormalArtifactTicket += rankReward.RewardCount;
					}
					break;
				case Type_Item.Rare_Artifact_Summon:
					{
						Global.CurrentPlayerInfo.user.RareArtifactTicket += rankReward.RewardCount;
					}
					break;
				case Type_Item.Rune_Red:
					{
						Global.CurrentPlayerInfo.user.RedRune += rankReward.RewardCount;
					}
					break;
				case Type_Item.Rune_Green:
					{
						Global.CurrentPlayerInfo.user.GreenRune += rankReward.RewardCount;
					}
					break;
				case Type_Item.Rune_Blue:
					{
						Global.CurrentPlayerInfo.user.BlueRune += rankReward.RewardCount;
					}
					break;
				case Type_Item.Rune_Grey:
					{
						Global.CurrentPlayerInfo.user.GreyRune += rankReward.RewardCount;
					}
					break;
				case Type_Item.Rune_Purple:
					{
						Global.CurrentPlayerInfo.user.PurpleRune += rankReward.RewardCount;
					}
					break;
				case Type_Item.Rune_Gold:
					{
						Global.CurrentPlayerInfo.user.GoldRune += rankReward.RewardCount;
					}
					break;
				case Type_Item.Normal_Weapon_Summon:
					{
						Global.CurrentPlayerInfo.user.NormalWeaponTicket += rankReward.RewardCount;
					}
					break;
				case Type_Item.Rare_Weapon_Summon:
					{
						Global.CurrentPlayerInfo.user.RareWeaponTicket += rankReward.RewardCount;
					}
					break;
				default:
					break;
				}
			}
		}
		else
		{
			// 기존 보상 컨테이너에 없는 경우 표시한다.
			NGUITools.SetActive(RewardItemObject, false);
			NGUITools.SetActive(RewardOtherObject, true);

			// With no reward row to read, the group is looked up from grade directly.
			DBC_Type_RankingGroup groupName = DBC_Type_RankingGroup.GetById(grade);
			if (groupName != null)
			{
				// 1 : 설명 2 : 데이터!
				string strGroupValue = string.Empty;
				strGroupValue = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_258), groupName.Name_Eng, rank);
				Global.SetLabelText(gIrank, strGroupValue);
			}
		}

		// 콤비네이션 카드 미션 정보를 갱신한다.
		SceneLobby lobby = Global.GetLobbyScene();
		// These screens show the amounts just changed; each step checks its own chain for null, so
		// a missing screen skips only that refresh.
		if (lobby != null)
		{
			if (null != lobby.mLobbyScreenManager &&
			   	null != lobby.mLobbyScreenManager.mDdarukuhScreen &&
			   	null != lobby.mLobbyScreenManager.mDdarukuhScreen.mCombinationScreen)
			{
				lobby.mLobbyScreenManager.mDdarukuhScreen.mCombinationScreen.RefreshCombineCardCount();
			}

			if (null != lobby.mLobbyScreenManager &&
			    null != lobby.mLobbyScreenManager.mOkhweolScreen &&
			    null != lobby.mLobbyScreenManager.mOkhweolScreen.mOkhweolMission)
			{
				lobby.mLobbyScreenManager.mOkhweolScreen.mOkhweolMission.RefreshCardButton();
			}

			if (null != lobby.StageButtons)
			{
				lobby.StageButtons.UpdateMission();
			}

			if (null != lobby.UIRankDungeonList)
			{
				lobby.UIRankDungeonList.RefreshAll();
			}
		}

		// 현재 UI를 갱신한다.
		GameManager.Instance.SaveGoodsInventory();
	}

	public void OnCloseButton()
	{
		// 창을 닫는다.
		NGUITools.SetActive(this.gameObject, false);
	}

}
