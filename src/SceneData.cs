/*
 * Maps scene ids to scene names for loading; reading an id with no entry throws
 * KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneData
{
	public static Dictionary<eScene, string> SceneInfo = new Dictionary<eScene, string>
	{
			{ eScene.SCENE_PROMOTE,		"PromoteScene"		},
			{ eScene.SCENE_LOGIN,		"LoginScene"		},
			{ eScene.SCENE_LOBBY,		"LobbyScene"		},
			{ eScene.SCENE_LOAD,		"LoadScene"			},
	};
}
