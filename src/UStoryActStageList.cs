/*
 * Shows one world's story stages ten at a time, along with buttons for the player's owned
 * characters. Init runs from Awake: it caches labels, the character sprite, the lobby and the
 * position tween, and hides the character buttons. SetInfo picks the starting page from a saved
 * position or the last cleared stage, fills the stage slots through SetStageInfo and fills the
 * character buttons. The left and right buttons move m_StageIndex by ten and refill the slots, and
 * the dungeon and back buttons pass control to the lobby scene.
 */
using UnityEngine;
using System.Collections.Generic;


public class UStoryActStageList : MonoBehaviour
{
    public List<GameObject> StageItemList = new List<GameObject>();
    public List<GameObject> OwnedCharacterList = new List<GameObject>();

    /// <summary>
    /// Always kept on a multiple-of-ten page boundary by SetInfo's rounding, although the
    /// saved value may be any stage index.
    /// </summary>
    private int m_StageIndex; // 스테이지 index로 스테이지 그룹을 구별

    private SceneLobby m_SceneLobby; // SceneLobby script

    private UILabel m_ActTitelLabel;
    private UISprite m_SprCharacter = null;

    private TweenPosition m_Tween = null;

    void Awake()
    {
        Init();
    }

    // Use this for initialization
	void Start () 
    {
	}

    // Update is called once per frame
    void Update()
    {

    }

    public void Init() // 초기화
    {
        UILabel[] allUILabels = GetComponentsInChildren<UILabel>( true );
        for (int i = 0; i < allUILabels.Length; ++i)
        {
            string name = allUILabels[i].name;
            switch (name)
            {
                case "CharChangeLabel":
                    allUILabels[i].text = Global.GetUIText( Type_UIText.WOLRD_BUTTON_02);
                    break;
                case "DayofweekDungeonButtonLabel":
                    allUILabels[i].text = Global.GetUIText( Type_UIText.UI_TEXT_299 );
                    break;
				case "SpecialDungeonButtonLabel":
				allUILabels[i].text = Global.GetUIText( Type_UIText.UI_TEXT_185 );
					break;
                case "StageMapTitelLabel":
                    m_ActTitelLabel = allUILabels[i];
                    break;
            };
        }

        UISprite[] allUISprites = GetComponentsInChildren<UISprite>( true );
        for (int i = 0; i < allUISprites.Length; ++i)
        {
            string name = allUISprites[i].name;
            switch (name)
            {
                case "CharSprite":
                    m_SprCharacter = allUISprites[i];
                    break;
            };
        }

        // The lobby is looked up by object name once, here. OnBackButton does nothing if it was
        // not found, while the dungeon buttons look it up on each press through
        // Global.FindLobbyScene.
        GameObject tmpObject = GameObject.Find("SceneLobby");
        if (tmpObject != null)
            m_SceneLobby = tmpObject.GetComponent<SceneLobby>();

        for (int i = 0; i < OwnedCharacterList.Count; ++i)
        {
            NGUITools.SetActive(OwnedCharacterList[i], false);
        }

        // A TweenPosition on this same object is required, because it is dereferenced at once.
        // Starting it disabled makes IsTweening report false until something enables it.
        m_Tween = GetComponent<TweenPosition>();
        m_Tween.enabled = false;
    }   

    public void SetInfo()
    {
        int mostLastStage = Global.CurrentPlayerInfo.GetStageClearDifficult(Global.CurrentPlayerInfo.selectWorldIndex);

        DBC_Attribute_World requestMap = DBC_Attribute_World.GetById(Global.CurrentPlayerInfo.selectWorldIndex);

        if (requestMap != null)
            Global.SetLabelText(m_ActTitelLabel, requestMap.NameENG);

        // A stored 0 and a missing key read the same, so both fall back to the stage before the
        // last cleared one. Example: with nothing saved and mostLastStage 23, savedStageIndex
        // becomes 22, m_StageIndex becomes 20 and the page shows Map_Level 21 to 30.
        int savedStageIndex = GameDataSerializeManager.GetInt(string.Format("ActSelectPosiont_{0}", Global.CurrentPlayerInfo.selectWorldIndex), 0);

        if (savedStageIndex == 0
            && mostLastStage != 0)
            savedStageIndex = mostLastStage - 1;

        m_StageIndex = savedStageIndex - savedStageIndex % 10;
        SetStageInfo(m_StageIndex, mostLastStage);

        SetCharInfo();
    }

    public void SetCharInfo()
    {
        for (int i = 0; i < OwnedCharacterList.Count; ++i)
        {
            NGUITools.SetActive(OwnedCharacterList[i], false);
        }

        int index = 0;
        for (int i = 0; i < Global.CurrentPlayerInfo.clientCharactorList.Count; ++i)
        {
            if (Global.CurrentPlayerInfo.clientCharactorList[i].PacketCharacterData != null)
            {
                // Buttons fill in list order from index 0, one for each character whose
                // PacketCharacterData is set. OwnedCharacterList therefore needs at least as many
                // entries as owned characters, or the indexing throws. Leftover buttons stay
                // hidden from the loop above.
                NGUITools.SetActive(OwnedCharacterList[index], true);

                UOwnedCharacterButton temp = OwnedCharacterList[index].GetComponent<UOwnedCharacterButton>();
                if (temp != null)
                {
                    temp.SetInfo(Global.CurrentPlayerInfo.clientCharactorList[i]);
                }  
                ++index;
            }
        }
    }

    private void SetStageInfo(int selectStage, int clearStage)
    {
        // index / 10
        int startStageLevel = selectStage - selectStage % 10;
        int index = 0;

        // Stage i fills slot i minus the page start and is matched to Map_Level i+1, so page 0
        // shows levels 1 to 10. StageItemList therefore needs at least ten entries. Slots with no
        // matching table row are hidden, and each filled slot receives the clear progress.
        for (int i = startStageLevel; i < startStageLevel+10; ++ i )
        {
            DBC_Attribute_Stage findData = Global.CurrentPlayerInfo.storyStageTableList.Find(d => d.Map_Level == i+1);
            if (findData != null)
            {
                NGUITools.SetActive(StageItemList[index], true);

                UStageMapItem temp = StageItemList[index].GetComponent<UStageMapItem>();
                if (temp != null)
                    temp.SetInfo(findData, clearStage);
            }
            else
                NGUITools.SetActive(StageItemList[index], false);

            ++index;
        }
    }

    public void ClearKakaoImageAll()
    {
    }

    public void RefreshAll()
    {
        SetCharInfo();
    }

    public void SelectCharacterClass(int selectClass)
    {
        ClientCharacterData charIndex = Global.CurrentPlayerInfo.GetCharacterClass(selectClass);
        if (charIndex != null)
        {
            // Does nothing when the player has no character of that class.
            Global.SetSpriteName(m_SprCharacter, charIndex.CharacterData.Icon_Name);
        }
    }

    public void OnTween()
    {
        if (m_Tween == null) return;
        if (m_Tween.direction == AnimationOrTween.Direction.Forward) return;
    }

    public void OnBackButton()
    {
        if (m_SceneLobby != null)
        {
            m_SceneLobby.OpenRuneHold();
        }
    }

    public bool IsTweening()
    {
        if (m_Tween == null) return false;
        // The result comes only from the component's enabled flag.
        if (m_Tween.enabled) return true;
        return false;
    }

    public void OnDayofWeekDungeonButton()
    {
        SceneLobby sceneLobby = Global.FindLobbyScene();
        if (sceneLobby != null)
        {
            // The current world goes into LastSelectedWorldID before selectWorldIndex switches to
            // the weekly world. If no world has the weekly spawn table type, nothing changes.
            DBC_Attribute_World weeklySpawnTableWorld = DBC_Attribute_World.First(d => d.SpawnTableType == (int)SpawnPointManager.eSpawnTableType.Weekly_Dungeon);
            if( weeklySpawnTableWorld != null )
            {
				Global.CurrentPlayerInfo.LastSelectedWorldID = Global.CurrentPlayerInfo.selectWorldIndex;
                Global.CurrentPlayerInfo.selectWorldIndex = weeklySpawnTableWorld.ID;
                sceneLobby.OpenDayofWeekStage();
            }
        }
    }

    public void OnSpecialDungeonButton()
	{
		SceneLobby sceneLobby = Global.FindLobbyScene();
		if( sceneLobby != null )
		{
			// The world is remembered the same way, but selectWorldIndex stays as it is.
			Global.CurrentPlayerInfo.LastSelectedWorldID = Global.CurrentPlayerInfo.selectWorldIndex;
			sceneLobby.OpenRankDungeon();
		}
	}

    public void SetStartTutorial(bool tutorial)
    {
        // Every slot gets the flag, including slots that SetStageInfo hid.
        for (int i = 0; i < StageItemList.Count; ++i)
        {
            UStageMapItem temp = StageItemList[i].GetComponent<UStageMapItem>();
            if (temp != null)
            {
                temp.SetStartTutorial(tutorial);
            }
        }
    }

    public void OnLeftStageGroup()
    {
        int mostLastStage = Global.CurrentPlayerInfo.GetStageClearDifficult(Global.CurrentPlayerInfo.selectWorldIndex);
        // Paging stops at the first page. The clear progress is read again, so the refilled slots
        // reflect it.
        if (m_StageIndex - 10 >= 0)
        {
            m_StageIndex = m_StageIndex - 10;
            SetStageInfo(m_StageIndex, mostLastStage);
        }
    }

    public void OnRightStageGroup()
    {
        int mostLastStage = Global.CurrentPlayerInfo.GetStageClearDifficult(Global.CurrentPlayerInfo.selectWorldIndex);
        // Paging is bounded by the number of story table rows. Example: with 25 rows, moving from
        // 10 to 20 is allowed and shows levels 21 to 30, with slots that lack a row hidden; moving
        // from 20 to 30 is refused.
        if (m_StageIndex + 10 <= Global.CurrentPlayerInfo.storyStageTableList.Count)
        {
            m_StageIndex = m_StageIndex + 10;
            SetStageInfo(m_StageIndex, mostLastStage);
        }
    }
}
