/*
 * Shows a local HTML page in a native UniWebView sized to fit between two marker objects.
 * ActivateWebView converts the markers' positions to screen pixels through the GUI camera and
 * turns them into edge offsets for CreateWebView. CreateWebView adds the component and its
 * handlers on first use, then loads and shows the page. The view is torn down by DeactivateWebView
 * or by a "close" message from the page, and both paths clear the stored reference.
 */
using UnityEngine;
using System;

public class UTermsWebView : MonoBehaviour
{  
    /// <summary>
    /// Path relative to the Android asset folder; CreateWebView prefixes it with the file URL.
    /// </summary>
    public string Url;

    /// <summary>
    /// Marker objects whose on-screen positions bound the web view area.
    /// </summary>
    public GameObject LeftTop;
    public GameObject RightBottom;

    UniWebView webView;
    
    string errorMessage;

    void Awake()
    {
            
    }

	public void ActivateWebView()
    {
        // The camera tagged "GUICamera" converts the markers' world positions to pixel
        // coordinates.
        Camera guiCamera = GameObject.FindWithTag("GUICamera").GetComponent<Camera>();
        if (guiCamera != null && LeftTop != null && RightBottom != null)
        {
            Vector3 leftTopPos = guiCamera.WorldToScreenPoint(LeftTop.transform.position);
            Vector3 rightBottomPos = guiCamera.WorldToScreenPoint(RightBottom.transform.position);

            float width = Screen.width;
            float height = Screen.height;

            Debug.Log(LeftTop.transform.position);
            Debug.Log(RightBottom.transform.position);

            // Screen y counts from the bottom, so height minus y gives a distance from the top
            // edge, and width minus x gives a distance from the right edge.
            int top = (int)leftTopPos.x;
            int left = (int)(height - leftTopPos.y);
            int right = (int)(width - rightBottomPos.x);
            int bottom = (int)(rightBottomPos.y);

            CreateWebView(left, top, bottom, right);
        }       
	}

	void CreateWebView(int topOffset, int leftOffset, int bottomOffset, int rightOffset)
	{
        // An existing component is reused. Handlers are subscribed only when the component is
        // added, so activating again does not subscribe them twice.
        webView = GetComponent<UniWebView>();
        if (webView == null)
        {
            webView = gameObject.AddComponent<UniWebView>();
            webView.OnReceivedMessage += OnReceivedMessage;
            webView.OnLoadComplete += OnLoadComplete;
            webView.OnWebViewShouldClose += OnWebViewShouldClose;
            webView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
        }       

        if (webView != null)
        {
            // The page is reloaded and shown on every activation.
            webView.insets = new UniWebViewEdgeInsets(topOffset, leftOffset, bottomOffset, rightOffset);
            webView.url = "file:///android_asset/" + Url;
            webView.Load();

            // Clears any error kept from an earlier failed load.
            errorMessage = null;

            webView.SetShowSpinnerWhenLoading("Wait...");
            webView.Show();
        }
	}

	public void DeactivateWebView()
	{
        if (webView != null)
        {
            webView.Hide();
            Destroy(webView);
            webView.OnReceivedMessage -= OnReceivedMessage;
            webView.OnLoadComplete -= OnLoadComplete;
            webView.OnWebViewShouldClose -= OnWebViewShouldClose;
            webView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
            webView = null;
        }
	}

	void OnLoadComplete(UniWebView webView, bool success, string errorMessage) 
	{
		if (success) 
		{
			// Adopts the view that reported success if it differs from the stored one.
			if(webView != this.webView)
			{
				this.webView = webView;
			}
		} 
		else 
		{
			Debug.Log("Something wrong in webview loading: " + errorMessage);
			this.errorMessage = errorMessage;
		}
	}

	void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
		// Only the path "close" is handled, and it tears the view down the same way
		// DeactivateWebView does.
		if (string.Equals(message.path, "close"))
        {
			webView.Hide();
			Destroy(webView);
			webView.OnReceivedMessage -= OnReceivedMessage;
			webView.OnLoadComplete -= OnLoadComplete;
			webView.OnWebViewShouldClose -= OnWebViewShouldClose;
			webView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
			this.webView = null;
		}
    }

	public void ShowAlertInWebview(float time, bool first)
	{
		if(first)
		{
			// The invariant culture keeps a '.' decimal point in any locale: 1.5 produces
			// "sample(1.5)". Nothing runs when first is false.
			webView.EvaluatingJavaScript("sample(" + time.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")");
		}
	}

	void OnEvalJavaScriptFinished(UniWebView webView, string result) 
	{
		Debug.Log("js result: " + result);
	}

	bool OnWebViewShouldClose(UniWebView webView) 
	{
		// Returning false declines the close request, leaving teardown to DeactivateWebView or the
		// page's "close" message.
		return false;
	}
}
