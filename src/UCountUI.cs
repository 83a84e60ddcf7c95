/*
 * Countdown shown while the game is frozen. Init sets timeScale to 0 and a deadline in unscaled
 * time. Update shows the remaining seconds and, at the deadline, restores time, ends the wave
 * camera effect, clears the player's wait flag and hides itself.
 */
using UnityEngine;

public class UCountUI : MonoBehaviour {

	public bool bInit;
	private float Count_Time;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!bInit) {
			return;		
		}

		if (Count_Time <= RealTime.time) {
			bInit = false;
			Time.timeScale = 1.0f;

			if( null != GameStageManager.Instance.Get_WaveManager ){
				GameStageManager.Instance.Get_WaveManager.endCameEffect();
			}

			Global.GetPlayerActor().isCountWait = false;

			NGUITools.SetActive( gameObject, false );
		} else {
			// Adding 0.5 before truncating rounds to the nearest second: 2.6 s left shows 3, and
			// 2.4 s shows 2.
			float time = Count_Time - RealTime.time + 0.5f;
			UILabel sprite = GetComponent<UILabel>();

			sprite.text = ((int)time).ToString();
		}
	}

	public void Init( float t ){
		Time.timeScale = 0.0f;
		Count_Time = RealTime.time + t;
		bInit = true;
		// Called at once so the label shows the count before the next frame.
		Update ();
	}
}
