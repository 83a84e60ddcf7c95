/*
 * Animates a sprite's fillAmount from its current value to a new target over direct_time seconds.
 * SetGauge fixes a constant speed from the gap, Update steps the fill by unscaled frame time, and
 * the fill snaps to the target once the time is used up.
 */
using UnityEngine;

public class UBossGaugeDirect : MonoBehaviour {

	UISprite Passive;
	public float direct_time = 2.0f; // 2초.

	float speed;
	public float start_value = 1.0f;
	float latest_value  = 1.0f;
	float time = 0;
	bool start;

	void InitData() {
		Passive = GetComponent<UISprite>();
	}

	void UpdateData() {
		if( null == Passive ){
			return;
		}

		if (!start) {
			return;		
		}

		// Stops stepping when the fill already equals the target, for example when there is no
		// gap.
		if( Passive.fillAmount == latest_value ){
			return;
		}

		time += RealTime.deltaTime;
		Passive.fillAmount -= speed * RealTime.deltaTime;

		if (time >= direct_time) {
			Passive.fillAmount = latest_value;
			start = false;
		}
	}

	void _Start( float rate){
		if (null == Passive) {
			Passive = GetComponent<UISprite>();
		}

		float prevAmount= Passive.fillAmount;

		latest_value = rate;
		float gapAmount =(prevAmount - latest_value);
		// Example: fill 1.0 to target 0.4 over 2 s gives a speed of 0.3 per second; a target above
		// the fill gives a negative speed, so the fill rises.
		speed = gapAmount / direct_time;
		time = 0;

		start = true;

		UpdateData();
	}

	// Use this for initialization
	void Awake () {
		InitData();
	}
	
	// Update is called once per frame
	void Update () {
		UpdateData();	
	}

	public void SetGauge( float rate) {
		_Start( rate );
	}
}
