using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Checks a typed nickname locally before asking the server to change it.
/// </summary>
public class URecommendationName : MonoBehaviour
{	
	private	UILabel		gIName = null;		//	유저 이름 입력
	private ForbidName	oForbidder;


	private void Awake()
	{
		Init();
	}
	
	private void Start()
	{

	}
	
	private void Update()
	{

	}
	
	//Manager의 UI 초기화를 이곳에서 한방에 처리한다
	private void Init()
	{
		UILabel[] labels = GetComponentsInChildren<UILabel>(true);
		for(int i = 0;i < labels.Length;i++)
		{
			switch(labels[i].name)
			{
			case "DescLabel":
				labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_195);
				break;
			case "OKButtonLabel":
				labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_25);
				break;
			case "RecommendationNameTitleLabel":
				labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_194);
				break;
			case "ContinueButtonLabel":
				labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_198);
				break;
			case "InputLabel":
				gIName = labels[i];
				break;
			}
		}

		// 불건전한 문자열 체크용 클래스
		oForbidder = new ForbidName();
		oForbidder.Initialize();
	}

	public void OnOK()
	{
		if (null != gIName)
		{
			//유니코드 영문, 숫자, 한글만 사용할 수 있도록 필터링해야 함
			//현재 기준 charset이 UTF-8이기 때문에, 정규식 시 한글, 알파벳, 숫자만 필터링 하면 됨
			bool result
				= Regex.IsMatch (gIName.text, "^[a-zA-Z0-9가-힣]*$");
			// Allows only ASCII letters, digits and Hangul syllables, 2 to 12 characters long. An
			// empty name passes the pattern but fails the length check.
			if (true == result && gIName.text.Length > 1 && gIName.text.Length <= 12)
			{
				// 필터 로딩을 하지 않은 경우
				if (null == oForbidder)
				{
					oForbidder = new ForbidName();
					oForbidder.Initialize();
				}

				// 필터링 체크
				if (oForbidder.IsBlackListNickname(gIName.text))
				{
					UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_27), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
				}
				else
				{
					GameNetSendWrapperManager.Instance.SendRecommend( gIName.text);
				}
			}
			else
			{
				UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.UI_TEXT_27), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			}
		}
	}
	
	public void OnContinue()
	{
		// Skips naming, hides this window and goes on with the login (auth) without sending a name change.
		NGUITools.SetActive(this.gameObject, false);
		GameNetSendWrapperManager.Instance.SendAuth();		
	}
}
