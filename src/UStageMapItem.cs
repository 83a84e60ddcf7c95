/*
 * Drives one stage button on the world map. Awake runs Init, which caches child widgets by name,
 * up to four friend photo textures with their tweens, and the lobby scene object. SetInfo assigns
 * a stage and the clear level, then sets the open, closed, lock and focus sprites and the star
 * slider. OnLevelSelect either reports a locked stage or goes through Ready, which stores the
 * selection and opens the lobby's ready UI. RefreshKakaoImage picks friends, and Update fills
 * their photos once image data arrives, while OnPhotoOpen, OnTween and ReversePhoto open and close
 * the photos.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UStageMapItem : MonoBehaviour
{
    // Tutorial Object.
    public GameObject TutorialObject;

    SceneLobby _RefSceneLobby;

    int _ClearLevel;
    int _UnLockLevel;

    UILabel _LevelLabel;
    List<UITexture> _KakaoImages = new List<UITexture>();

    DBC_Attribute_Stage _StageStruct;
    GameObject _FocusSprite;

    GameObject _OpenLevelSprite;
    GameObject _CloseLevelSprite;
    GameObject _CharSpriteObject;
    GameObject _StageLockSprite;


    DBC_Attribute_StageLock _StageLockAttribute;
    Texture _DefaultTexture;
    int _loadKakaoFriendImageCount;
    UISlider _StartCountSlider;

    private List<TweenPosition> tweenPosList = new List<TweenPosition>();
    private List<TweenScale> tweenScaleList = new List<TweenScale>();

    /// <summary>
    /// Friends whose photos are shown, at most four, in the same order as _KakaoImages.
    /// </summary>
    private List<ClientFriendData> friendList = new List<ClientFriendData>();   // 임시저장용 친구정보 리스트
    private bool isTweenActive = true;

    static Dictionary<string, int> _UILabelImpleDic = new Dictionary<string, int>
    {
        { "LevelLabel", 0},
    };

    static Dictionary<string, int> _UISliderImpleDic = new Dictionary<string, int>
    {
        { "StartCount", 0},
    };

    void Awake()
    {
        Init();
    }

    void Start()
    {
    }

    void Update()
    {
        // Polls while fewer photos are ready than friends chosen, and friend i goes to photo slot
        // i. The count is recomputed each frame, so with 3 friends and 2 ready it keeps polling
        // until all 3 have image data.
        if (_loadKakaoFriendImageCount < friendList.Count)
        {
            int loadedCount = 0;
            for (int i = 0; i < friendList.Count; i++)
            {
                if (friendList[i].checkImageDataType())
                {
                    loadedCount++;
                    _KakaoImages[i].mainTexture = friendList[i].ImageData;
                }
            }
            _loadKakaoFriendImageCount = loadedCount;
        }
    }

    void OnEnable()
    {
        // Each enable returns the photos to a hidden state with the placeholder texture and zeroes
        // the ready count, so Update reloads them. It also rewinds the tweens to their from values
        // so the photos start closed.
        for (int i = 0; i < _KakaoImages.Count; i++)
        {
            NGUITools.SetActive(_KakaoImages[i].gameObject, false);
            _KakaoImages[i].mainTexture = _DefaultTexture;
        }
        _loadKakaoFriendImageCount = 0;

        for (int i = 0; i < tweenPosList.Count; i++)
        {
            tweenPosList[i].transform.localPosition = tweenPosList[i].from;
        }
        for (int i = 0; i < tweenScaleList.Count; i++)
        {
            tweenScaleList[i].transform.localScale = tweenScaleList[i].from;
        }

        NGUITools.SetActive(TutorialObject, false);
    }

    /// <summary>
    /// !!!!! OnInit !!!!! Awake();
    /// </summary>
    private void Init()
    {
        var labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            string key = labels[i].name;
            if (key != null)
            {
                int nImpleID;
                if (_UILabelImpleDic.TryGetValue(key, out nImpleID))
                {
                    switch (nImpleID)
                    {
                        case 0: _LevelLabel = labels[i]; break;
                    }
                }
            }
        }

        // 친구이미지 4개로 제한
        for (int i = 1; i <= 4; i++)
        {
            // Looks for children named with the suffixes 01 to 04. Missing ones are skipped, so
            // the list may hold fewer than four.
            string name = string.Format("KakaoImage_0{0}", i);
            GameObject obj = Global.FindChild(this.gameObject, name);
            if (obj != null)
            {
                _KakaoImages.Add(obj.GetComponent<UITexture>());
            }
        }

        var sliders = GetComponentsInChildren<UISlider>(true);
        for (int i = 0; i < sliders.Length; i++)
        {
            string key = sliders[i].name;
            if (key != null)
            {
                int nImpleID;
                if (_UISliderImpleDic.TryGetValue(key, out nImpleID))
                {
                    switch (nImpleID)
                    {
                        case 0: _StartCountSlider = sliders[i]; break;
                    }
                }
            }
        }

        if (_KakaoImages.Count > 0)
        {
            // The first photo's starting texture serves as the placeholder for all of them.
            _DefaultTexture = _KakaoImages[0].mainTexture;
        }

        _FocusSprite = Global.FindChild(this.gameObject, "FocusSprite");
        _OpenLevelSprite = Global.FindChild(this.gameObject, "OpenLevelSprite");
        _CloseLevelSprite = Global.FindChild(this.gameObject, "CloseLevelSprite");
        _CharSpriteObject = Global.FindChild(this.gameObject, "CharSpriteObject");
        _StageLockSprite = Global.FindChild(this.gameObject, "StageLockSprite");

        // Found by GameObject name. When it is absent, Ready still records the selection but opens
        // nothing.
        GameObject sln = GameObject.Find("SceneLobby");
        if (sln != null)
        {
            _RefSceneLobby = sln.GetComponent<SceneLobby>();
        }

        for (int i = 0; i < _KakaoImages.Count; i++)
        {
            NGUITools.SetActive(_KakaoImages[i].gameObject, false);

            TweenPosition component = _KakaoImages[i].gameObject.GetComponent<TweenPosition>();
            if (component != null)
            {
                // Disabled so the tween does not play on its own, and collected for OnPhotoOpen
                // and ReversePhoto.
                component.enabled = false;
                tweenPosList.Add(component);
            }

            TweenScale component2 = _KakaoImages[i].gameObject.GetComponent<TweenScale>();
            if (component2 != null)
            {
                component2.enabled = false;
                tweenScaleList.Add(component2);
            }
        }

        NGUITools.SetActive(_OpenLevelSprite, false);
        NGUITools.SetActive(_CloseLevelSprite, true);
        NGUITools.SetActive(_FocusSprite, false);
        NGUITools.SetActive(_StageLockSprite, false);
        NGUITools.SetActive(TutorialObject, false);
    }

    private void Ready()
    {
        if (_StageStruct == null)
        {
            UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_02), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            return;
        }

        // Saves the chosen stage's Map_Level under a key built from the selected world index.
        GameDataSerializeManager.SetInt(
            string.Format("ActSelectPosiont_{0}", Global.CurrentPlayerInfo.selectWorldIndex),
            _StageStruct.Map_Level
        );

        DBC_Attribute_Stage data = _StageStruct;
        Global.CurrentPlayerInfo.selectStageID = data.ID;
        if (_RefSceneLobby != null)
        {
            GameStartTutorial.Instance.MarkPointOnClickStageItem();
            _RefSceneLobby.OnReadyOpen();
        }
    }

    public void OnLevelSelect()
    {
        if (_StageStruct != null)
        {
            // The unlock level is the clear level plus one. With clearLevel 5, level 6 goes to
            // Ready, while level 7 records lockStageID and shows the locked message.
            if (_StageStruct.Map_Level > _UnLockLevel)
            {
                Global.CurrentPlayerInfo.lockStageID = _StageStruct.ID;
                UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.WOLRD_TEXT_02), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            }
            else
            {
                Ready();
            }
        }
        else
        {
            UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_02), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
        }
    }

    public void Reset()
    {
        // Resets the visuals to the closed default and forgets the stage, leaving the clear level
        // and the photos as they are.
        NGUITools.SetActive(_OpenLevelSprite, false);
        NGUITools.SetActive(_CloseLevelSprite, true);
        NGUITools.SetActive(_FocusSprite, false);
        NGUITools.SetActive(_StageLockSprite, false);
        NGUITools.SetActive(TutorialObject, false);

        _StageStruct = null;
    }

    public void SetInfo(DBC_Attribute_Stage stage, int clearLevel)
    {
        _ClearLevel = clearLevel;
        // Stages up to clearLevel show as open, the stage at clearLevel + 1 gets the focus sprite,
        // and later ones show as closed.
        _UnLockLevel = clearLevel + 1;

        //이미지
        _StageStruct = stage;
        NGUITools.SetActive(_CharSpriteObject, false);
        if (_StageStruct != null)
        {
            Global.SetLabelText(_LevelLabel, _StageStruct.Map_Level.ToString());
        }

        if (_StageStruct != null)
        {
            if (_StageStruct.Map_Level <= _ClearLevel)
            {
                NGUITools.SetActive(_OpenLevelSprite, true);
                NGUITools.SetActive(_CloseLevelSprite, false);
                NGUITools.SetActive(_StageLockSprite, false);
                _StageLockAttribute = null;

                RefreshScore();
            }
            else
            {
                NGUITools.SetActive(_OpenLevelSprite, false);
                NGUITools.SetActive(_CloseLevelSprite, true);
                NGUITools.SetActive(_FocusSprite, false);

                if (_StageStruct != null)
                {
                    // 이전 스테이지 미완료 상태
                    _StageLockAttribute = DBC_Attribute_StageLock.First(d => d.StageID == _StageStruct.ID);

                    // A closed stage shows the lock sprite only when it has a stage-lock entry and
                    // the player has no walk-through mode recorded for it.
                    if (_StageLockAttribute != null)
                    {
                        if (Global.CurrentPlayerInfo.GetIsWalkThroughModeIDSearch(_StageStruct.ID))
                        {
                            _StageLockAttribute = null;
                        }
                    }

                    if (_StageLockAttribute != null)
                    {
                        NGUITools.SetActive(_StageLockSprite, true);
                    }
                    else
                    {
                        NGUITools.SetActive(_StageLockSprite, false);
                    }
                }
            }

            // Only the next playable stage is focused. Open stages never match, because their
            // level is at most clearLevel.
            if (_StageStruct.Map_Level == _UnLockLevel)
            {
                NGUITools.SetActive(_FocusSprite, true);
            }
            else
            {
                NGUITools.SetActive(_FocusSprite, false);
            }
        }
        else
        {
            NGUITools.SetActive(_OpenLevelSprite, false);
            NGUITools.SetActive(_CloseLevelSprite, true);
            NGUITools.SetActive(_FocusSprite, false);

        }
    }

    // 점수에 따른 시작라운드 slider 최신화
    public void RefreshScore()
    {
        if (_StageStruct != null)
        {
            Protocol.StageData Result = Global.CurrentPlayerInfo.playerSTageList.Find(FindConditionFunc);
            if (Result != null)
            {
                int grade = Global.CurrentPlayerInfo.CalculateStarScore(Result.Score, _StageStruct.PerfectScore);
                float data = 0;
                // Grades 1, 2 and 3 fill a third, two thirds and all of the slider. Any other
                // grade leaves it at 0, and so does a stage with no saved record.
                if (grade == 1)
                {
                    data = 0.33f;
                }
                else if (grade == 2)
                {
                    data = 0.66f;
                }
                else if (grade == 3)
                {
                    data = 1f;
                }

                Global.SetSliderProgress(_StartCountSlider, data, 1);
                return;
            }
        }

        Global.SetSliderProgress(_StartCountSlider, 0, 1);
    }

    private bool FindConditionFunc(Protocol.StageData d)
    {
        // Called only from RefreshScore, after _StageStruct has been checked for null.
        return d.StageID == _StageStruct.ID;
    }

    // 스테이지 선택 포토 찹기
    public void OnPhotoOpen()
    {
        // Plays the opening only once. isTweenActive stays false until OnTween resets it, so
        // repeated calls do nothing in between.
        if (isTweenActive)
        {
            for (int i = 0; i < tweenPosList.Count; i++)
            {
                tweenPosList[i].PlayForward();
            }

            for (int i = 0; i < tweenScaleList.Count; i++)
            {
                tweenScaleList[i].PlayForward();
            }

            isTweenActive = false;
        }
    }

    public void OnTween()
    {
        // 닫지 않은 창을 재선택하면 다시 닫기 위한 예외처리
        if (tweenScaleList.Count > 0 && tweenScaleList[0].direction == AnimationOrTween.Direction.Forward)
        {
            // The first scale tween still facing Forward means the photos were opened, so closing
            // is scheduled two seconds later. Invoke finds ReversePhoto by name, so renaming that
            // method breaks this call.
            this.Invoke("ReversePhoto", 2f);
        }
        else
        {
            // Once the photos have played in reverse, every tween is disabled and OnPhotoOpen may
            // play again.
            for (int i = 0; i < tweenPosList.Count; i++)
            {
                tweenPosList[i].enabled = false;
            }
            for (int i = 0; i < tweenScaleList.Count; i++)
            {
                tweenScaleList[i].enabled = false;
            }
            isTweenActive = true;
        }
    }

    private void ReversePhoto()
    {
        for (int i = 0; i < tweenPosList.Count; i++)
        {
            tweenPosList[i].PlayReverse();
        }
        for (int i = 0; i < tweenScaleList.Count; i++)
        {
            tweenScaleList[i].PlayReverse();
        }
    }

    public void ClearKakaoImage()
    {
        for (int i = 0; i < _KakaoImages.Count; i++)
        {
            NGUITools.SetActive(_KakaoImages[i].gameObject, false);
        }
        // An empty friendList also ends Update's polling.
        friendList.Clear();
    }

    public void RefreshKakaoImage()
    {
        friendList.Clear();
        foreach (var data in Global.CurrentPlayerInfo.clientfriendInfo.FriendList.Values)
        {
            // Picks friends whose Lv minus one equals this stage's ID, so stage ID 12 matches
            // friends with Lv 13. It stops at the fifth match, keeping at most four, and picks
            // nothing while no stage is set.
            if(_StageStruct != null) {
                //해당 스테이지의 클리어 랭킹 리스트 프로필만 켜두기
                if (data.Lv - 1 == _StageStruct.ID)
                {
                    if (friendList.Count < 4)
                    {
                        friendList.Add(data);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        for(int i=0; i < friendList.Count; i++)
        {
            Debug.Log(friendList[i].NickName);
            Debug.Log(friendList[i].KakaoID);
        }

        // Zeroing the count makes Update assign textures for the new friends. The first
        // friendList.Count photos are shown and the rest are hidden.
        _loadKakaoFriendImageCount = 0;
        for (int i = 0; i < _KakaoImages.Count; i++)
        {
            if (i < friendList.Count)
            {
                NGUITools.SetActive(_KakaoImages[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(_KakaoImages[i].gameObject, false);
            }
        }
    }

    public void SetStartTutorial(bool active)
    {
        // Only the stage with Map_Level 1 shows the tutorial marker, and only while the start
        // tutorial runs. In every other case the marker is left as it is.
        if (_StageStruct != null && GameStartTutorial.Instance.IsTutorial() && _StageStruct.Map_Level == 1)
        {
            NGUITools.SetActive(TutorialObject, active);
        }
    }
}
