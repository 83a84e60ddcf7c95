/*
 * Lobby tile for the day-of-week act. It caches the SceneLobby component, found by object name,
 * and hides its foreground object each time it is enabled. On selection it finds the world row
 * whose SpawnTableType matches Global.GetDayOfWeekValue(), stores that row's ID as the selected
 * world index, and asks the lobby to open the day-of-week stage screen.
 */
using UnityEngine;
using System.Linq;
using Protocol;



public class UDayofWeekItem : MonoBehaviour 
{
	public GameObject ForegroundObject;
	
	private int _nActIndex;
	
	private SceneLobby _scriptSceneLobby = null;
	
	//-------------------------------------
	// Core Fuction
	//-------------------------------------
	
	void Awake ()  { this.AwakeInit(); }
	
	void AwakeInit() { this.InitObject(); }
	
	void Init()	{ this.InitObject(); }
	
	void SetInfo() { this.OnEnableInit(); }
	
	void OnEnable() { this.OnEnableInit(); }
	
	// Update is called once per frame
	void Update () { }
	
	//...................................
	// Event Fuction
	//...................................
	public void OnSelectActButton()
	{
		// Selection is ignored until the player's stage list holds at least 5 entries.
		if(5 <= PlayerInfo.Instance.playerSTageList.Count)
		{
			this.SelectAct();
		}
	}
	public void OnResultCharacterStore(bool result) { this.ResultCharacterStore(result); }
	
	//-------------------------------------
	// Inner Fuction
	//-------------------------------------
		
	private void InitObject()
	{
		GameObject sceneLobby = GameObject.Find("SceneLobby");
	
		if (null != sceneLobby)
		{
			_scriptSceneLobby = sceneLobby.GetComponent<SceneLobby>() as SceneLobby;
		}
	}
		
	private void OnEnableInit()
	{
		NGUITools.SetActive(ForegroundObject, false);
	}
	
	private void SelectAct()
	{
		int nStageTableType = Global.GetDayOfWeekValue(); 
	
		DBC_Attribute_World worldDesignData = DBC_Attribute_World.First(d => d.SpawnTableType == (int)nStageTableType);

		if(null != worldDesignData)
		{							
			// The index is kept on this tile and copied into PlayerInfo, which is where
			// UDayofWeekStage.SetInfo reads it back.
			_nActIndex = (int)worldDesignData.ID;
			PlayerInfo.Instance.selectWorldIndex = _nActIndex;
			
			// _scriptSceneLobby is set only when an object named SceneLobby existed at Awake.
			_scriptSceneLobby.OpenDayofWeekStage();
		}
	}
	
	void ResultCharacterStore(bool result)
	{
		if (result)
		{
			// Only a true result opens the lobby's character list; false does nothing.
			_scriptSceneLobby.OnCharacterListOpen();
		}
	}
}
