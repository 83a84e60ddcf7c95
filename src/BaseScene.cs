// Base of the scene controllers (SceneGame, SceneLoad, SceneLobby, SceneLobbyCommon, SceneLogin).
using UnityEngine;

public class BaseScene : MonoBehaviour
{
	// A scene is not started as soon as it is loaded (see SceneLogin.Init): the script stays
	// disabled until the scene enables it.
	void Awake()
	{
		enabled = false;
	}
}
