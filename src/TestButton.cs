/*
 * Hides its own object on start; when clicked, makes the player actor immortal, runs the game ten
 * times faster and adds ten event items.
 */
using UnityEngine;

public class TestButton : MonoBehaviour {
	
	void AllOff()
	{
		NGUITools.SetActive(this.gameObject , false);
	}
	
	
	void Update()
	{	
				
	}
	
	void Start () {
		AllOff();
	}
	
	public void OnClick()
	{	
		Global.GetPlayerActor().ImortalTime = 99999.0f;
		Global.GetPlayerActor().imortal = true;    
	
		Time.timeScale = 10.0f;
		
		
		for(		int  i = 0 ; i < 10; ++i)
		{
			Global.CurrentGameResult.AddEventItem();
		}
	}
}
