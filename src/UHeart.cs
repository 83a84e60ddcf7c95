/*
 * Splits one health rate across several heart sliders, each animated by its own UGaugeDirect.
 */
using UnityEngine;
using System.Collections.Generic;

public class UHeart : MonoBehaviour 
{
	int HeartBox = 0;

	List<UISlider> SliderList = new List<UISlider>();

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	public void Init( int Heart )
	{
		HeartBox = Heart;

		UISlider[] sliders = gameObject.GetComponentsInChildren<UISlider>();

		// The first Heart sliders in child order are shown and used; the rest are hidden.
		int index = 1;
		foreach( UISlider slider in sliders )
		{
			if( HeartBox >= index )
			{
				slider.gameObject.SetActive( true );
				SliderList.Add( slider );
			}
			else
			{
				slider.gameObject.SetActive( false );
			}

			index++;
		}
	}

	public void SetValue( float rate )
	{
		if( SliderList.Count == 0 )
		{
			return;
		}

		float per = 1.0f / HeartBox;

		for( int i = 0; i < HeartBox; i++ )
		{
			UGaugeDirect gauge = SliderList[i].GetComponent<UGaugeDirect>();

			// Each heart covers 1/HeartBox of the rate, scaled so that a full share equals 1. With
			// 3 hearts at 0.5, the sliders get 1, 0.5 and -0.5.
			float value = Mathf.Min( 1.0f, (rate - per * i) * HeartBox );

			gauge.SetGauge(value);
		}
	}
}
