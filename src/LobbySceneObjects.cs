// Stand-in for lobby scene objects the scripts reach but do not declare: the 3D camera rig, and the screen
// manager and stage buttons of card-mission screens that this lobby does not have.
using UnityEngine;

/// <summary>
/// The lobby's 3D camera rig (SceneLobby._Ui3DCameraRoot); dialogs put its camera back to the default view.
/// </summary>
public class Ui3DCameraRoot : MonoBehaviour
{
	public Ui3DCameraAni _Ui3DCameraAni;
}

/// <summary>
/// A moving part of the camera rig: it keeps the pose it starts with and goes back to it.
/// </summary>
public class Ui3DCameraAni : MonoBehaviour
{
	public Ui3DCameraAni _CameraAni01;
	public Ui3DCameraAni _CameraTween01;

	Vector3 mDefaultPosition;
	Quaternion mDefaultRotation;

	void Awake()
	{
		mDefaultPosition = transform.localPosition;
		mDefaultRotation = transform.localRotation;
	}

	public void Reset()
	{
		transform.localPosition = mDefaultPosition;
		transform.localRotation = mDefaultRotation;
	}
}

/// <summary>
/// The screen manager of card-mission screens (SceneLobby.mLobbyScreenManager). This lobby has none of those
/// screens, so the scene leaves it empty and the rank reward skips their refresh.
/// </summary>
public class LobbyScreenManager
{
	public LobbyCardScreen mDdarukuhScreen;
	public LobbyCardScreen mOkhweolScreen;
}

/// <summary>
/// A card-mission screen or its part (also SceneLobby.StageButtons); none exists in this lobby.
/// </summary>
public class LobbyCardScreen
{
	public LobbyCardScreen mCombinationScreen;
	public LobbyCardScreen mOkhweolMission;

	public void RefreshCombineCardCount()
	{
	}

	public void RefreshCardButton()
	{
	}

	public void UpdateMission()
	{
	}
}
