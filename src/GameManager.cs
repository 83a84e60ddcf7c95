/*
 * Persistent singleton that fronts a platform subsystem for the push token and MAC address, and
 * diffs the friend list against a locally saved copy. ReflashFriendClient compares
 * Global.CurrentPlayerInfo's FriendList with the kakaoID list saved by ReflashFriendClientSave. It
 * fills AddFriends with IDs that have appeared and DelFreidns with IDs that have gone.
 * ReflashFriendClientSave then overwrites the saved list with the current one, stored as a
 * per-account count key plus one indexed string key per friend.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    // interface 구현 class
    SubSystemBase m_SubSystem;

    //--------------------------------------------------------
    private static GameManager m_instance = null;
    /// <summary>
    /// IDs present in the current FriendList but not in the saved list; refilled by each
    /// ReflashFriendClient call.
    /// </summary>
    public List<string> AddFriends = new List<string>();
    /// <summary>
    /// Saved IDs that no longer match any current friend; refilled alongside AddFriends.
    /// </summary>
    public List<string> DelFreidns = new List<string>();
    private GameManager()
    {
        // The subsystem is always an AOSSubSystem, initialised when the component is constructed.
        m_SubSystem = new AOSSubSystem();
        m_SubSystem.Init();
    }

    // Singleton object
    public static GameManager Instance
    {
        get
        {
            if (null == m_instance)
            {
                GameObject obj = new GameObject("GameManager");
                m_instance = obj.AddComponent<GameManager>();

                // Created on first access and kept across scene loads.
                DontDestroyOnLoad(obj);
            }

            return m_instance;
        }
    }

	void Update()
	{
	}

    public string GetClientVersion()
    {
        return GameVersions.GetClientVersion();
    }

    public string GetPushToken()
    {
        return m_SubSystem.GetPushToken();
    }

    public string GetMacAddress()
    {
        return m_SubSystem.GetMacAddress();
    }

    public void ReflashFriendClient(bool all = false)
    {
        AddFriends.Clear();
        DelFreidns.Clear();

        List<string> FriendKakaoID_List = new List<string>();

        // With all set to true, the saved list is not read, so every current friend goes into
        // AddFriends and DelFreidns stays empty.
        if (!all)
        {
            //친구 정보 리스트 받아오기
            int Count = GameDataSerializeManager.GetIntUserID("FriendkakaoIDCount");
            for (int i = 0; i < Count; i++)
            {
                string key = string.Format("saveFrendkakaoID_{0}", i);
                string KakaoID = GameDataSerializeManager.GetStringUserID(key, string.Empty);
                // Empty slots are skipped, so a gap in the saved indexes does not add an empty ID.
                if (!string.IsNullOrEmpty(KakaoID))
                    FriendKakaoID_List.Add(KakaoID);
            }
        }

        //서버에 추가할 친구 리스트만들기
        foreach (var data in Global.CurrentPlayerInfo.clientfriendInfo.FriendList)
        {
            // Example: saved [a, b] and current [b, c] give AddFriends [c] here and DelFreidns [a]
            // in the loop below.
            string IDFindData = FriendKakaoID_List.Find(d => d == data.Value.KakaoID);
            if (string.IsNullOrEmpty(IDFindData))
            {
                AddFriends.Add(data.Value.KakaoID);
                Debug.Log("AddFriend : " + data.Value.KakaoID);
            }
        }

        //서버에서 삭제할 친구 리스트만들기
        for (int i = 0; i < FriendKakaoID_List.Count; i++)
        {
            ClientFriendData friendData = Global.CurrentPlayerInfo.GetClientFriendData(FriendKakaoID_List[i]);
            if (friendData == null)
            {
                DelFreidns.Add(FriendKakaoID_List[i]);
                Debug.Log("DelFreidns : " + FriendKakaoID_List[i]);
            }
        }
    }

    //내 친구 FileSave
    public void ReflashFriendClientSave()
    {
        // Old indexed keys are deleted up to the previous count first, so a shorter new list
        // leaves no stale entries past its end.
        int Count = GameDataSerializeManager.GetIntUserID("FriendkakaoIDCount");
        for (int i = 0; i < Count; i++)
        {
            string key = string.Format("saveFrendkakaoID_{0}", i);
            GameDataSerializeManager.DeleteKeyUserID(key);
        }
        GameDataSerializeManager.DeleteKeyUserID("FriendkakaoIDCount");

        GameDataSerializeManager.SetIntUserID("FriendkakaoIDCount", Global.CurrentPlayerInfo.clientfriendInfo.FriendList.Count);
        int kakaoID = 0;
        foreach (var data in Global.CurrentPlayerInfo.clientfriendInfo.FriendList)
        {
            // Indexes follow dictionary enumeration order, starting at 0, and match the count
            // written just above.
            string key = string.Format("saveFrendkakaoID_{0}", kakaoID);
            GameDataSerializeManager.SetStringUserID(key, data.Value.KakaoID);
            kakaoID++;
        }
    }

    public void SaveGoodsInventory()
    {
        var obj = GameObject.Find("SceneLobbyCommon");
        if (obj != null)
        {
            SceneLobbyCommon scene = obj.GetComponent<SceneLobbyCommon>();
            if (scene != null)
            {
                // Only refreshes the lobby's top info display when SceneLobbyCommon exists in the
                // scene; nothing is written to storage.
                scene.UpdateTopInfo();
            }
        }
    }

    /// <summary>
    /// Empties the friend list before a friend reply fills it again.
    /// </summary>
    public void DeleteFriend()
    {
        Global.CurrentPlayerInfo.clientfriendInfo.FriendList.Clear();
    }
}
