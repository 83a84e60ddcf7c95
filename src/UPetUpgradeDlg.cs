/*
 * Runs the pet upgrade and purchase dialog. Awake caches child labels, the slider and sprites by
 * object name. SetInfo resets all per-pet counters and calls UpdateInfo, which picks the upgrade,
 * buy or invite panel and fills in the current and next level stats. While a rune button is held,
 * Update moves runes from the player's stack into the upgrade gauge each frame, faster the longer
 * the hold lasts, and SetProgress redraws the gauge. Releasing the button sends the total moved in
 * one upgrade request; buying and inviting go through the network wrapper and the lobby scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class UPetUpgradeDlg : MonoBehaviour
{
	/// <summary>
	/// Spun by EffectUpdate only while a held button is still filling the gauge.
	/// </summary>
	public GameObject 	LoopSpriteObject;
	public GameObject	Upgrade;											//강화 선택시 필요한 정보들
	public GameObject 	BuyOption;											//구매 선택시 필요한 정보들
	public GameObject	InviteButton;										//던전 초대 버튼

	public GameObject	NextSprite;

	/// <summary>
	/// Pet shown by the dialog. It must be set through SetInfo before the other methods run,
	/// because UpdateInfo and the button handlers read its Data without a null check.
	/// </summary>
	ClientPetData		mPetData;

	/// <summary>
	/// Degrees per second for the center effect, so 360 gives one full turn each second.
	/// </summary>
	private float		mRotAngle = 360f;
	/// <summary>
	/// Hold timer. It starts at 1 and grows by frame time while a button is held, and its
	/// whole-second part is how many runes move per frame. It is reset to 1 on release and in
	/// SetInfo.
	/// </summary>
	private float		mDelayTime = 1f;

	private UILabel		mRuneGauge;
	private UILabel		mLeftRuneLabel;
	private UILabel		mRightRuneLabel;
	private UILabel		mPriceLabel;

	private UILabel		mCurrentOptionLabel;
	private UILabel		mCurrentAttackLabel;
	private UILabel		mCurrentLevelLabel;
	private UILabel		mCurrentSpecialLabel;

	private UILabel		mNextLevelLabel;
	private UILabel		mNextSpecialLabel;
	private UILabel		mNextOptionLabel;
	private UILabel		mNextAttackLabel;

	private UILabel		mPetDescLabel;

	private UISlider	mEnhanceProgressBar;

	private UISprite	mPetSprite;
	private UISprite	mLeftRuneSprite;
	private UISprite	mRightRuneSprite;
	private UISprite	mPriceSprite;
	private UISprite	mRuneSprite;

	private int			effectPetID;
	private int			effectItemID;

	private bool		isLongPressLeft;									// 롱 터치
	private bool		isLongPressRight;									// 롱 터치

	/// <summary>
	/// Runes of each kind the player still has in hand. UpdateInfo reads them from the inventory,
	/// and they go down as runes move into the gauge.
	/// </summary>
	private int			upgradeLeftCount;
	private int			upgradeRightCount;

	private int			upgradeLeftItemPoint;
	private int			upgradeRightItemPoint;
	
	/// <summary>
	/// Runes moved during the current hold, sent to the server on release and then zeroed.
	/// </summary>
	private int			totalUpgradeLeftCount;
	private int			totalUpgradeRightCount;

	/// <summary>
	/// Rune points in the gauge. It starts from the server's RunePoint in UpdateInfo and rises as
	/// runes move.
	/// </summary>
	private int			userHaveItemPoint;
	/// <summary>
	/// Last fill ratio stored by SetProgress. At 1 or more the RuneAdd methods stop moving runes.
	/// </summary>
	private float		runePoint;
	private bool		maxUpgrade;
	/// <summary>
	/// Result of the IsCanBuy check in UpdateInfo. It selects the alternate price there and is
	/// passed to SendBuyPet.
	/// </summary>
	private bool		isPetBuyMoney;

	/// <summary>
	/// Name-to-index tables built on first use and shared by every instance, so each switch below
	/// can find a child by its GameObject name.
	/// </summary>
	private static Dictionary<string, int> petDlgLabelDic;
	private static Dictionary<string, int> petGaugeValueDic;
	private static Dictionary<string, int> petDlgSpriteDic;

	void Init()
	{

		{
			// Inactive children are included, so labels under hidden panels are found too. Names
			// not in the table are skipped, and if two children share a name the later one in the
			// array wins.
			UILabel[] tLabel = GetComponentsInChildren<UILabel>(true);

			for (int i = 0; i < tLabel.Length; ++i)
			{
				string tName = tLabel[i].name;
				if (null != tName)
				{
					if (null == petDlgLabelDic)
					{
						petDlgLabelDic = new Dictionary<string, int>(17)
						{
							{"PetSelectDescLabel", 0},
							{"BuyButtonLabel", 1},
							{"InvateButtonLabel", 2},
							{"PetUpgradeDlgLabel", 3},
							{"EnhanceProgressLabel", 4},
							{"LeftCurrentRuneLabel", 5},
							{"RightCurrentRuneLabel", 6},
							{"PriceLabel", 7},
							{"CurrentOptionLabel", 8},
							{"CurrentAttackDescLabel", 9},
							{"CurrentLevelLabel", 10},
							{"NextLevelLabel", 11},
							{"LastUpgradeLabel", 12},
							{"NextOptionLabel", 13},
							{"NextAttackDescLabel", 14},
							{"PetDescLabel", 15},
							{"SpecialAttackLabel", 16},
						};
					}

					int tPetIndex = 0;
					if (petDlgLabelDic.TryGetValue(tName, out tPetIndex))
					{
						// Indices 0 to 3 only get fixed localized text; the rest are kept for
						// later updates.
						switch (tPetIndex)
						{
						case  0:
							{
								tLabel[i].text = Global.GetUIText(Type_UIText.PET_INTENSIFY_TEXT_01);
							}
							break;
						case  1:
							{
								tLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_13);
							}
							break;
						case  2:
							{
								tLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_30);
							}
							break;
						case  3:
							{
								tLabel[i].text = Global.GetUIText(Type_UIText.UI_TEXT_289);
							}
							break;
						case  4:
							{
								mRuneGauge = tLabel[i];
							}
							break;
						case  5:
							{
								mLeftRuneLabel = tLabel[i];
							}
							break;
						case  6:
							{
								mRightRuneLabel = tLabel[i];
							}
							break;
						case  7:
							{
								mPriceLabel = tLabel[i];
							}
							break;
						case  8:
							{
								mCurrentSpecialLabel = tLabel[i];
							}
							break;
						case  9:
							{
								mCurrentAttackLabel = tLabel[i];
							}
							break;
						case 10:
							{
								mCurrentLevelLabel = tLabel[i];
							}
							break;
						case 11:
							{
								mNextLevelLabel = tLabel[i];
							}
							break;
						case 12:
							{
								mNextOptionLabel = tLabel[i];
							}
							break;
						case 13:
							{
								mNextSpecialLabel = tLabel[i];
							}
							break;
						case 14:
							{
								mNextAttackLabel = tLabel[i];
							}
							break;
						case 15:
							{
								mPetDescLabel = tLabel[i];
							}
							break;
						case 16:
							{
								mCurrentOptionLabel = tLabel[i];
							}
							break;
						}
					}
				}
			}
		}

		{
			// Only the child named EnhanceProgressBar is kept, as the gauge slider.
			UISlider[] tSlider = GetComponentsInChildren<UISlider>(true);

			for (int i = 0; i < tSlider.Length; ++i)
			{
				string tName = tSlider[i].name;
				if (null != tName)
				{
					if (null == petGaugeValueDic)
					{
						petGaugeValueDic = new Dictionary<string, int>(1)
						{
							{"EnhanceProgressBar", 0},
						};
					}

					int tSlideIndex = 0;
					if (petGaugeValueDic.TryGetValue(tName, out tSlideIndex))
					{
						switch (tSlideIndex)
						{
						case 0:
							{
								mEnhanceProgressBar = tSlider[i];
							}
							break;
						}
					}
				}
			}
		}

		{
			// Same lookup for sprites: the pet icon, the two rune buttons, the price icon and the
			// rune icon.
			UISprite[] tSprte = GetComponentsInChildren<UISprite>(true);

			for (int i = 0; i < tSprte.Length; ++i)
			{
				string tName = tSprte[i].name;
				if (null != tName)
				{
					if (null == petDlgSpriteDic)
					{
						petDlgSpriteDic = new Dictionary<string, int>(5)
						{
							{"PetSprite", 0},
							{"LeftRuneSprite", 1},
							{"RightRuneSprite", 2},
							{"PriceItemSprite", 3},
							{"RuneSprite", 4},
						};
					}

					int tSprteIndex = 0;
					if (petDlgSpriteDic.TryGetValue(tName, out tSprteIndex))
					{
						switch (tSprteIndex)
						{
						case 0:
							{
								mPetSprite = tSprte[i];
							}
							break;
						case 1:
							{
								mLeftRuneSprite = tSprte[i];
							}
							break;
						case 2:
							{
								mRightRuneSprite = tSprte[i];
							}
							break;
						case 3:
							{
								mPriceSprite = tSprte[i];
							}
							break;
						case 4:
							{
								mRuneSprite = tSprte[i];
							}
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Caching runs once here, before Start and the first Update.
	/// </summary>
	void Awake()
	{
		Init();
	}

	void Start () 
	{
	}

	//중앙 이펙트
	private void EffectUpdate()
	{
		if (null == LoopSpriteObject) {
			return;
		}
		// The angle is scaled by frame time, so the spin speed does not depend on frame rate.
		LoopSpriteObject.transform.Rotate (0, 0, -mRotAngle * Time.deltaTime);
	}

	// Update is called once per frame
	void Update()
	{
		// Left wins if both flags are set. The effect spins only if the gauge is still below full
		// and runes remain after this frame's move.
		if (isLongPressLeft == true) {
			RuneAddLeft();
			if(runePoint < 1f && upgradeLeftCount > 0) {
				EffectUpdate();
			}
		} else if(isLongPressRight == true) {
			RuneAddRight();
			if(runePoint < 1f && upgradeRightCount > 0) {
				EffectUpdate();
			}
		}
	}

	void RuneAddLeft()
	{
		// At level 10 a full gauge stops all moves unless maxUpgrade is still set.
		if (mPetData.Data.Level == 10 && false == maxUpgrade && runePoint >= 1f) {
			return;
		}
		
		if (runePoint < 1f) {
			if (upgradeLeftCount > 0) {
				mDelayTime += Time.deltaTime;
				// Whole seconds of the timer. With mDelayTime 2.3, tTime is 2, so two runes move
				// this frame; a fresh hold moves one per frame during its first second.
				int tTime = (int)mDelayTime;
				int temp = upgradeLeftCount - tTime;
				// If fewer runes are left than this frame's step, all remaining ones move. For
				// example, count 1 and tTime 2 adds just 1 and leaves 0.
				if (temp < 0) {
					//강화 포인트 변경
					userHaveItemPoint += upgradeLeftCount;
					totalUpgradeLeftCount += upgradeLeftCount;
					upgradeLeftCount = 0;
				} else {
					// Take the full step only while the total stays below Upgrade_Point; otherwise
					// move just the gap. Example: target 100, points 99, tTime 2. The check 100 >
					// 101 fails, so tTime becomes 1, points reach 100 and one rune is taken.
					if (mPetData.Data.Upgrade_Point > userHaveItemPoint + tTime) {
						userHaveItemPoint += tTime;
						totalUpgradeLeftCount += tTime;
						upgradeLeftCount -= tTime; 
					} else {
						tTime = (int)mPetData.Data.Upgrade_Point - userHaveItemPoint;
						userHaveItemPoint += (int)tTime;
						totalUpgradeLeftCount += (int)tTime;
						upgradeLeftCount -= tTime; 
					}
				}
				// Redrawing also updates runePoint, so the next frame stops filling once the ratio
				// reaches 1.
				SetProgress((float)userHaveItemPoint, (float)mPetData.Data.Upgrade_Point);
				Global.SetLabelText(mLeftRuneLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_31), upgradeLeftCount));
			}
		} else if(maxUpgrade == true) {
			if (upgradeLeftCount > 0) {
				upgradeLeftCount = 1;
				maxUpgrade = false;
			}
		}
	}

	/// <summary>
	/// Same steps as RuneAddLeft for the second rune kind, with its own count and total.
	/// </summary>
	void RuneAddRight()
	{
		if (mPetData.Data.Level == 10 && false == maxUpgrade && runePoint >= 1f) {
			return;
		}

		if (runePoint < 1f) {
			if (upgradeRightCount > 0) {
				mDelayTime += Time.deltaTime;
				int tTime = (int)mDelayTime;
				int temp = upgradeRightCount - tTime;
				if (temp < 0) {
					//강화 포인트 변경
					userHaveItemPoint += upgradeRightCount;
					totalUpgradeRightCount += upgradeRightCount;
					upgradeRightCount = 0;
				} else {
					if (mPetData.Data.Upgrade_Point > userHaveItemPoint + tTime) {
						userHaveItemPoint += tTime;
						totalUpgradeRightCount += tTime;
						upgradeRightCount -= tTime; 
					} else {
						tTime = (int)mPetData.Data.Upgrade_Point - userHaveItemPoint;
						userHaveItemPoint += (int)tTime;
						totalUpgradeRightCount += (int)tTime;
						upgradeRightCount -= tTime; 
					}
				}
				SetProgress((float)userHaveItemPoint, (float)mPetData.Data.Upgrade_Point);
				Global.SetLabelText(mRightRuneLabel, string.Format(Global.GetUIText(Type_UIText.UI_TEXT_31), upgradeRightCount));
			}
		}  else if(maxUpgrade == true) {
			if (upgradeRightCount > 0) {
				upgradeRightCount = 1;
				maxUpgrade = false;
			}
		}
	}
	
	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
	}

	/// <summary>
	/// Null data is ignored and the previous pet stays. Otherwise every hold flag, counter and the
	/// timer are reset before UpdateInfo, so nothing from an earlier pet carries over.
	/// </summary>
	public void SetInfo(ClientPetData data)
	{
		if (null == data) {
			return;
		}

		isLongPressLeft = false;
		isLongPressRight = false;
		maxUpgrade = false;

		upgradeLeftCount = 0;
		upgradeRightCount = 0;

		userHaveItemPoint = 0;
		totalUpgradeLeftCount = 0;
		totalUpgradeRightCount = 0;
		
		upgradeLeftItemPoint = 0;
		upgradeRightItemPoint = 0;

		runePoint = 0;

		mDelayTime = 1f;

		mPetData = data;
		UpdateInfo ();
	}

	public void UpdateInfo()
	{
		if (null == mPetData.Data) {
			return;
		}

		// Each reply rebuilds the account's pet slots (SetPetInfo): show this class's slot as it is now.
		mPetData = Global.CurrentPlayerInfo.clientPetList.Find(d => d.Data.Class == mPetData.Data.Class);
		
		ClientPetData tCurrentPet = new ClientPetData ();
		ClientPetData tNextPet = new ClientPetData ();

		// An owned pet has server data: show the upgrade panel with the row one level above as the
		// next level.
		if (null != mPetData.PacketPetData) {
			
			int tLevel = mPetData.Data.Level + 1;
			int tChar = mPetData.Data.Class;
			
			tCurrentPet = mPetData;
			tNextPet.Data = DBC_Attribute_Pet.First (d => d.Level == tLevel && d.Class == tChar);
			
			NGUITools.SetActive(Upgrade, true);
			NGUITools.SetActive(BuyOption, false);
			NGUITools.SetActive(InviteButton, false);

		} else {
			// A pet not owned previews level 1 against level 2 and picks a panel by GiveType: 1
			// shows the price, 2 the invite button, and any other value none.
			NGUITools.SetActive(Upgrade, false);

			int tLevel = 1;
			int tChar = mPetData.Data.Class;
			
			tCurrentPet = mPetData;
			// tCurrentPet is the same object as mPetData, so this also sets mPetData.Data to the
			// level 1 row. The gauge, icon and rune lookups further down use that row.
			tCurrentPet.Data = DBC_Attribute_Pet.First (d => d.Level == tLevel && d.Class == tChar);
			
			{
				int tNextLevel = 2;
				tNextPet.Data = DBC_Attribute_Pet.First (d => d.Level == tNextLevel && d.Class == tChar);
				
				//구매 방식에 따라 구매하기 UI를 다르게 노출시켜줌
				if (null != tCurrentPet.Data) {
					if(tCurrentPet.Data.GiveType == 1) {
						//구매 방식
						DBC_Item tItem = DBC_Item.GetById(tCurrentPet.Data.PriceType);
						if(null != tItem) {
							NGUITools.SetActive(Upgrade, false);
							NGUITools.SetActive(BuyOption, true);
							NGUITools.SetActive(InviteButton, false);

							//게릴라 쿠폰이 등록이된 펫이라면
							isPetBuyMoney = GamePetConditionBuyManager.Instance.IsCanBuy (tCurrentPet.Data);
							// When IsCanBuy passes, show ChangePrice with the icon of the
							// ChangePriceType item instead of the normal price.
							if(true == isPetBuyMoney) {
								tItem = DBC_Item.GetById(tCurrentPet.Data.ChangePriceType);
								if(null != tItem) {
									Global.SetLabelText(mPriceLabel, tCurrentPet.Data.ChangePrice.ToString());
									Global.SetSpriteName(mPriceSprite, tItem.Icon);
								}
							}else {
								Global.SetLabelText(mPriceLabel, tCurrentPet.Data.Price.ToString());
								Global.SetSpriteName(mPriceSprite, tItem.Icon);
							}
						}
					} else if((tCurrentPet.Data.GiveType == 2)){
						NGUITools.SetActive(Upgrade, false);
						NGUITools.SetActive(BuyOption, false);
						NGUITools.SetActive(InviteButton, true);
					} else {
						NGUITools.SetActive(Upgrade, false);
						NGUITools.SetActive(BuyOption, false);
						NGUITools.SetActive(InviteButton, false);
					}
				}else {
					NGUITools.SetActive(Upgrade, false);
					NGUITools.SetActive(BuyOption, false);
					NGUITools.SetActive(InviteButton, false);
				}
			}
		}
	

		Global.SetLabelText (mPetDescLabel, tCurrentPet.Data.Script_Eng);

		if (null != tCurrentPet.Data) {
			Global.SetLabelText (mCurrentLevelLabel, string.Format (Global.GetUIText (Type_UIText.CHAR_INTENSIFY_TEXT_02), tCurrentPet.Data.English_Name, tCurrentPet.Data.Level));
			Global.SetLabelText (mCurrentAttackLabel, string.Format (Global.GetUIText (Type_UIText.UI_TEXT_03), tCurrentPet.Data.Dmg));
			Global.SetLabelText (mCurrentSpecialLabel, tCurrentPet.Data.Script_Shot_Eng);

			DBC_Item tRune = DBC_Item.GetById (tCurrentPet.Data.Upgrade_Rune01);
			if (null != tRune) {
				mRuneSprite.spriteName = tRune.Icon;
			}

		} else {
			Global.SetLabelText (mCurrentLevelLabel, string.Empty);
			Global.SetLabelText (mCurrentAttackLabel, "0");
			Global.SetLabelText (mCurrentSpecialLabel, Global.GetUIText (Type_UIText.UI_TEXT_09));
		}


		// No next-level row means there is no further level: show MAX and hide all three panels.
		if (null != tNextPet.Data) {
			Global.SetLabelText (mNextLevelLabel, string.Format (Global.GetUIText(Type_UIText.CHAR_INTENSIFY_TEXT_02), tNextPet.Data.English_Name, tNextPet.Data.Level));
			Global.SetLabelText (mNextAttackLabel, string.Format (Global.GetUIText(Type_UIText.UI_TEXT_03), tNextPet.Data.Dmg));
			Global.SetLabelText (mNextSpecialLabel, tNextPet.Data.Script_Shot_Eng);
			Global.SetLabelText (mNextOptionLabel, string.Empty);
			NGUITools.SetActive(NextSprite, true);
		} else {
			Global.SetLabelText (mCurrentLevelLabel, "MAX");
			Global.SetLabelText (mNextLevelLabel, string.Empty);
			Global.SetLabelText (mNextAttackLabel, "0");
			Global.SetLabelText (mNextSpecialLabel, Global.GetUIText (Type_UIText.UI_TEXT_09));
			Global.SetLabelText (mNextOptionLabel, Global.GetUIText (Type_UIText.UI_TEXT_12));
			NGUITools.SetActive(NextSprite, false);

			NGUITools.SetActive (Upgrade, false);
			NGUITools.SetActive (BuyOption, false);
			NGUITools.SetActive (InviteButton, false);
		}

		// Totals and points restart here. The gauge starts from the stored RunePoint, or 0 for a
		// pet with no server data.
		totalUpgradeRightCount = 0; 
		totalUpgradeLeftCount = 0; 
		userHaveItemPoint = 0;

		if (null != tCurrentPet.PacketPetData) {
			userHaveItemPoint = tCurrentPet.PacketPetData.RunePoint;
		}

		// Points already at or above the target set maxUpgrade, which the RuneAdd methods check.
		if (userHaveItemPoint >= mPetData.Data.Upgrade_Point) {
			maxUpgrade = true;
		}

		SetProgress ((float)userHaveItemPoint, (float)mPetData.Data.Upgrade_Point);
		Global.SetSpriteName (mPetSprite, mPetData.Data.Icon);

		// Rune counts come from the inventory through GetRedStone. Each side's Rune_Point comes
		// from the rune table through the item's RefID.
		DBC_Item tRune01 = DBC_Item.GetById (mPetData.Data.Upgrade_Rune01);
		if (null != tRune01) {
			upgradeLeftCount = Global.CurrentPlayerInfo.GetRedStone(tRune01);
			mLeftRuneSprite.spriteName = tRune01.Icon;
			Global.SetLabelText (mLeftRuneLabel, string.Format (Global.GetUIText(Type_UIText.PET_INTENSIFY_TEXT_03), upgradeLeftCount));

			DBC_Attribute_Rune tAttr01 = DBC_Attribute_Rune.GetById(tRune01.RefID);
			if(null != tAttr01) {
				upgradeLeftItemPoint = tAttr01.Rune_Point;
			}
		}

		DBC_Item tRune02 = DBC_Item.GetById (mPetData.Data.Upgrade_Rune02);
		if (null != tRune02) {
			upgradeRightCount = Global.CurrentPlayerInfo.GetRedStone(tRune02);
			mRightRuneSprite.spriteName = tRune02.Icon;
			Global.SetLabelText (mRightRuneLabel, string.Format (Global.GetUIText(Type_UIText.PET_INTENSIFY_TEXT_03), upgradeRightCount));

			DBC_Attribute_Rune tAttr01 = DBC_Attribute_Rune.GetById(tRune02.RefID);
			if(null != tAttr01) {
				upgradeRightItemPoint = tAttr01.Rune_Point;
			}
		}
	}

	/// <summary>
	/// Stores points divided by maxPoint in the runePoint field, which the parameter of the same
	/// name shadows, then draws the text and slider. Zero or less shows 0. At level 10 with points
	/// at or above the target it shows max with ratio 1. Above 1 the display is capped at 100
	/// percent while the field keeps the raw ratio. Example: 45 of 100 gives 0.45, shown as 45/100
	/// with 45 percent.
	/// </summary>
	void SetProgress(float runePoint, float maxPoint)
	{
		if (runePoint <= 0f) {
			this.runePoint = 0;
			Global.SetLabelText(mRuneGauge, string.Format ("{0}/{1} ({2:P0})", runePoint, maxPoint, 0));
			Global.SetSliderProgress (mEnhanceProgressBar, 0, 0);
			return;
		}

		//펫 10렙 장작 완료됐을때 값은 0 보다 커야 하면서 max 상태임 max를 체크해서 그 값을 노출
		if (mPetData.Data.Level == 10 && maxPoint <= runePoint) {
			this.runePoint = 1f;
			Global.SetLabelText(mRuneGauge, "max");
			Global.SetSliderProgress (mEnhanceProgressBar, 1f, 0);

			return;
		}

		this.runePoint = runePoint / maxPoint;

		// A maxPoint of 0 with positive points divides to infinity and also ends up here.
		if (this.runePoint > 1) {
			Global.SetLabelText(mRuneGauge, string.Format ("{0}/{1} ({2:P0})", runePoint, maxPoint, 1f));
			Global.SetSliderProgress (mEnhanceProgressBar, 1, 0);
		} else {
			Global.SetLabelText(mRuneGauge, string.Format ("{0}/{1} ({2:P0})", runePoint, maxPoint, this.runePoint));
			Global.SetSliderProgress (mEnhanceProgressBar, this.runePoint, 0);
		}
	}

	/// <summary>
	/// A press is ignored while the other button is held, so only one side moves runes at a time.
	/// </summary>
	public void OnUpgradeLeftButtonPress()
	{
		if (!isLongPressRight) {
			this.isLongPressLeft = true;
			this.isLongPressRight = false;
		}
	}

	public void OnUpgradeRightButtonPress()
	{
		if (!isLongPressLeft) {
			isLongPressLeft = false;
			isLongPressRight = true;
		}
	}

	/// <summary>
	/// Resetting the timer makes the next hold start slowly again. Only a positive total is sent,
	/// and it is then zeroed so a second release does not send it again.
	/// </summary>
	public void OnUpgradeLeftButtonRelease()
	{
		if (isLongPressLeft && !isLongPressRight) {
			this.isLongPressLeft = false;
			mDelayTime = 1f;

			//이중 체크
			if (totalUpgradeLeftCount > 0) {
				effectPetID = mPetData.Data.ID;
				effectItemID = mPetData.Data.Upgrade_Rune01;
				GameNetSendWrapperManager.Instance.SendUpgradePet ((int)effectPetID, (int)effectItemID, (int)totalUpgradeLeftCount);
				totalUpgradeLeftCount = 0;
			}
		}
	}

	public void OnUpgradeRightButtonRelease()
	{
		if (!isLongPressLeft && isLongPressRight) {
			isLongPressRight = false;
			mDelayTime = 1f;

			//이중 체크
			if (totalUpgradeRightCount > 0) {
				effectPetID = mPetData.Data.ID;
				effectItemID = mPetData.Data.Upgrade_Rune02;
				GameNetSendWrapperManager.Instance.SendUpgradePet ((int)effectPetID, (int)effectItemID, (int)totalUpgradeRightCount);
				totalUpgradeRightCount = 0;
			}
		}
	}

	/// <summary>
	/// The item to buy is the one whose RefID is this pet's ID with Item_Type 2. The dialog hides
	/// before the request is sent, and nothing happens if no such item is found.
	/// </summary>
	public void OnBuyButton()
	{
		DBC_Item tItem;
		int tPetID = mPetData.Data.ID;
		
		tItem = DBC_Item.First (d => d.RefID == tPetID && d.Item_Type == 2);
		
		if (null != tItem) {
			NGUITools.SetActive(gameObject, false);
			GameNetSendWrapperManager.Instance.SendBuyPet ((int)tItem.ID, isPetBuyMoney);
		}
	}

	/// <summary>
	/// Does nothing when no lobby scene is found.
	/// </summary>
	public void OnInvateButton()
	{
		SceneLobby sceneLobby = Global.FindLobbyScene ();
		if (null != sceneLobby) {
			sceneLobby.OnFriendInviteOpen ();
		}
	}
}
