using UnityEngine;

/// <summary>
/// Button that ends the skill of a PlayerZaha player; other player types are ignored.
/// </summary>
public class UMonkButton : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Click() 
	{
		PlayerZaha parent = Global.GetPlayerActor().GetComponent<PlayerZaha> ();
		if (null == parent) {
			return;
		}
		parent.ExplodeAllCharms ();
	}
}
