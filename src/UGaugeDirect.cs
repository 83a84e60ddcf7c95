/*
 * Animates an NGUI slider from its current value to a target over direct_time seconds of unscaled
 * time, then snaps it exactly to the target.
 */
using UnityEngine;

public class UGaugeDirect : MonoBehaviour {

	private UISlider mGauge;

	private float mSpeed = 0;
	public  float start_value = 1.0f;
	private float target_value = 1.0f;

	public float direct_time = 2.0f;
	private float mElapse = 0;

	private bool bDirextPlay = false;

	// Use this for initialization
	void Awake () {
		mGauge = GetComponent<UISlider>();		
	}

	void Update()
	{
		if (null == mGauge)
		{
			return;
		}

		if (bDirextPlay == false)
		{
			return;
		}

		if (mGauge.value == target_value)
		{
			return;
		}

		mElapse += RealTime.deltaTime;

		mGauge.value -= mSpeed * RealTime.deltaTime;

		if( mElapse >= direct_time )
		{
			mGauge.value = target_value;


			bDirextPlay = false;
		}
	}

	public void SetGauge(float rate)
	{
		if (null == mGauge)
		{
			mGauge = GetComponent<UISlider>();
		}

		float current_value = mGauge.value;

		target_value = rate;

		float diff = current_value - target_value;

		// A constant rate makes the move last direct_time: going from 1.0 to 0.4 over 2 s gives
		// 0.3 per second. Update subtracts this rate, so a negative diff raises the gauge.
		mSpeed = diff / direct_time;
		mElapse = 0;

		bDirextPlay = true;

		Update ();
	}
}
