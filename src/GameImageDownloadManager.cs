using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Drives per-friend updates each frame and runs coroutine downloads of profile pictures.
/// </summary>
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
        // Keys are copied with ToList so an Update that changes the dictionary does not break the
        // enumeration.
        foreach (string key in Global.m_instance.m_friendList.FriendDictionary.Keys.ToList())
        {
            Global.m_instance.m_friendList.FriendDictionary[key].Update();
        }

        foreach (string key in Global.m_instance.m_friendList.ClosDictionary.Keys.ToList())
        {
            Global.m_instance.m_friendList.ClosDictionary[key].Update();
        }
    }

    public void SetKakaoImageUnLoad(bool unLoad)
    {
        foreach (string key in Global.m_instance.m_friendList.FriendDictionary.Keys.ToList())
        {
            Global.m_instance.m_friendList.FriendDictionary[key]._ImageUnLoad = unLoad;
        }

        foreach (string key in Global.m_instance.m_friendList.ClosDictionary.Keys.ToList())
        {
            Global.m_instance.m_friendList.ClosDictionary[key]._ImageUnLoad = unLoad;
        }
    }

    public void PlayerDownloadPhoto()
    {
        StartCoroutine(PlayerDownloadImage());
    }

    public void FriendDownloadPhoto(ClientFriendData data)
    {
        // State is set to Download before starting, so a caller checking state does not start a
        // second download.
        data.m_imageDownloadState = eImageDownloadState.Download;
        StartCoroutine(FriendDownloadImage(data));
    }

    public IEnumerator PlayerDownloadImage()
    {
        Global.m_instance.m_imageState = eImageDownloadState.Download;

        // On an empty URL or a failed request the state stays Download and is never set to End.
        if (!string.IsNullOrEmpty(Global.m_instance.m_profileURL))
        {
            WWW wwwPhoto = new WWW(Global.m_instance.m_profileURL);
            // Yielding the WWW suspends the coroutine until the request completes.
            yield return wwwPhoto;
            if (string.IsNullOrEmpty(wwwPhoto.error))
            {
                Global.m_instance.m_profileImage = wwwPhoto.texture;
                Global.m_instance.m_imageState = eImageDownloadState.End;
            }
        }
    }

    public IEnumerator FriendDownloadImage(ClientFriendData data)
    {
        if (!string.IsNullOrEmpty(data.m_photoURL))
        {
            WWW wwwPhoto = new WWW(data.m_photoURL);
            yield return wwwPhoto;
            if (string.IsNullOrEmpty(wwwPhoto.error))
            {
                data.m_photoImage = wwwPhoto.texture;
                data.m_imageDownloadState = eImageDownloadState.End;
            }
        }
    }

    public void ClossShockDownloadPhoto(ClientClossShockData data)
    {
        data.m_eDownloadState = eImageDownloadState.Download;
        StartCoroutine(ClossShockDownloadImage(data));
    }

    public IEnumerator ClossShockDownloadImage(ClientClossShockData data)
    {
        if (!string.IsNullOrEmpty(data.m_sPhotoURL))
        {
            WWW wwwPhoto = new WWW(data.m_sPhotoURL);
            yield return wwwPhoto;
            if (string.IsNullOrEmpty(wwwPhoto.error))
            {
                data.m_Texture = wwwPhoto.texture;
                data.m_eDownloadState = eImageDownloadState.End;
            }
        }
    }


}
