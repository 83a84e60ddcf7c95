/*
 * Coupon entry popup. At wake it fills its child labels with localized text and keeps the coupon
 * input label. OnOK accepts only an entry of exactly 17 characters: it hides the popup and sends
 * the upper-cased code over the network. Any other length shows a message box and leaves the popup
 * open.
 */
using UnityEngine;
using Protocol;

public class UCouponEvent : MonoBehaviour 
{
	private UILabel _inputLabel;
	
	// Use this for initialization
	void Awake () 
	{
		this.AwakeInit();
	}
	
	private void Init()
	{
		this.InitText();
	}
	
	private void AwakeInit()
	{
		this.Init();
	}

	private void Start () 
	{
	
	}
	
	// Update is called once per frame
	private void Update () 
	{
	
	}
	
	public void SetClose()
	{
		NGUITools.SetActive(this.gameObject, false);
	}
	
	public void OnClose()
	{
		this.SetClose();
	}
	
	public void OnOK()
	{
		if(null != _inputLabel)
		{
			// Only a 17-character entry is sent. For example, a 16-character entry falls to the
			// else branch, which shows the OK message box and keeps the popup visible.
			if(17 == _inputLabel.text.Length)
			{
				string strInput = _inputLabel.text.ToUpper();
				
				// The popup is hidden before the send call, so it is already gone whatever the
				// network reply is.
				NGUITools.SetActive(this.gameObject, false);
				
				GameNetSendWrapperManager.Instance.SendCoupon(strInput);
			}
			else
			{
				UCommonMessageBoxTypeA.Instance.SendMsg(Global.GetUIText(Type_UIText.EVNET_COUPON_TEXT_02), 
												UCommonMessageBoxTypeA.eMessageType.Message_OK);
			}
		}
	}
	
	private void InitText()
	{
		UILabel[] labelList = this.GetComponentsInChildren<UILabel>(true);

		for(int i = 0; i < labelList.Length; ++i)
		{
			string szName = labelList[i].name;
			switch(szName)
			{
			case "CloseButtonLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.NOTICE_EVNET_BUTTON_01);
				break;
			case "OKButtonLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.NOTICE_EVNET_BUTTON_02);
				break;
			case "TitleLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.NOTICE_EVNET_TEXT_01);
				break;
			case "CouponInputLabel":
				labelList[i].text = Global.GetUIText(Type_UIText.EVNET_COUPON_TEXT_01);
				// The label OnOK reads starts out holding this localized prompt. If no child is
				// named CouponInputLabel, _inputLabel stays null and OnOK does nothing.
				_inputLabel = labelList[i];
				break;
			}
		}
	}
}
