/*
 * Drives the special-skill gauge: a row of gauge objects whose first child is a bright sprite
 * marking a filled point. IncreaseGauge lights points one at a time and shows the special button
 * once gaugeSize are lit. Click checks the game state, collects the lit sprites from the end of
 * the row and invokes the player's gauge skill, which drains them through SetGauge. Init resets
 * the row, while OnStartItem fills it at once and makes Start skip Init. Tanker players never get
 * the gauge, and Eri needs 3 points instead of 5.
 */
using UnityEngine;
using System.Collections.Generic;

public class USpecialGauge : MonoBehaviour 
{
	public UIButton Special_Button;
	public GameObject Gauges;
	public GameObject TimeStamp;

	bool bPlayGauges = false;

	/// <summary>
	/// Points needed to fire: 5 by default and 3 for Eri, set again in Init and OnStartItem.
	/// </summary>
	int gaugeSize = 5;

	// 스페셜 게이지
	public List<GameObject> Gauge_List = new List<GameObject>();
	// 활성화된 게이지 UI
	private List<UISprite> ActiveGauge_List = new List<UISprite>();
	
	void Start () 
	{
		if(!bPlayGauges)
			Init();
	}

	void Update () 
	{
	}

	// Use this for initialization
	public void Init () 
	{
		TimeStampEnable(false);

		if(Global.CurrentPlayerAttribute.Char.Class == (int)Type_Class.Tanker)
		{
			NGUITools.SetActive (Special_Button.gameObject, false);
			NGUITools.SetActive (Gauges, false);

			return;
		}
		gaugeSize = 5;
		if (Global.CurrentPlayerAttribute.Char.Class == (int)Type_Class.Eri) {
			gaugeSize = 3;
		}

		NGUITools.SetActive (Special_Button.gameObject, false);
		NGUITools.SetActive (Gauges, true);

		bool isEnableGauge = true;
		PlayerActor user = Global.GetPlayerActor ();
		if (null != user && user.IsProduceSkill == true)
		{
			isEnableGauge = false;	// 모욕 사용 중일때 초기화 하지 않는다.
		}

		//내 특성에 있는 스페셜포인트만큼 부터 브라이트 처리를 함.
		int nStart = 0;
		// Starting points come from the SpecialPoint artifact value, truncated to int. While the
		// player's produce skill runs, nStart stays 0 and every point starts unlit.
		if(isEnableGauge)
			nStart = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.SpecialPoint, 0f);

				
		for (int i=0; i<Gauge_List.Count; ++i) 
		{
			// Gauges past the fifth are hidden, and in each gauge the bright child is lit only for
			// indices below nStart.
			if(i >= 5)
				Gauge_List[i].gameObject.SetActive(false);

			Transform Bright_UI = Gauge_List[i].transform.GetChild (0);
			Bright_UI.gameObject.SetActive (false);
			if(i < nStart)
				Bright_UI.gameObject.SetActive (true);
		}
	}
	
	public void OnStartItem()
	{
		if (Global.CurrentPlayerAttribute.Char.Class == (int)Type_Class.Tanker)
			return;
		gaugeSize = 5;
		if (Global.CurrentPlayerAttribute.Char.Class == (int)Type_Class.Eri) {
			gaugeSize = 3;
		}
		TimeStampEnable (false);
		NGUITools.SetActive (Special_Button.gameObject, true);
		
		for (int i=0; i<Gauge_List.Count; ++i) 
		{
			Gauge_List[i].SetActive(true);
			
			Transform Bright_UI = Gauge_List[i].transform.GetChild (0);
			if(i < 5)
				Bright_UI.gameObject.SetActive (true);
			else
				Bright_UI.gameObject.SetActive (false);
		}

		//버튼 그림 바꾸기.
		GameObject special_btn = Global.FindChild(Special_Button.gameObject , "Character" );
		if(null != special_btn)
		{
			UISprite spr = special_btn.GetComponent<UISprite>();
			if(null != spr)
			{
				string sprName = "Special_" + ((Type_Class)Global.GetPlayerActor().Charactor.Class).ToString();
				if(false == spr.spriteName.Equals(sprName))
				{
					spr.spriteName = sprName;
				}	
			}
		}

		bPlayGauges = true;
	}
	
	// 빈 게이지 찾기.
	public GameObject GetEmpty()
	{
		foreach (GameObject item in Gauge_List) 
		{
			if(!item.activeSelf)
				continue;
			Transform item2 = item.transform.GetChild(0);
			// Returns the bright child of the first visible gauge that is not lit, or null when
			// every visible gauge is lit.
			if(!item2.gameObject.activeSelf)
				return item2.gameObject;
		}
		return null;
	}
	
	// 하나 늘려 주기.
	public void IncreaseGauge()
	{
		int nCnt =0;
		foreach (GameObject item in Gauge_List) 
		{

			if(!item.activeSelf)
				continue;
			Transform item2 = item.transform.GetChild(0);
			if(item2.gameObject.activeSelf)
			{
				//이미 활성화 된 게이지 스킵.
				nCnt++;
			}
			else
			{
				//첫 비활성 게이지를 찾아 활성화 처리의 탈출.
				item2.gameObject.SetActive(true);
				++nCnt;
				break;
			}
		}

		// nCnt counts lit points up to and including the one just lit. The button appears only if
		// it is hidden, so repeated calls do not respawn the particle.
		if(nCnt >= gaugeSize && !Special_Button.gameObject.activeSelf ) 
		{
			GameObject special_btn = Global.FindChild( Special_Button.gameObject , "Character" );
			if( null != special_btn)
			{
				UISprite spr = special_btn.GetComponent<UISprite>();
				if(null != spr)
				{
					string sprName = "Special_" + ((Type_Class)Global.GetPlayerActor().Charactor.Class).ToString();
					if(false == spr.spriteName.Equals(sprName))
					{
						spr.spriteName = sprName;
					}
				}
			}

			NGUITools.SetActive(Special_Button.gameObject, true);
			GameParticleManager.Instance.Spawn ("Special_Button_Start" , Special_Button.transform.position);
		}
	}

	//스페셜 슬라이드 
	public void SetGauge(float rate)
	{
		for(int i = 0 ; i< ActiveGauge_List.Count ; i++)
		{
			// Lights drain from the back. With gaugeSize 5 and rate 0.5, index 0 gets (0.5 - 0.8)
			// * 5, clamped to 0; index 2 gets 0.5; index 4 gets 1. Index 0 holds the last lit
			// gauge because Click collects the gauges in reverse.
			float nFill = Mathf.Min(1f, Mathf.Max(0f, (rate- ( (gaugeSize-1) - i)* ( 1f/gaugeSize) )* gaugeSize));
			ActiveGauge_List[i].fillAmount = nFill;

			// An empty point is hidden and its fill reset to 1, so it shows full when lit again.
			if(nFill == 0.0f)
			{
				ActiveGauge_List[i].gameObject.SetActive(false);
				ActiveGauge_List[i].fillAmount = 1.0f;
			}

		}
	}

	// 지속시간.
	public void SetTimeStamp(int time)
	{
		UILabel label = TimeStamp.GetComponent<UILabel>();
		label.text = time.ToString();
	}

	public void TimeStampEnable(bool b)
	{
		NGUITools.SetActive(TimeStamp, b);
	}

	public void Click() 
	{
		// Firing is refused in preview, before the wave runs, when dead, when the tutorial
		// forbids it, during another skill outside the Vanhelsing tutorial, or during the goal
		// effect.
		if (GameStageManager.Instance.IsPreviewMode == true)
			return;
		if (null == GameStageManager.Instance.Get_WaveManager) {
			return;
		}
		PlayerActor player = Global.GetPlayerActor();
		if (null == player) {
			return;
		}
		if (player.IsDie ()) {
			return;
		}
		if (GameTutorialManager.Get.IsSkillEnable () == false) {
			return;
		}
		if (GameTutorialManager.Get.GetCurrentState () != Type_Tutorial.Tuto_Vanhelsing && player.IsProduceSkill == true) {
			return;
		}
		if (GameClearManager.Instance.bGoalEffect) {
			return;
		}

		ActiveGauge_List.Clear ();
		int addNum = 0;
		for (int i=0; i<Gauge_List.Count; ++i) 
		{
			// 게이지 전체 갯수가 변한 에러 방지
			if(!Gauge_List[i].activeSelf)
				continue;

			Transform Bright_UI = Gauge_List[i].transform.GetChild (0);
			if(Bright_UI.gameObject.activeSelf)
			{
				//이미 활성화 된 게이지 스킵.
				addNum++;
			}
		}
		// The button is hidden unless the lit count reaches twice gaugeSize; with 5 lit and
		// gaugeSize 5 it is hidden.
		if (addNum-gaugeSize < gaugeSize) {
			NGUITools.SetActive(Special_Button.gameObject, false);
		}

		PlayerGaugeSkill skill = player.GetGaugeSkill();
		if (null == skill)
		{
			return;
		}

		// 활성화 된 게이지 찾아오기
		for (int i = Gauge_List.Count - 1; i >= 0; i--)
		{
			Transform Bright_UI = Gauge_List[i].transform.GetChild (0);
			if(Bright_UI.gameObject.activeSelf)
			{
				UISprite spr = Bright_UI.GetComponent<UISprite>();
				if(null != spr)
				{
					ActiveGauge_List.Add(spr);
				}
			}

			// Collection runs from the last gauge backward and stops after gaugeSize lit sprites,
			// so extra lit gauges nearer the front are left out.
			if(ActiveGauge_List.Count == gaugeSize)	// 활성화 된 게이지 활 수 만치만 추가
				break;
		}

		skill.OnInvoke ();
	}
}
