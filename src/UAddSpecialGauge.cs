/*
 * Shows or hides every child sprite of a gauge one second after SetOn, and passes rates on to a
 * UGaugeDirect on the same object.
 */
using UnityEngine;

public class UAddSpecialGauge : MonoBehaviour {
 
	public	bool		ShowState
	{
		get { return bShowState; }
		set { bShowState = value; }
	}
	
	private bool bShowState = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//활성화 상테만을 바꿔준다. 
	public	void	SetOn(bool on)
	{
		ShowState = on; 
		// The sprites read ShowState when the delayed call fires, so a later SetOn within that
		// second decides the result.
		Invoke("OnSprite" , 1.0f);
	}
	
	private	void	OnSprite()
	{
		UISprite[] objs = this.GetComponentsInChildren<UISprite>();
		
		foreach(UISprite sprite in objs)
		{
			sprite.enabled = ShowState;
		}
	}
	
	//실제 레이드를 바꿔준다.
	public	void	SetRate(float rate)
	{
		UGaugeDirect temp =  this.GetComponent<UGaugeDirect>();
		
		if( null == temp)
			return;
		
		temp.SetGauge(rate);	
	}
	
	/// <summary>
	/// Reads 0 while hidden or when there is no UISlider; otherwise it returns the slider's value.
	/// </summary>
	public	float	GetRate()
	{
		if( false == bShowState)
			return 0.0f;
		
		UISlider slider =  this.GetComponent<UISlider>();
		
		if( null == slider)
			return 0.0f;
		
		return slider.value;
	}
}
