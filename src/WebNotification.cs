// The promote scene's web notice panel: shows a WebUrl notice's page and, when closed, goes on to the next notice.
using System;
using UnityEngine;

public class WebNotification : MonoBehaviour
{
	Protocol.NoticeInfo mNotice = null;
	bool mRecordShown = false;
	UniWebView mWebView = null;

	// recordShown: closing the panel stores when the notice was seen ("WebNotice" + ID), which
	// ScenePromote reads for the once-a-day and only-once notices.
	public void SetNotice(Protocol.NoticeInfo notice, bool recordShown)
	{
		mNotice = notice;
		mRecordShown = recordShown;
	}

	public void SetURLContent(string url)
	{
		if (mWebView == null)
		{
			mWebView = gameObject.AddComponent<UniWebView>();
		}
		mWebView.url = url;
		mWebView.Load();
		mWebView.Show();
	}

	public void OnClose()
	{
		if (mWebView != null)
		{
			mWebView.Hide();
		}

		if (mNotice != null && mRecordShown)
		{
			GameDataSerializeManager.SetString("WebNotice" + mNotice.ID, DateTime.Now.ToString());
		}

		NGUITools.SetActive(gameObject, false);

		ScenePromote scene = Global.FindPromoteScene();
		if (scene != null)
		{
			scene.ShowNoticePopup();
		}
	}
}
