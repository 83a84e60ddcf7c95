/*
 * When its tween ends, removes this label from SceneGame's list and returns it to the main pool.
 */
using UnityEngine;

public class UInfoLabel : MonoBehaviour
{
	public void TweenEnd()
	{
		GameObject go = GameObject.Find ("SceneGame");
		if( null != go )
		{
			SceneGame sceneGame = go.GetComponent<SceneGame>();
			if( null != sceneGame )
			{
				sceneGame.Infomation_Labels.Remove( gameObject );
			}
		}

		GamePoolManager.Instance.MainPool.Despawn (transform);
	}
}
