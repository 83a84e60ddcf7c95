using UnityEngine;

/// <summary>
/// Minimap door button; the select message forwards its index to the stage manager.
/// </summary>
public class UMinimapDoor : MonoBehaviour 
{
	public int DoorIndex;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnSelectMinimapDoor()
	{
		GameStageManager.Instance.OnMiniMapSelectMoveRoom(DoorIndex);
	}
}
