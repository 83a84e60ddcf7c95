using UnityEngine;

/// <summary>
/// Persistent owner of the four top-level frames; created on first access and kept across scene
/// loads.
/// </summary>
public class GameFrameManager : MonoBehaviour {

    protected FrameFactory<GameFrameManager> m_kFrameManager = new FrameFactory<GameFrameManager>();
	// Use this for initialization

    //--------------------------------------------------------
    public GameFrameManager()
    {}

    // Singleton object
    private static GameFrameManager m_Instance = null;
    public static GameFrameManager Instance
    {
        get {
            if (null == m_Instance)
            {
                // Constructing the object here means any instance placed in a scene is not the one
                // returned.
                GameObject newObjFrameManager = new GameObject("GameFrameManager");
                m_Instance = newObjFrameManager.AddComponent<GameFrameManager>();

                m_Instance.InitFrame();

                DontDestroyOnLoad(newObjFrameManager);
            }
            return m_Instance;
        }
    }
	
    void Awake()
    {

    }

    // 초기화
    void InitFrame()
    {
		// Clears any previous registrations so re-initialisation does not register frames twice.
		m_kFrameManager.Unregister();

		GameObject promoteframe = null;
		GameObject loginframe = null;
		GameObject lobbyframe = null;
		GameObject gameframe = null;
        
		// The owner must be set before Configure so each frame is registered against this manager.
		m_kFrameManager.SetOwner(this);
        // promote
        promoteframe = new GameObject("FramePromote");
        promoteframe.transform.parent = this.transform;
        m_kFrameManager.Configure(promoteframe.AddComponent<FramePromote>()            , eFrame.FRAME_PROMOTE);

        // login
        loginframe = new GameObject("FrameLogin");
        loginframe.transform.parent = this.transform;
        m_kFrameManager.Configure(loginframe.AddComponent<FrameLogin>()                , eFrame.FRAME_LOGIN);

        // lobby
        lobbyframe = new GameObject("FrameLobby");
        lobbyframe.transform.parent = this.transform;
        m_kFrameManager.Configure(lobbyframe.AddComponent<FrameLobby>()                , eFrame.FRAME_LOBBY);
        
        // game
        gameframe = new GameObject("FrameGame");
        gameframe.transform.parent = this.transform;
        m_kFrameManager.Configure(gameframe.AddComponent<FrameGame>()                  , eFrame.FRAME_GAME);

		// Starts with no forced return frame, so the login frame follows its normal path.
		m_kFrameManager.SetForcePrevIndex(eFrame.FRAME_NONE);
    }

	public void OnApplicationQuit()
	{	
		m_kFrameManager.Unregister ();
		
        // Clearing the static lets a later access build a fresh manager instead of returning a
        // destroyed one.
        m_Instance = null;
	}

	// Update is called once per frame
	void Update () 
	{
	}

	public void ChangeFrame(eFrame frame, eScene loadScene = eScene.SCENE_NONE) 
    { 
        m_kFrameManager.ChangeFrame(frame, (int)loadScene);
	}

	// 현재 활성화된 프레임 돌려주기
	public eFrame GetFrameIndex()
	{
		return m_kFrameManager.GetFrameIndex ();
	}

	public Frame GetCurrentFrame()
	{
		return m_kFrameManager.GetCurrentFrame ();
	}

	// 예전 활성화되어 있는 프레임으로 원래대로 돌아가기
	// 프레임 돌아왔을 때 약간의 양상을 변경해야 하므로 부동성 있는 기능을 제공합니다.
	public eFrame GetPrevIndex()
	{
        return m_kFrameManager.GetPrevIndex();
	}

	// 강제로 돌아가길 원할 때 보낼 프레임 넣어주고,
	// 로그인 프레임에서 이 값이 환경변수로 있다면 로그인 프레임이 아니라
	// 이 프레임으로 프레임을 갱신합니다.
	public void SetForcePrevIndex(eFrame frame)
	{
		m_kFrameManager.SetForcePrevIndex (frame);
	}
}
