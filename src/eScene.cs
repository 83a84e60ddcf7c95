// Scenes a frame loads (SceneData.SceneInfo names them); SCENE_NONE = 0 is the default frame argument.
public enum eScene
{
	SCENE_NONE = 0,
	SCENE_PROMOTE,
	SCENE_LOGIN,
	SCENE_LOBBY,
	SCENE_LOAD
}
