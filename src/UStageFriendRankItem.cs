/*
 * Shows one row of a friend ranking. Awake finds the child labels, texture and sprite by object
 * name. ChangeInfo writes the nickname, rank and score, and shows either the friend image or a
 * character icon. In friend-image mode, Update polls until the image data is ready and then
 * assigns it, and OnDisable clears the ready flag so a reused row polls again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UStageFriendRankItem : MonoBehaviour
{
    public GameObject KakaoImageObject;
    public GameObject CharSpriteObject;

    ClientUserScoreInfo _info;

    UILabel _NameLabel;
    UILabel _RankLabel;
    UILabel _ScoreLabel;

    UISprite _CharSprite;

    UITexture _KakaoImage;
    Texture _DefaultTexture;

    bool _IsDownloaded = false;
    bool _RankDungeon = false;

    /// <summary>
    /// Maps child object names to the slots Init fills. Children with other names are ignored, and
    /// a later child with the same name replaces an earlier one.
    /// </summary>
    static Dictionary<string, int> _UILabelImpleDic = new Dictionary<string, int>
    {
        { "NameLabel", 0},
        { "RankLabel", 1},
        { "ScoreLabel", 2},
    };

    static Dictionary<string, int> _UITextureImpleDic = new Dictionary<string, int>
    {
        { "KakaoImage", 0},
    };

    static Dictionary<string, int> _UISpriteImpleDic = new Dictionary<string, int>
    {
        { "CharSprite", 0},
    };

    void Awake()
    {
        Init();
    }

    void OnDisable()
    {
        // Lets Update reassign the image after the row is re-enabled, since ChangeInfo returns
        // early when it is given the same data again.
        _IsDownloaded = false;
    }

    void Update()
    {
        if (_RankDungeon == true)
        {
            return;
        }

        if (_info != null)
        {
            // Checked every frame until the image data is ready, then skipped until the flag is
            // cleared.
            if (_IsDownloaded == false && _info.mClientFriendData.checkImageDataType() == true)
            {
                _KakaoImage.mainTexture = _info.mClientFriendData.ImageData;
                _IsDownloaded = true;
            }
        }
    }

    public void ChangeInfo(ClientUserScoreInfo data, bool rankDungeon = false)
    {
        // Stored before the early return, so the mode changes even when the same data is passed
        // again. The labels and images are then left as they were.
        _RankDungeon = rankDungeon;

        if (data == null || _info == data)
        {
            return;
        }

        _info = data;

        Global.SetLabelText(_NameLabel, _info.mClientFriendData.NickName);
        Global.SetLabelText(_RankLabel, string.Format("{0}", _info.mClientFriendData.Rank));
        Global.SetLabelText(_ScoreLabel, string.Format("{0}", _info.mClientScoreData.Score));

        if (_RankDungeon == false)
        {

            NGUITools.SetActive(KakaoImageObject, true);
            NGUITools.SetActive(CharSpriteObject, false);

            if (_info.mClientFriendData.checkImageDataType() == true)
            {
                _IsDownloaded = true;
                _KakaoImage.mainTexture = _info.mClientFriendData.ImageData;

            }
            else
            {
                _IsDownloaded = false;
                _KakaoImage.mainTexture = _DefaultTexture;
            }
        }
        else
        {
            NGUITools.SetActive(KakaoImageObject, false);
            NGUITools.SetActive(CharSpriteObject, true);

            // Looks up the icon by the friend's Character_ID. A missing entry falls back to a
            // fixed sprite name.
            DBC_Attribute_Char Data = DBC_Attribute_Char.GetById(_info.mClientFriendData.Character_ID);
            if (Data != null)
            {
                _CharSprite.spriteName = Data.Icon_Name2;
            }
            else
            {
                _CharSprite.spriteName = _CharSprite.spriteName = "VanHelsing1";
            }
        }
    }

    public ClientUserScoreInfo GetInfo()
    {
        return _info;
    }

    void Init()
    {
        // The true argument includes inactive children, so widgets hidden at Awake time are still
        // found.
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
                        case 0: _NameLabel = labels[i]; break;
                        case 1: _RankLabel = labels[i]; break;
                        case 2: _ScoreLabel = labels[i]; break;
                    }
                }
            }
        }

        var textures = GetComponentsInChildren<UITexture>(true);
        for (int i = 0; i < textures.Length; i++)
        {
            string key = textures[i].name;
            if (key != null)
            {
                int nImpleID;
                if (_UITextureImpleDic.TryGetValue(key, out nImpleID))
                {
                    switch (nImpleID)
                    {
                        case 0: _KakaoImage = textures[i]; break;
                    }
                }
            }
        }

        var sprites = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < sprites.Length; i++)
        {
            string key = sprites[i].name;
            if (key != null)
            {
                int nImpleID;
                if (_UISpriteImpleDic.TryGetValue(key, out nImpleID))
                {
                    switch (nImpleID)
                    {
                        case 0: _CharSprite = sprites[i]; break;
                    }
                }
            }
        }

        if (_KakaoImage != null)
        {
            // Keeps the texture assigned before any friend image as the placeholder, used while
            // image data is not ready.
            _DefaultTexture = _KakaoImage.mainTexture;
        }
    }
}
