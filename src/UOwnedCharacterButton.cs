/*
 * Button for one owned character. SetInfo stores the character data, sets its icon, and shows the
 * selection sprite when this character is the player's current one. Clicking sends a select
 * request through the network wrapper unless the character is already current.
 */
using UnityEngine;

public class UOwnedCharacterButton : MonoBehaviour
{

	//-------------------------------------------------------------
	#region UNITY INSPECTOR
	public GameObject SelectSpriteObject;
	public UISprite CharSprite;
	#endregion UNITY INSPECTOR
        
	// -------------------------------------------------------------

	//----------------------------------

	private ClientCharacterData m_charData;

	//----------------------------------

	void Start()
	{
		Init();	
	}

	void Update()
	{
	}

	// -------------------------------------------------------------
	public void SetInfo(ClientCharacterData charData)
	{
		m_charData = charData;
		// The data is stored even when null, but the method returns before the sprite or the
		// selection marker is touched.
		if (null == m_charData)
		{
			return;
		}

		Global.SetSpriteName(CharSprite, m_charData.CharacterData.Icon_Name2);

		SetSelect();
	}
	public void SetSelect()
	{
		// The current character is matched by character ID, not by object identity.
		if (Global.CurrentPlayerInfo.GetCurrentCharacter().CharacterData.ID == m_charData.CharacterData.ID)
		{
			NGUITools.SetActive(SelectSpriteObject, true);
		}
		else
		{
			NGUITools.SetActive(SelectSpriteObject, false);
		}
	}

	// -------------------------------------------------------------
	public void OnSelectCharacter()
	{
		// No request is sent for the already-current character. The marker changes only when
		// SetSelect is called again.
		if (Global.CurrentPlayerInfo.GetCurrentCharacter().CharacterData.ID != m_charData.CharacterData.ID)
		{
			GameNetSendWrapperManager.Instance.SendSelectCharacter(m_charData.CharacterData.ID);
		}
	}

	/// <summary>
	/// Init runs on Start: it hides the marker, then recomputes it from m_charData, so m_charData
	/// must be set by then.
	/// </summary>
	void Init()
	{
		NGUITools.SetActive(SelectSpriteObject, false);
		SetSelect();
	}
}
