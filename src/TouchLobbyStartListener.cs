/*
 * On wake, sets the ScreenTouchLabel child's text from the UI text table. TouchDown stays
 * subscribed to EasyTouch touch-down events only while the component is enabled.
 */
using UnityEngine;

public class TouchLobbyStartListener : UnityEngine.MonoBehaviour
{
	void Awake()
	{
		Init();
	}
	
	void Init()
	{
		UILabel[] labelArry = GetComponentsInChildren<UILabel>();
		foreach(UILabel label in labelArry)
		{
			string label_name = label.name;

			switch(label_name)
			{
				case "ScreenTouchLabel":
					label.text = Global.GetUIText(Type_UIText.TITLE_08);
					break;
			}
		}
	}
	
	
	
	void OnEnable()
	{
		SubScriptEvent();
	}
	
	void OnDisable()
	{
		UnsubScriptEvent();
	}

	void OnDestroy()
	{
		UnsubScriptEvent();
	}
	
	void SubScriptEvent()
	{
		EasyTouch.On_TouchDown += TouchDown;
	}
	
	void UnsubScriptEvent()
	{
		// Removing a handler that is not attached does nothing, so calling this from both
		// OnDisable and OnDestroy raises no error.
		EasyTouch.On_TouchDown -= TouchDown;
	}
	
	void TouchDown(Gesture gesture)
	{
	}

}
