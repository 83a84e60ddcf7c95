/*
 * Static wrappers over Unity PlayerPrefs for typed reads and writes. The UserID variants put
 * Global.CurrentPlayerInfo.kakaoID in front of the key when it is non-empty, so each signed-in
 * account keeps its own values. The plain variants use the key unchanged, so those values are
 * shared by every account on the device. Each setter calls Save right after writing, and each
 * getter checks HasKey first and returns the supplied default when the key is absent.
 */
using UnityEngine;
using System;

public class GameDataSerializeManager
{
    // 저장
    public static void Save()
    {
        // Flushes PlayerPrefs to disk. Because every setter calls this, each single write is
        // persisted at once, at the cost of one disk write per value.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Key 지우기
    /// </summary>
    /// <param name="strKey"></param>
    public static void ClearData(string strKey)
	{
        // Deletes the key exactly as given, with no account prefix. While an account ID is set, it
        // cannot remove values written by the UserID setters.
        string key = strKey;
        PlayerPrefs.DeleteKey(key);
	}

    /// <summary>
    /// Key DeleteKeyUserID 지우기
    /// </summary>
    /// <param name="strKey"></param>
    public static void DeleteKeyUserID(string strKey)
    {
        string key = string.Empty;
        // The prefix depends on kakaoID at the moment of the call, with no separator. For example,
        // ID "123" and key "Count" give "123Count". A value written while the ID was null or empty
        // sits under the bare key and is not found once an ID is set.
        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.kakaoID))
        {
            key = Global.CurrentPlayerInfo.kakaoID + strKey;
        }
        else
        {
            key = strKey;
        }

        PlayerPrefs.DeleteKey(key);
    }

    /// <summary>
    /// ALL Key 삭제
    /// </summary>
	public static void DeleteAll()
	{
        // Removes every PlayerPrefs entry, both prefixed and shared, for all accounts on the
        // device.
        PlayerPrefs.DeleteAll();
	}
    
    /// <summary>
    /// Key 있는지 여부
    /// </summary>
    /// <param name="strKey"></param>
    /// <returns></returns>
    public static bool HasKeyUserID(string strKey)
    {
        string key = string.Empty;
        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.kakaoID))
        {
            key = Global.CurrentPlayerInfo.kakaoID + strKey;
        }
        else
        {
            key = strKey;
        }

        // Answers for the prefixed key only, so a shared value stored under the bare key reports
        // false while an ID is set.
        return PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// Key 있는지 여부
    /// </summary>
    /// <param name="strKey"></param>
    /// <returns></returns>
    public static bool HasKey(string strKey)
    {
        // Checks the bare key, which matches values written by the plain setters.
        string key = strKey;
        return PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// string 값 저장
    /// </summary>
    /// <param name="strKey"></param>
    /// <param name="data"></param>
    public static void SetStringUserID(string strKey, string data)
	{
        string key = string.Empty;
        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.kakaoID))
        {
            key = Global.CurrentPlayerInfo.kakaoID + strKey;
        }
        else
        {
            key = strKey;
        }

        PlayerPrefs.SetString(key, data);

        GameDataSerializeManager.Save();
	}

    /// <summary>
    /// string 값 얻기
    /// </summary>
    /// <param name="strKey"></param>
    /// <returns></returns>
    public static string GetStringUserID(string strKey, string defaultValue = "")
    {
        // userid 가 붙어있지 않다면 붙이지 않는다.
        string key = string.Empty;
        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.kakaoID))
        {
            key = Global.CurrentPlayerInfo.kakaoID + strKey;
        }
        else
        {
            key = strKey;
        }

        string resout = defaultValue;
		// When the key is missing, defaultValue is returned untouched.
		if (PlayerPrefs.HasKey (key)) 
		{
			resout = PlayerPrefs.GetString(key, defaultValue);
		} 

		return resout;
    }

    /// <summary>
    /// int 값 저장
    /// </summary>
    /// <param name="strKey"></param>
    /// <param name="data"></param>
    public static void SetIntUserID(string strKey, int data)
    {
        string key = string.Empty;
        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.kakaoID))
        {
            key = Global.CurrentPlayerInfo.kakaoID + strKey;
        }
        else
        {
            key = strKey;
        }

        PlayerPrefs.SetInt(key, data);

        GameDataSerializeManager.Save();
    }

    /// <summary>
    /// int 값 얻기
    /// </summary>
    /// <param name="strKey"></param>
    /// <returns></returns>
    public static int GetIntUserID(string strKey, int defaultValue=0)
    {
        string key = string.Empty;
        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.kakaoID))
        {
            key = Global.CurrentPlayerInfo.kakaoID + strKey;
        }
        else
        {
            key = strKey;
        }

        int resout = defaultValue;
		// A value stored by SetInt under the bare key is not seen here while an ID is set; both
		// methods agree only when the ID is empty.
		if (PlayerPrefs.HasKey(key)) 
		{
			resout = PlayerPrefs.GetInt(key, defaultValue);
		} 
        return resout;
	}

    /// <summary>
    /// float 값 저장
    /// </summary>
    /// <param name="strKey"></param>
    /// <param name="data"></param>
    public static void SetFloatUserID(string strKey, float data)
    {
        string key = string.Empty;
        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.kakaoID))
        {
            key = Global.CurrentPlayerInfo.kakaoID + strKey;
        }
        else
        {
            key = strKey;
        }

        PlayerPrefs.SetFloat(key, data);

        GameDataSerializeManager.Save();
    }

    /// <summary>
    /// float 값 얻기
    /// </summary>
    /// <param name="strKey"></param>
    public static float GetFloatUserID(string strKey, float defaultValue = 0.0f)
    {
        string key = string.Empty;
        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.kakaoID))
        {
            key = Global.CurrentPlayerInfo.kakaoID + strKey;
        }
        else
        {
            key = strKey;
        }

        float resout = defaultValue;
		if(PlayerPrefs.HasKey(key))
		{
			resout = PlayerPrefs.GetFloat(key, defaultValue);
		}
        return resout;
    }

	
	/// <summary>
    /// bool 값 저장
    /// </summary>
    /// <param name="strKey"></param>
    /// <param name="data"></param>
    public static void SetBoolUserID(string strKey, bool data)
    {	
        string key = string.Empty;
        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.kakaoID))
        {
            key = Global.CurrentPlayerInfo.kakaoID + strKey;
        }
        else
        {
            key = strKey;
        }

        // Convert.ToInt32 stores true as 1 and false as 0.
        PlayerPrefs.SetInt(key, System.Convert.ToInt32(data));

        GameDataSerializeManager.Save();
    }

    /// <summary>
    /// bool 값 얻기
    /// </summary>
    /// <param name="strKey"></param>
    public static bool GetBoolUserID(string strKey, bool defaultValue = false)
    {
        string key = string.Empty;
        if (!string.IsNullOrEmpty(Global.CurrentPlayerInfo.kakaoID))
        {
            key = Global.CurrentPlayerInfo.kakaoID + strKey;
        }
        else
        {
            key = strKey;
        }
		
        bool resout = defaultValue;
		if(PlayerPrefs.HasKey(key))
		{
			// Any nonzero stored int reads back as true. An int written with SetIntUserID under
			// the same key, such as 5, would therefore read as true.
			resout = System.Convert.ToBoolean(PlayerPrefs.GetInt(key, System.Convert.ToInt32(defaultValue)));
		}

        return resout;
    }

    /// <summary>
    /// Shared bool that ignores the account ID. The sign-in managers read the SendAuth flag through
    /// GetBool, so that flag is the same for every account.
    /// </summary>
    public static void SetBool(string strKey, bool data)
    {
        string key = strKey;

        PlayerPrefs.SetInt(key, System.Convert.ToInt32(data));

        GameDataSerializeManager.Save();
    }

    public static bool GetBool(string strKey, bool defaultValue = false)
    {
        string key = strKey;

        bool resout = defaultValue;
        if (PlayerPrefs.HasKey(key))
        {
            // Same int-to-bool rule as GetBoolUserID: 0 is false and any other value is true.
            resout = System.Convert.ToBoolean(PlayerPrefs.GetInt(key, System.Convert.ToInt32(defaultValue)));
        }

        return resout;
    }

    /// <summary>
    /// string 값 저장
    /// </summary>
    /// <param name="strKey"></param>
    /// <param name="data"></param>
    public static void SetString(string strKey, string data)
    {
        // Uses the bare key, so this value is visible to every account and to GetString only, not
        // to GetStringUserID while an ID is set.
        string key = strKey;

        PlayerPrefs.SetString(key, data);

        GameDataSerializeManager.Save();
    }

    /// <summary>
    /// string 값 얻기
    /// </summary>
    /// <param name="strKey"></param>
    /// <returns></returns>
    public static string GetString(string strKey, string defaultValue="")
    {
        string key = strKey;

        string resout = defaultValue;
        if (PlayerPrefs.HasKey(key))
        {
            resout = PlayerPrefs.GetString(key, defaultValue);
        }

        return resout;
    }

    /// <summary>
    /// Unprefixed int, shared by every account on the device.
    /// </summary>
    public static void SetInt(string strKey, int data)
    {
        string key = strKey;

        PlayerPrefs.SetInt(key, data);

        GameDataSerializeManager.Save();
    }

    /// <summary>
    /// Shared counterpart of GetIntUserID. It reads the key unchanged, so values written by
    /// SetIntUserID under an account prefix are not visible here.
    /// </summary>
    public static int GetInt(string strKey, int defaultValue = 0)
    {
        string key = strKey;

        int resout = defaultValue;
        if (PlayerPrefs.HasKey(key))
        {
            resout = PlayerPrefs.GetInt(key, defaultValue);
        }

        return resout;
    }
}
