// Stand-in for the UniWebView plug-in (UniWebView, UniWebViewEdgeInsets, UniWebViewMessage): no page is shown or loaded; the view holds what is set.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

	/// <summary>
	/// None of these events is ever raised here, unlike UniWebView, which reports loads and
	/// messages.
	/// </summary>
	public event LoadCompleteDelegate OnLoadComplete;
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;

	public string url;
	public UniWebViewEdgeInsets insets;

	public void Load()
	{
	}

	public void Show()
	{
	}

	public void Hide()
	{
	}

	public void SetShowSpinnerWhenLoading(string text)
	{
	}

	public void EvaluatingJavaScript(string javaScript)
	{
	}
}

public class UniWebViewEdgeInsets
{
	public UniWebViewEdgeInsets(int top, int left, int bottom, int right)
	{
	}
}

public struct UniWebViewMessage
{
	public string path;
}
