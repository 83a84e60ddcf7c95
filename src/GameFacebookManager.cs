using UnityEngine;

/// <summary>
/// Plain singleton, not a MonoBehaviour, so Start and Update below are never called by Unity.
/// </summary>
public class GameFacebookManager
{
    //--------------------------------------------------------
    private static GameFacebookManager m_instance = null;

    // Singleton object
	public static GameFacebookManager Machine
    {
        get
        {
            if (null == m_instance)
            {
                m_instance = new GameFacebookManager();
            }

            return m_instance;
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

	// The first step to using the Facebook SDK is to initialize it. 
	// Once the SDK finishes the initialization process it will call the OnInitComplete method.
	public void Init ()
	{
		// OnInitComplete runs asynchronously once the SDK is ready; sign-in continues from there.
		FB.Init(OnInitComplete, OnHideUnity);
	}
	
	// Once FB.Init() completes this method will be called.
	// If the person is not logged in yet, FB.Login is called to show the login dialog. 
	public void OnInitComplete()
	{
		if (FB.IsLoggedIn)
		{
			WaitNetworkManager.Instance.Hide();

            // Login type is stored under the bare key, where the login and logout read it, whoever
            // the previous user was.
            string key = "login_type";
            GameDataSerializeManager.SetString(key, "login_type_facebook");

			Global.CurrentPlayerInfo.kakaoID=FB.UserId;
			Global.CurrentPlayerInfo.kakaoLocalName=FB.UserName;
			// SendAuth is a device-wide flag: when set, reconnect to the app server instead of
			// sending a fresh login request.
			if(GameDataSerializeManager.GetBool("SendAuth"))
			{
                GameNetSendWrapperManager.Instance.SendAuth();
            }
			else
			{
				GameNetSendWrapperManager.Instance.SendJoin(Global.CurrentPlayerInfo.kakaoID);
			}
		}
		else
		{
			Login();
		}
    }

	// Called when the Facebook SDK has shown/hidden itself.
	private void OnHideUnity(bool isGameShown)
	{
		WaitNetworkManager.Instance.Hide();
        Debug.Log("Is game showing? " + isGameShown);
	}

	// Once we've got this far we can login. 
	public void Login()
	{
		// Requests the single "user_about_me" permission; LoginCallback handles error, cancel and
		// success.
		FB.Login("user_about_me", LoginCallback);
	}

	private void LoginCallback(FBResult result)
	{
		WaitNetworkManager.Instance.Hide();

		if (result.Error != null)
			Debug.Log("Error Response:\n" + result.Error);
		else if (!FB.IsLoggedIn)
		{
			Debug.Log("Login cancelled by Player");
		}
		else
		{
			Debug.Log("Login was successful!");

            string key = "login_type";
            GameDataSerializeManager.SetString(key, "login_type_facebook");

            Global.CurrentPlayerInfo.kakaoID=FB.UserId;
			Global.CurrentPlayerInfo.kakaoLocalName=FB.UserName;
			if(GameDataSerializeManager.GetBool("SendAuth"))
			{
				GameNetSendWrapperManager.Instance.SendAuth();
			}
			else
			{
				GameNetSendWrapperManager.Instance.SendJoin(Global.CurrentPlayerInfo.kakaoID);
			}
		}
	}

	public void Logout()
	{
		FB.Logout();
	}
}
