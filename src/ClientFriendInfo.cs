/*
 * Keeps three dictionaries of ClientFriendData keyed by string ID, all created empty in the
 * constructor. Lookups and updates use FriendList only: FindFriend and SetHelloGhostID forward to
 * fnGetFriendListIndex and fnSetHelloKakao, and these two handle a missing key in different ways.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClientFriendInfo
{
	Dictionary<string, ClientFriendData> mClientFriendList;
	Dictionary<string, ClientFriendData> mClientFriendSendList;
	Dictionary<string, ClientFriendData> mClientFriendFromList;
	
    public ClientFriendInfo()
	{
		FriendList 		= new Dictionary<string, ClientFriendData>();
		FriendFromList 	= new Dictionary<string, ClientFriendData>();
        // All three start as empty dictionaries, so callers can add entries without a null check.
        FriendSendList = new Dictionary<string, ClientFriendData>();
    }

	public Dictionary<string , ClientFriendData> FriendList 
	{
		get {
                return mClientFriendList;
            }
		set{ 	mClientFriendList = value;
            }
	}
	
	public Dictionary<string , ClientFriendData> FriendFromList 
	{
		get{ 
				return mClientFriendSendList;
            }
		
		set{ 	mClientFriendSendList = value;
            }
	}

    public Dictionary<string, ClientFriendData> FriendSendList
    {
        get{ 
			return mClientFriendFromList ;
            }

        set{ 
			mClientFriendFromList = value;
            }
    }
    /*
        친구 인덱스로 친구 데이터를 가져옵니다 
    */
    public ClientFriendData fnGetFriendListIndex(string id)
    {
        // The indexer throws KeyNotFoundException when the ID is absent, so callers must know the
        // key exists; fnSetHelloKakao uses TryGetValue instead.
        ClientFriendData pData = FriendList[id];
        return pData;
    }

    /*
        카카오 아이디로 친구 헬로고스트 아이디를 세팅 합니다.
    */
    public void fnSetHelloKakao(string KakaoID, string HelloGhostID)
    {
        ClientFriendData pData;
        // A missing key leaves pData null, so the else branch logs the ID instead of throwing.
        FriendList.TryGetValue(KakaoID, out pData);
        
        if(pData != null)
        {
            pData.KakaoHello = HelloGhostID;
        }
        else
        {
            Debug.Log(string.Format("Find Not Found SetHelloGhostID {0}", KakaoID));
        }
    }

    public ClientFriendData FindFriend (string id)
    {
        return fnGetFriendListIndex(id);
    }
    
    public void SetHelloGhostID(string KakaoID, string HelloGhostID)
    {
        fnSetHelloKakao(KakaoID, HelloGhostID);
    }
}
