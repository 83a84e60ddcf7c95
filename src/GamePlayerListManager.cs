/*
 * Builds and sorts two in-memory friend leaderboards from score and friend data held in
 * Global.CurrentPlayerInfo. Each class is a lazily created singleton whose first access runs Init,
 * which rebuilds the list, so the player's data must be loaded before Instance is first read. A
 * rebuild clears the list and pairs each score row with its friend record, skipping rows that have
 * none. It then sorts by score and stamps each entry with a 0-based mRanking and a 1-based Rank,
 * which the lookups search on. The first class also appends an entry for the current player; the
 * second matches friends by nickname and adds no such entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GamePlayerListManager
{
    private static GamePlayerListManager m_instance = null;
    private List<ClientUserScoreInfo> m_PlayerList = new List<ClientUserScoreInfo>();


    public static GamePlayerListManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GamePlayerListManager();
                m_instance.Init();
            }
            return m_instance;
        }
    }

    public void Init()
    {
        UpdateFriendRankData();
    }

    public void Clear()
    {
        m_PlayerList.Clear();
    }

    public int Count()
    {
        return m_PlayerList.Count;
    }

    public ClientUserScoreInfo GetAt(int index)
    {
        // Searches by mRanking, the 0-based position set in SortByHighScore, and returns null when
        // nothing matches, for example when index equals Count().
        return m_PlayerList.Find(d => d.mRanking == index);
    }

    public ClientUserScoreInfo GetAtByIndex(int index)
    {
        return GetAt(index);
    }

    public void UpdateFriendRankData()
    {
        List<ClientScoreData> friend_rank = Global.CurrentPlayerInfo.clientScoreList;
        Clear();

        foreach (ClientScoreData score_data in friend_rank)
        {
            // Score rows without friend data are dropped, so Count() can be smaller than
            // clientScoreList.Count.
            if (null == Global.CurrentPlayerInfo.GetClientFriendData(score_data.KakaoID))
                continue;

            ClientUserScoreInfo user = new ClientUserScoreInfo();
            user.mClientScoreData = score_data;
            user.mClientFriendData = Global.CurrentPlayerInfo.GetClientFriendData(score_data.KakaoID);
            m_PlayerList.Add(user);
        }

        // The current player's entry is built here from the nickname and HighScore rather than
        // taken from clientScoreList, and gets empty friend data for UpdatePlayerInfo to fill.
        ClientUserScoreInfo pUser = new ClientUserScoreInfo();
        pUser.mClientScoreData = new ClientScoreData();
        pUser.mClientFriendData = new ClientFriendData();
        pUser.mClientScoreData.NickName = Global.CurrentPlayerInfo.GetKakaoNickName();
        pUser.mClientScoreData.Score = Global.CurrentPlayerInfo.user.HighScore;
        pUser.mClientFriendData.NickName = Global.CurrentPlayerInfo.GetKakaoNickName();
        m_PlayerList.Add(pUser);

        // Order matters: the player's entry must be in the list before UpdatePlayerInfo looks it
        // up by nickname, and ranks exist only after the sort that follows.
        UpdatePlayerInfo();
        SortByHighScore();
    }

    public void RefreshRankData()
    {
        UpdateFriendRankData();
    }

    public void UpdatePlayerInfo()
    {
        ClientUserScoreInfo pUser = FindData(Global.CurrentPlayerInfo.GetKakaoNickName());

        if (null == pUser)
            return;

        pUser.mClientFriendData.NickName = Global.CurrentPlayerInfo.GetKakaoNickName();
        pUser.mClientFriendData.Character_ID = Global.CurrentPlayerInfo.character.EquipCharacterID;
        pUser.mClientFriendData.Avatar_ID = Global.CurrentPlayerInfo.m_nAvatarID;
        pUser.mClientFriendData.Avatar_Skin_ID = Global.CurrentPlayerInfo.m_nAvatarSkinID;
    }

    public void SortByHighScore()
    {
        SortingRank(m_PlayerList);
        // Position i gets mRanking i and Rank i + 1, so GetAt(0) and GetUserData(1) both return
        // the top scorer.
        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            m_PlayerList[i].mRanking = i;
            m_PlayerList[i].mClientFriendData.Rank = i + 1;
        }
    }

    public ClientUserScoreInfo GetUserData(int rank)
    {
        return m_PlayerList.Find(d => d.mClientFriendData.Rank == rank);
    }

    public ClientUserScoreInfo FindData(string nickname)
    {
        return m_PlayerList.Find(d => d.mClientFriendData.NickName == nickname);
    }

    public ClientUserScoreInfo Find(string nickname)
    {
        return FindData(nickname);
    }

    public int FindRank(string nickname)
    {
        // Returns 0 for an unknown nickname; stamped ranks start at 1, so 0 always means not
        // found.
        ClientUserScoreInfo pInfo = m_PlayerList.Find(d => d.mClientFriendData.NickName == nickname);
        if (null != pInfo)
        {
            return pInfo.mClientFriendData.Rank;
        }
        return 0;
    }

    public int FindScore(string nickname)
    {
        // Also returns 0 when not found, which cannot be told apart from a real score of 0.
        ClientUserScoreInfo pInfo = m_PlayerList.Find(d => d.mClientFriendData.NickName == nickname);
        if (null != pInfo)
        {
            return pInfo.mClientScoreData.Score;
        }
        return 0;
    }

    public void SortingRank(List<ClientUserScoreInfo> playerList)
    {
        // Higher Score sorts first. On a tie, the entry whose score-data nickname equals the
        // current player's goes ahead, and other ties compare equal. List.Sort is not stable, so
        // those other ties have no fixed order. Example: a friend at 500, a friend at 300 and the
        // player at 300 sort as 500, player, friend, ranked 1, 2, 3.
        playerList.Sort(delegate(ClientUserScoreInfo com1, ClientUserScoreInfo com2)
        {
            if (com1.mClientScoreData.Score > com2.mClientScoreData.Score)
                return -1;
            else if (com1.mClientScoreData.Score < com2.mClientScoreData.Score)
                return 1;
            else
            {
                if (com1.mClientScoreData.NickName == com2.mClientScoreData.NickName)
                    return 0;
                else if (Global.CurrentPlayerInfo.GetKakaoNickName() == com1.mClientScoreData.NickName)
                    return -1;
                else if (Global.CurrentPlayerInfo.GetKakaoNickName() == com2.mClientScoreData.NickName)
                    return 1;
                return 0;
            }
        });
    }
}

public class GameRankDungeonPlayerListManager
{
    private List<ClientUserScoreInfo> m_PlayerList = new List<ClientUserScoreInfo>();


    static GameRankDungeonPlayerListManager m_instance = null;
    public static GameRankDungeonPlayerListManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameRankDungeonPlayerListManager();
                m_instance.Init();
            }
            return m_instance;
        }
    }

    public void Init()
    {
        UpdateFriendRankData();
    }

    public void Clear()
    {
        m_PlayerList.Clear();
    }

    public int Count()
    {
        return m_PlayerList.Count;
    }

    public ClientUserScoreInfo GetAt(int index)
    {
        return m_PlayerList.Find(d => d.mRanking == index);
    }

    public ClientUserScoreInfo GetAtByIndex(int index)
    {
        return GetAt(index);
    }

    public void UpdateFriendRankData()
    {
        // Reads friendScoreList and matches friend records by NickName, where the other class
        // reads clientScoreList and matches by ID.
        List<ClientScoreData> friend_rank = Global.CurrentPlayerInfo.friendScoreList;
        Clear();

        foreach (ClientScoreData score_data in friend_rank)
        {
            //랭킹에 있는 사람이 친구창이 없으면
            if (null == Global.CurrentPlayerInfo.GetRankDungeonClientFriendData(score_data.NickName))
                continue;

            ClientUserScoreInfo user = new ClientUserScoreInfo();
            user.mClientScoreData = score_data;
            user.mClientFriendData = Global.CurrentPlayerInfo.GetRankDungeonClientFriendData(score_data.NickName);
            m_PlayerList.Add(user);
        }
        // No entry for the current player is added and UpdatePlayerInfo is not called. The player
        // appears only if friendScoreList has a row for them with friend data.
        SortByHighScore();
    }

    public void RefreshRankData()
    {
        UpdateFriendRankData();
    }

    /// <summary>
    /// Does nothing unless an entry's friend nickname equals the current player's; only the
    /// nickname, character and avatar IDs are copied.
    /// </summary>
    public void UpdatePlayerInfo()
    {
        ClientUserScoreInfo pUser = FindData(Global.CurrentPlayerInfo.GetKakaoNickName());

        if (null == pUser)
            return;

        pUser.mClientFriendData.NickName = Global.CurrentPlayerInfo.GetKakaoNickName();
        pUser.mClientFriendData.Character_ID = Global.CurrentPlayerInfo.character.EquipCharacterID;
        pUser.mClientFriendData.Avatar_ID = Global.CurrentPlayerInfo.m_nAvatarID;
    }

    public void SortByHighScore()
    {
        SortingRank(m_PlayerList);
        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            m_PlayerList[i].mRanking = i;
            m_PlayerList[i].mClientFriendData.Rank = i + 1;
        }
    }

    public ClientUserScoreInfo GetUserData(int rank)
    {
        return m_PlayerList.Find(d => d.mClientFriendData.Rank == rank);
    }

    public ClientUserScoreInfo FindData(string nickname)
    {
        return m_PlayerList.Find(d => d.mClientFriendData.NickName == nickname);
    }

    public ClientUserScoreInfo Find(string nickname)
    {
        return FindData(nickname);
    }

    public int FindRank(string nickname)
    {
        ClientUserScoreInfo pInfo = m_PlayerList.Find(d => d.mClientFriendData.NickName == nickname);
        if (null != pInfo)
        {
            return pInfo.mClientFriendData.Rank;
        }
        return 0;
    }

    public int FindScore(string nickname)
    {
        ClientUserScoreInfo pInfo = m_PlayerList.Find(d => d.mClientFriendData.NickName == nickname);
        if (null != pInfo)
        {
            return pInfo.mClientScoreData.Score;
        }
        return 0;
    }

    public void SortingRank(List<ClientUserScoreInfo> playerList)
    {
        // Same ordering as the other class, except that ties are decided by user.NickName instead
        // of the nickname getter used there.
        playerList.Sort(delegate(ClientUserScoreInfo com1, ClientUserScoreInfo com2)
        {
            if (com1.mClientScoreData.Score > com2.mClientScoreData.Score)
                return -1;
            else if (com1.mClientScoreData.Score < com2.mClientScoreData.Score)
                return 1;
            else
            {
                if (com1.mClientScoreData.NickName == com2.mClientScoreData.NickName)
                    return 0;
                else if (Global.CurrentPlayerInfo.user.NickName == com1.mClientScoreData.NickName)
                    return -1;
                else if (Global.CurrentPlayerInfo.user.NickName == com2.mClientScoreData.NickName)
                    return 1;
                return 0;
            }
        });
    }
}
