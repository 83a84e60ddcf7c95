// Base of the scene controllers (SceneGame, SceneLoad, SceneLobby, SceneLobbyCommon, SceneLogin).
using UnityEngine;

public class BaseScene : MonoBehaviour
{
}
