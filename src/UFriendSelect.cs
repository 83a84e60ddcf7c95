/*
 * Runs a popup that offers one friend's character as a helper for the current stage. Init
 * localizes the labels and checks that the player has friends and an equipped item with attribute
 * ID 1. It then copies the friend list into m_FriendDatas, and SetBestSummonMember shows a random
 * eligible friend through ShowTargetMember. ShowTargetMember fills the panel and hands the choice
 * to the UCallFriend component under "UIGameRoot". If the friend's image is not ready yet, Update
 * keeps polling until it can assign it. The reselect button calls GotChaBestChar, which takes a
 * highest-level friend out of m_FriendDatas so it cannot be picked again, and sends it with
 * SendCallFriend.
 */
using UnityEngine;
using System.Collections.Generic;

public class UFriendSelect : MonoBehaviour 
{
    /// <summary>
    /// Copy of the player's friend list, keyed by the same string keys. GotChaBestChar removes
    /// entries from this copy only, so the global friend list keeps every friend.
    /// </summary>
    private Dictionary<string, ClientFriendData> m_FriendDatas;
    private ClientFriendData m_SelFriendData = null;

    /// <summary>
    /// True when no picture is waiting. ShowTargetMember sets it to false, and it goes back to true
    /// once the friend's image is put on the "Picture" texture, either straight away or later in
    /// Update.
    /// </summary>
    bool m_TextureFinish = true;

    /// <summary>
    /// Pairs a character table row with the friend key it came from, so GetBestSummonTarget can
    /// rank by character level and still return the key.
    /// </summary>
    private struct BEST_FRIEND
    {
        public DBC_Attribute_Char dbChar;
        public string kakao;
    }

    // Use this for initialization
    public bool Init()
    {
        // Passing true also returns labels on inactive children, so hidden buttons are localized
        // too.
        UILabel[] targetList = this.gameObject.GetComponentsInChildren<UILabel>(true);

        foreach( UILabel label in targetList )
        {
            switch( label.name )
            {
                case "ConfirmBtnLabel":
                    {
                        label.text = Global.GetUIText( Type_UIText.INGAME_BUTTON_01 );
                    }
                    break;

                case "GotchaBtnLabel":
                    {
                        label.text = Global.GetUIText( Type_UIText.UI_TEXT_277 );
                    }
                    break;

                case "TitleLabel":
                    {
                        label.text = Global.GetUIText(Type_UIText.UI_TEXT_296);
                    }
                    break;
            }
        }

        // The labels are set before these checks, so the text is localized even when Init returns
        // false.
        if( Global.CurrentPlayerInfo.clientfriendInfo.FriendList == null )
            return false;

        // Without an equipped item whose attribute ID is 1, no friend is offered and m_FriendDatas
        // stays unset.
        EquipItemAttribute skillEquip = Global.CurrentPlayerAttribute.m_EquipItemList.Find( d => d.Attribute.ID == 1 );
        if( skillEquip == null )
            return false;

        if( Global.CurrentPlayerInfo.clientfriendInfo.FriendList.Count <= 0 )
        {
            Debug.Log("No Friend List");
            return false;
        }

        m_FriendDatas = new Dictionary<string, ClientFriendData>(Global.CurrentPlayerInfo.clientfriendInfo.FriendList);
        return SetBestSummonMember( );
    }

    void Update()
    {
        if (m_TextureFinish) return;

        if (null == m_SelFriendData) return;

        if (false == m_SelFriendData.checkImageDataType()) return;

        GameObject texOrg = Global.FindChildObject(this.gameObject, "Picture");
        if (null != texOrg)
        {
            UITexture mainTex = texOrg.GetComponentInChildren<UITexture>();
            if (null != mainTex)
            {
                mainTex.mainTexture = m_SelFriendData.ImageData;
                m_TextureFinish = true;
            }
        }
    }

    public bool SetBestSummonMember( )
    {
        // Walks the keys backward so that RemoveAt never shifts an index not yet visited. A friend
        // is dropped when its Character_ID or best_grade_level is 0. For example, keys A
        // (character 5, grade 3), B (character 0) and C (character 7, grade 0) leave only A.
        List<string> keylist = new List<string>(m_FriendDatas.Keys);
        for (int i = keylist.Count - 1; i >= 0; --i)
        {
            if (m_FriendDatas[keylist[i]].Character_ID == 0 || m_FriendDatas[keylist[i]].best_grade_level == 0)
            {
                keylist.RemoveAt(i);
            }
        }

        if (keylist.Count == 0)
        {
            // Hides the popup when no friend qualifies.
            NGUITools.SetActive(this.gameObject, false);
            Debug.Log("No Friend After Remove");
            return false;
        }

        // The integer Random.Range excludes its upper bound, so with 3 keys the index is 0, 1 or
        // 2.
        int random = Random.Range(0, keylist.Count);
        string kakao = keylist[random];

        int char_id = Global.CurrentPlayerInfo.clientfriendInfo.FriendList[kakao].Character_ID;

        // is_best is false here, so the reselect button depends on crystals and UCallFriend gets
        // grade_level, not best_grade_level.
        return ShowTargetMember( false, char_id, kakao );
    }

    public void OnOkClick()
    {
        NGUITools.SetActive(this.gameObject, false);
        // Closes the popup before the wave is started.
        GameStageManager.Instance.InitWave();
    }

    public void OnReselectClick()
    {
        NGUITools.SetActive(this.gameObject, false);

        GotChaBestChar();
    }


    /// <summary>
    /// Returns the character table ID of a random friend among those whose character has the
    /// highest level in the range 30 down to 1, and writes that friend's key into kakao. It returns
    /// 0 and leaves kakao unchanged when nobody qualifies. For example, with levels 12, 12 and 9,
    /// each level-12 friend has an equal chance.
    /// </summary>
    int GetBestSummonTarget(ref string kakao)
    {
        List<BEST_FRIEND> bestlist = new List<BEST_FRIEND>();

        // 1. 게임 그룹에서 0 데이터 제외
        foreach (var item in m_FriendDatas)
        {
            // Friends whose Character_ID is not in the character table are never considered.
            DBC_Attribute_Char charData = DBC_Attribute_Char.GetById(item.Value.Character_ID);
            if (null == charData) continue;

            BEST_FRIEND tmp;
            tmp = new BEST_FRIEND();
            tmp.dbChar = charData;
            tmp.kakao = item.Key;

            bestlist.Add(tmp);
        }

        // 2. 가장 높은 레벨 선택
        List<BEST_FRIEND> levelMax = new List<BEST_FRIEND>();
        // Counts down from 30, so the first level that keeps a candidate is the highest one.
        // Characters above 30 or below 1 are never picked.
        for (int i = 30; i >= 1; --i)
        {
            levelMax = bestlist.FindAll(d => d.dbChar.Level == i);
            if (0 < levelMax.Count)
            {
                for (int j = levelMax.Count - 1; j >= 0; --j)
                {
                    // Uses the same eligibility rule as SetBestSummonMember. If every friend at
                    // this level is filtered out, the loop moves on to the next lower level.
                    if (m_FriendDatas[levelMax[j].kakao].Character_ID == 0 || m_FriendDatas[levelMax[j].kakao].best_grade_level == 0)
                    {
                        levelMax.RemoveAt(j);
                    }
                }

                if (0 < levelMax.Count)
                {
                    break;
                }
            }
        }

        // If no level ever kept a candidate, levelMax is empty here.
        if (0 == levelMax.Count)
        {
            return 0;
        }

        // 3. 랜덤 선택
        int random = Random.Range(0, levelMax.Count);
        kakao = levelMax[random].kakao;
        return levelMax[random].dbChar.ID;
    }

    /// <summary>
    /// Fills the popup for one friend and character. is_best chooses the message template, hides
    /// the reselect button, and chooses best_grade_level instead of grade_level for UCallFriend.
    /// Returns false when the character ID or the friend key is unknown.
    /// </summary>
    public bool ShowTargetMember( bool is_best, int char_id, string friend_kakao )
    {
        DBC_Attribute_Char charData = DBC_Attribute_Char.GetById(char_id);
        // An unknown character ID hides the popup rather than showing it half filled.
        if (null == charData)
        {
            Debug.Log("Selected Character ID: " + char_id );
            NGUITools.SetActive(this.gameObject, false);
            return false;
        }

        GameObject gotchaBtn = Global.FindChildObject(this.gameObject, "GotchaBtn");
        if( null != gotchaBtn  )
        {
            if( true == is_best )
                NGUITools.SetActive( gotchaBtn, false );
            else if( null != gotchaBtn )
            {
                // When is_best is false, reselecting is only offered with at least 4 crystals: 3
                // hides the button and 4 shows it.
                if( Global.CurrentPlayerInfo.user.Crystal < 4 )
                    NGUITools.SetActive( gotchaBtn, false );
                else
                    NGUITools.SetActive( gotchaBtn, true );
            }
        }

        // Marks the picture as pending, so Update retries each frame unless the image can be
        // assigned below.
        m_TextureFinish = false;
        NGUITools.SetActive(this.gameObject, true);

        if (false == Global.CurrentPlayerInfo.clientfriendInfo.FriendList.ContainsKey(friend_kakao))
            return false;

        m_SelFriendData = Global.CurrentPlayerInfo.clientfriendInfo.FriendList[friend_kakao];

        string resultfailtext = string.Empty;

        if( false == is_best )
        {
            // The UI text template is formatted with the friend's nickname and the character's
            // English name.
            resultfailtext = string.Format(Global.GetUIText(Type_UIText.INGAME_TITLE_11), m_SelFriendData.NickName, charData.Name_Eng);
        }
        else
        {
            resultfailtext = string.Format(Global.GetUIText(Type_UIText.INGAME_TITLE_12), m_SelFriendData.NickName, charData.Name_Eng);
        }

        GameObject target_member_text_obj = Global.FindChildObject(this.gameObject, "MsgLabel");
        if (null != target_member_text_obj)
        {
            UILabel targetMemberText = target_member_text_obj.GetComponent<UILabel>();
            if (null != targetMemberText)
            {
                targetMemberText.text = resultfailtext;
            }
        }

        GameObject tergetObj = Global.FindChildObject(this.gameObject, "Character");
        if (null != tergetObj)
        {
            UISprite targetSprite = tergetObj.GetComponent<UISprite>();
            if (null != targetSprite)
            {
                targetSprite.spriteName = charData.Icon_Name;
            }
        }

        GameObject targetPic = Global.FindChildObject(this.gameObject, "Picture");
        if (null != targetPic)
        {
            UITexture userItemPic = targetPic.GetComponentInChildren<UITexture>();

            if (null != userItemPic)
            {
                // When the image data is not ready, m_TextureFinish stays false and Update assigns
                // it later.
                if (m_SelFriendData.checkImageDataType())
                {
                    userItemPic.mainTexture = m_SelFriendData.ImageData;
                    m_TextureFinish = true;
                }
            }
        }

        GameObject gradeObj = Global.FindChildObject(this.gameObject, "Grade");
        if (null != gradeObj)
        {
            UILabel gradelabel = gradeObj.GetComponent<UILabel>();
            if (null != gradelabel)
            {
                gradelabel.text = "LV. " + charData.Level.ToString();
            }
        }

        // Restarts the popup's position tween from its start each time a friend is shown.
        TweenPosition winEffect = this.gameObject.GetComponent<TweenPosition>();
        if (null != winEffect)
        {
            winEffect.ResetToBeginning();
            winEffect.Toggle();
        }

        // Gives the stage's UCallFriend component the friend's picture, character ID, nickname and
        // level, then initializes it.
        GameObject gameRoot = GameObject.Find("UIGameRoot");
        if (null != gameRoot)
        {
            UCallFriend callFriend = gameRoot.GetComponentInChildren<UCallFriend>();
            if (null != callFriend)
            {
                callFriend.CallFriend_texture = m_SelFriendData.ImageData;
                callFriend.CharID = charData.ID;
                callFriend.FriendCharName = m_SelFriendData.NickName;
                if (true == is_best)
                    callFriend.CharLv = m_SelFriendData.best_grade_level;
                else
                    callFriend.CharLv = m_SelFriendData.grade_level;
                callFriend.Init(true);
            }
        }

        return true;
    }

    /// <summary>
    /// 서버에 현재 최고의 멤버를 보낸다
    /// </summary>
    public void GotChaBestChar()
    {
        // Remains empty, and nothing is sent, when GetBestSummonTarget finds no one.
        string selKakao = string.Empty;

        int targetCharId = GetBestSummonTarget(ref selKakao);

        if (0 != targetCharId)
        {
            // The level is read before Remove, because the entry is gone afterward.
            int targetLevel = m_FriendDatas[selKakao].best_grade_level;

            // Later reselects only choose among the remaining friends. With friends at levels 20
            // and 15, the first call sends the level-20 one and the next sends the level-15 one.
            m_FriendDatas.Remove(selKakao);

            GameNetSendWrapperManager.Instance.SendCallFriend(GameStageManager.Instance.GetStageInfo().ID, selKakao, targetCharId, targetLevel );
        }
    }
}
