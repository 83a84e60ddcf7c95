/*
 * Holds an indexed list of message strings on a scene component. SharedManager searches the scene
 * with FindObjectOfType on every access and adds a new GameObject with the component when none is
 * found.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameMessageStringManager : MonoBehaviour
{
    //--------------------------------------------------------
	// 여기 접근하지 않기
    private static GameMessageStringManager instance;

    public List<string> MessageList = new List<string>();

    public static GameMessageStringManager SharedManager
    {
        get
        {
			instance = FindObjectOfType(typeof(GameMessageStringManager)) as GameMessageStringManager;
			if (null == instance) 
			{
				GameObject newObjFrameManager = new GameObject("GameMessageStringManager");
				instance = newObjFrameManager.AddComponent(typeof(GameMessageStringManager)) as GameMessageStringManager;
			}

			return instance;
        }
    }

    public string GetMessageString(int index)
    {
        // Throws ArgumentOutOfRangeException for an index outside MessageList.
        return MessageList[index];
    }
}
