using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GameImageDownloadManager : MonoBehaviour
{
    //--------------------------------------------------------
    private static GameImageDownloadManager _instance = null;

    public static GameImageDownloadManager Get
    {
        get
        {
            if (null == _instance)
            {
                GameObject obj = GameObject.Find("GameImageDownloadManager");
                if (null != obj)
                {
                    _instance = obj.GetComponent<GameImageDownloadManager>();
                }
            }

            return _instance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Loops over a snapshot of the keys, so the dictionary itself is not being enumerated
        // while entries run their Update.
        foreach (string key in Global.CurrentPlayerInfo.clientfriendInfo.FriendList.Keys.ToList())
        {
            Global.CurrentPlayerInfo.clientfriendInfo.FriendList[key].Update();
        }

        foreach (string key in Global.CurrentPlayerInfo.clientfriendInfo.FriendSendList.Keys.ToList())
        {
            Global.CurrentPlayerInfo.clientfriendInfo.FriendSendList[key].Update();
        }
    }

    /// <summary>
    /// Sets IsChoice to the same value on every entry of both friend dictionaries.
    /// </summary>
    public void SetKakaoImageUnLoad(bool unLoad)
    {
        foreach (string key in Global.CurrentPlayerInfo.clientfriendInfo.FriendList.Keys.ToList())
        {
            Global.CurrentPlayerInfo.clientfriendInfo.FriendList[key].IsChoice = unLoad;
        }

        foreach (string key in Global.CurrentPlayerInfo.clientfriendInfo.FriendSendList.Keys.ToList())
        {
            Global.CurrentPlayerInfo.clientfriendInfo.FriendSendList[key].IsChoice = unLoad;
        }
    }

    public void PlayerDownloadPhoto()
    {
        // The coroutine runs on this component, so it stops if this object is destroyed or
        // deactivated.
        StartCoroutine(PlayerDownloadImage());
    }

    public void FriendDownloadPhoto(ClientFriendData data)
    {
        // The state is set before the coroutine starts, so callers see Download immediately, even
        // though the request completes frames later.
        data.mImageDownloadState = eImageDownloadState.Download;
        StartCoroutine(FriendDownloadImage(data));
    }

    public IEnumerator PlayerDownloadImage()
    {
        // Marked Download even when m_profileURL is empty, in which case it never moves to End.
        Global.CurrentPlayerInfo.m_imageState = eImageDownloadState.Download;

        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.m_profileURL))
        {
            WWW wwwPhoto = new WWW(Global.CurrentPlayerInfo.m_profileURL);
            yield return wwwPhoto;
            // On an error, loadMyImage keeps its previous texture and the state remains Download.
            if (string.IsNullOrEmpty(wwwPhoto.error))
            {
                Global.CurrentPlayerInfo.loadMyImage = wwwPhoto.texture;
                Global.CurrentPlayerInfo.m_imageState = eImageDownloadState.End;
            }
        }
    }

    public IEnumerator FriendDownloadImage(ClientFriendData data)
    {
        if (!string.IsNullOrEmpty(data.ProfilURL))
        {
            WWW wwwPhoto = new WWW(data.ProfilURL);
            yield return wwwPhoto;
            if (string.IsNullOrEmpty(wwwPhoto.error))
            {
                data.ImageData = wwwPhoto.texture;
                data.mImageDownloadState = eImageDownloadState.End;
            }
        }
    }

    public void ClossShockDownloadPhoto(ClientClossShockData data)
    {
        // Same flow as FriendDownloadPhoto, applied to a ClientClossShockData entry.
        data.mImageDownloadState = eImageDownloadState.Download;
        StartCoroutine(ClossShockDownloadImage(data));
    }

    public IEnumerator ClossShockDownloadImage(ClientClossShockData data)
    {
        if (!string.IsNullOrEmpty(data.ProfilURL))
        {
            WWW wwwPhoto = new WWW(data.ProfilURL);
            yield return wwwPhoto;
            if (string.IsNullOrEmpty(wwwPhoto.error))
            {
                data.ImageData = wwwPhoto.texture;
                data.mImageDownloadState = eImageDownloadState.End;
            }
        }
    }


}
