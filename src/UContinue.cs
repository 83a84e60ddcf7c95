/*
 * Handles the choice after death. Contine hides the panel, destroys the sword actor, sets the next
 * equip to character 1101, revives the player and sets timeScale back to 1. EndGame flags game
 * over, notifies the game scene, hides the panel and sets timeScale back to 1.
 */
using UnityEngine;

public class UContinue : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void _Contine(){

		NGUITools.SetActive(gameObject, false);

		Destroy( Global.CurrentGameResult.SwordActor.gameObject );
		Global.CurrentGameResult.nextEquip = DBC_Attribute_Char.GetById( 1101 );
		Global.CurrentGameResult.SwordActor = null;
		Global.CurrentGameResult.IsSwordActive( false );

		Global.GetPlayerActor().RebrithCharacter ();
		Global.CurrentGameResult.Rebirth();

		Time.timeScale = 1;
	}

	void _EndGame(){  // 게임을 종료한다.
		GameStageManager.Instance.IsGameStart = false;
		if (null != GameStageManager.Instance.SceneGameScript) {
			GameStageManager.Instance.SceneGameScript.OnPlayerDie();
		}
		GameStageManager.Instance.IsGameOver = true;
		
		NGUITools.SetActive(gameObject, false);

		Time.timeScale = 1;
		// Scheduled after timeScale is back to 1, since Invoke waits in scaled time; the target
		// method is empty.
		Invoke ("GameResultUI", 2.0f);
	}

	void GameResultUI(){

	}

	public void Contine(){
		_Contine();
	}

	public void EndGame(){
		_EndGame();
	}
}
