/*
 * Makes the response handler a single component on its own GameObject, created on first access
 * through Instance and kept across scene loads by DontDestroyOnLoad.
 */
using System.Collections.Generic;

using UnityEngine;
using Protocol ;
using Newtonsoft.Json ;

public partial class GameNetRecvWrapperManager : MonoBehaviour
{
    #region Singletone
    private static GameNetRecvWrapperManager instance = null;

    private GameNetRecvWrapperManager()
    {
    }

    public static GameNetRecvWrapperManager Instance
    {
        get
        {
            // Later accesses return the stored component; only the first one builds the
            // GameObject.
            if (null == instance)
            {
                GameObject resourceObject = new GameObject("GameNetRecvWrapperManager");
                instance = resourceObject.AddComponent<GameNetRecvWrapperManager>();
                DontDestroyOnLoad(resourceObject);
            }
            return instance;
        }
    }
    #endregion

    #region UserData
    List<string> m_aryuse = new List<string>();
    #endregion
}
