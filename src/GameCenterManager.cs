/*
 * Lazily created singleton that signs the player in through Unity's Social API and passes the
 * result on to the game's network flow.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameCenterManager
{
	
	static GameCenterManager instance;

	public static GameCenterManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new GameCenterManager();
			}
			return instance;
		}
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
	public void Init()
	{
		this.Login();
	}

	public void Login()
	{
		Social.localUser.Authenticate(ProcessAuthentication);
	}

	/// <summary>
	/// On success it stores the user's ID and name in the current player info and saves the login
	/// type, then sends an auth request if the saved SendAuth flag is true, or otherwise a join
	/// request with the ID; the wait indicator is hidden in both outcomes.
	/// </summary>
	void ProcessAuthentication(bool success)
	{
		if (success)
		{
			// 로그인한 사용자 ID 저장!
			Global.CurrentPlayerInfo.kakaoID = Social.localUser.id;
			Global.CurrentPlayerInfo.kakaoLocalName = Social.localUser.userName;
			string key = "login_type";
			GameDataSerializeManager.SetString(key, "login_type_apple");
			if (GameDataSerializeManager.GetBool("SendAuth", false))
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
			Debug.Log("Failed to authenticate");
		}
		WaitNetworkManager.Instance.Hide();
	}
	public void Logout()
	{
	}
}
