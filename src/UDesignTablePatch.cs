/*
 * Design-table patch screen. It sets its name label to localized text at Awake and, each frame,
 * turns EffctSprite around its Z axis when one is assigned.
 */
using UnityEngine;

public class UDesignTablePatch : MonoBehaviour 
{
	public GameObject EffctSprite;
	
	//..............................
	// Effect
	private float _EffectSpeed	= 360.0f;
	
	//-------------------------------------
	// Core Function
	//-------------------------------------
	
	void Awake()	{ this.AwakeInit(); }
	
	void AwakeInit() { this.InitText(); }
	
	void Init() { this.InitText(); }
	
	void Start () { }
	
	void Update() 
	{
		this.UpdateEffect();	
	}
	
	private void UpdateEffect()
	{
		if(null == EffctSprite)
		{
			return;
		}
		
		// Speed 360 scaled by deltaTime/10 gives 36 degrees per second, so one full turn takes 10
		// seconds.
		EffctSprite.gameObject.transform.Rotate(0, 0, -_EffectSpeed * (Time.deltaTime / 10.0f));
	}
	
	private void InitText()
	{
		UILabel[] labelList = this.GetComponentsInChildren<UILabel>(true);

		for(int i = 0; i < labelList.Length; ++i)
		{
			string szName = labelList[i].name;
			switch(szName)
			{
			case "NameLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.UI_TEXT_19);
				break;
			}
		}
	}
}
