/*
 * Signs the player in through Google Play Games and then starts the server handshake. Init checks
 * whether Social.localUser is already authenticated. If so, it copies the Play Games user ID into
 * Global.CurrentPlayerInfo.kakaoID and sends SendAuth or SendJoin according to the shared SendAuth
 * flag. Otherwise it calls Login, which activates the platform and authenticates asynchronously
 * before taking the same steps.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GameGooglePlayManager
{
    //--------------------------------------------------------
    private static GameGooglePlayManager m_Instance = null;

	/// <summary>
	/// True from Activate until the Authenticate callback runs. A Login call in that window only
	/// hides the wait indicator.
	/// </summary>
	private bool m_isAuthenticate = false;

    // Singleton object
    public static GameGooglePlayManager Machine
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = new GameGooglePlayManager();
            }

            return m_Instance;
        }
    }

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	///<summary>
	///GooglePlay 초기화 함수
	///서버로부터 kakaoID 정보를 초기화 합니다.
	///</summary>
	public void Init ()
	{
		if (Social.localUser.authenticated)
		{
			WaitNetworkManager.Instance.Hide();

			//kakaoID정보 초기화
			Global.CurrentPlayerInfo.kakaoID=((GooglePlayGames.PlayGamesPlatform)Social.Active).GetUserId();
			if(GameDataSerializeManager.GetBool("SendAuth")==true)
			{
				GameNetSendWrapperManager.Instance.SendAuth();
			}
			else{
				GameNetSendWrapperManager.Instance.SendJoin(Global.CurrentPlayerInfo.kakaoID);
			}
		}
		else
		{
			Login ();
		}

	}

	///<summary>
	///GooglePlay 로그인 처리
	///GooglePlay 로그인하고 서버에 kakaoID 정보를 초기화합니다.
	///</summary>
	public void Login()
	{	
		if (m_isAuthenticate == true)
		{
			WaitNetworkManager.Instance.Hide();
		}
		else
		{			
			PlayGamesPlatform.Activate();
			m_isAuthenticate = true;
			
			Social.localUser.Authenticate((bool success) => {
			// handle success or failure
				
				WaitNetworkManager.Instance.Hide();
				// Cleared on both success and failure, so a failed attempt can be retried with
				// another Login call.
				m_isAuthenticate = false;
				
				if (success == true)
				{
                    string key = "login_type";
                    // Saved with SetString, so the key is shared across accounts. It is written
                    // before kakaoID is assigned on the next line.
                    GameDataSerializeManager.SetString(key, "login_type_gogleplay");

                    //kakaoID정보 초기화
                    Global.CurrentPlayerInfo.kakaoID=((GooglePlayGames.PlayGamesPlatform)Social.Active).GetUserId();
					// The SendAuth flag is read from the bare key, so every account on the device
					// takes the same branch.
					if(GameDataSerializeManager.GetBool("SendAuth")==true)
					{
						GameNetSendWrapperManager.Instance.SendAuth();
					}
					else{
						GameNetSendWrapperManager.Instance.SendJoin(Global.CurrentPlayerInfo.kakaoID);
					}
				}
			});
		}
	}

	public void Logout()
	{
		//GooglePlay(로그아웃)
		((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut ();
	}
}
