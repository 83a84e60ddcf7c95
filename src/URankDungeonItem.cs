/*
 * Shows one entry of a dungeon ranking list: nickname, rank, score and character icon. Awake
 * caches the named child labels and sprite through lookup tables shared by all instances.
 * ChangeInfo fills them from a score record, and GetInfo returns that record.
 */
using UnityEngine;
using System.Collections.Generic;

public class URankDungeonItem : MonoBehaviour
{
	/// <summary>
	/// Last record shown. ChangeInfo skips redrawing when it gets the same one again.
	/// </summary>
	private ClientUserScoreInfo mClientUserScoreInfo;

	private UILabel		mNameLabel;
	private UILabel		mRankLabel;
	private UILabel		mScoreLabel;
	private UISprite	mCharSprite;

	/// <summary>
	/// Built on the first Init of any instance and shared by all instances afterwards.
	/// </summary>
	private static Dictionary<string, int> rankDungeonLabelDic;
	private static Dictionary<string, int> rankDungeonSpriteDic;
	
	void Init()
	{
		
		{
			// Inactive children are included, and names not in the table are ignored.
			UILabel[] tLabel = GetComponentsInChildren<UILabel>(true);

			for (int i = 0; i < tLabel.Length; ++i)
			{			
				string tName = tLabel[i].name;
				if (null != tName)
				{
					if (null == rankDungeonLabelDic)
					{
						rankDungeonLabelDic = new Dictionary<string, int>(3)
						{
							{"NameLabel", 0},
							{"RankLabel", 1},
							{"ScoreLabel", 2},
						};
					}

					int tRankDungeonIndex = 0;
					if (rankDungeonLabelDic.TryGetValue(tName, out tRankDungeonIndex))
					{
						switch (tRankDungeonIndex)
						{
						case 0:
							{
								mNameLabel = tLabel[i];
							}
							break;
						case 1:
							{
								mRankLabel = tLabel[i];
							}
							break;
						case 2:
							{
								mScoreLabel = tLabel[i];
							}
							break;
						}
					}
				}
			}
		}
		
		{
			UISprite[] tSprte = GetComponentsInChildren<UISprite>(true);
			
			for (int i = 0; i < tSprte.Length; ++i)
			{
				string tName = tSprte[i].name;
				if (null != tName)
				{
					if (null == rankDungeonSpriteDic)
					{
						rankDungeonSpriteDic = new Dictionary<string, int>(1)
						{
							{"CharSprite", 0},
						};
					}
					
					int tSprteIndex = 0;
					if (rankDungeonSpriteDic.TryGetValue(tName, out tSprteIndex))
					{
						switch (tSprteIndex)
						{
						case 0:
							{
								mCharSprite = tSprte[i];
							}
							break;
						}
					}
				}
			}
		}
	}

	void Awake()
	{
		Init();
	}

	void OnDisable()
	{
	}

	public void ChangeInfo(ClientUserScoreInfo data)
	{
		// A null record, or the record already shown, returns early and keeps the current text.
		if (null == data || mClientUserScoreInfo == data) {
			return;
		}

		mClientUserScoreInfo = data;
		
		Global.SetLabelText(mNameLabel, mClientUserScoreInfo.mClientFriendData.NickName);
		Global.SetLabelText(mRankLabel, mClientUserScoreInfo.mClientFriendData.Rank.ToString());
		Global.SetLabelText(mScoreLabel, mClientUserScoreInfo.mClientScoreData.Score.ToString());

		// The icon comes from the character table by Character_ID. When no row is found, a fixed
		// sprite name is used instead.
		DBC_Attribute_Char tChar = DBC_Attribute_Char.GetById (mClientUserScoreInfo.mClientFriendData.Character_ID);
		
		if (null != tChar) {
			mCharSprite.spriteName = tChar.Icon_Name2;
		} else {
			mCharSprite.spriteName = "VanHelsing1";
		}
	}
	
	public ClientUserScoreInfo GetInfo()
	{
		return mClientUserScoreInfo;
	}
}
