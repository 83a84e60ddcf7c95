/*
 * Fills a result-screen entry with a friend's name, rank and comma-formatted score, and shows a
 * profile texture. It falls back to the texture the child UITexture had at Awake. When the
 * friend's image is not yet ready, Update keeps polling and sets the texture once
 * checkImageDataType reports true.
 */
using UnityEngine;

public class UResulKakaoSet : MonoBehaviour 
{
	private ClientFriendData mData = null;

	/// <summary>
	/// True once the profile texture has been settled, so Update stops touching it.
	/// </summary>
	private bool bCheckDefaultTex = false;
	private Texture TextureDefaultData;

	void Awake()
	{
		UITexture pTexture = gameObject.GetComponentInChildren<UITexture>();
		TextureDefaultData = pTexture.mainTexture;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(null == mData)
			return;

		if(false == bCheckDefaultTex && mData.checkImageDataType() == true)
		{
			UITexture pTexture = gameObject.GetComponentInChildren<UITexture>();
			if(pTexture != null)
			{
				pTexture.mainTexture = TextureDefaultData;
				if(mData.ImageData != null)
				{
					pTexture.mainTexture = mData.ImageData;
				}

				bCheckDefaultTex = true;
			}
		}
	}

	public void SetKakaoData(ClientFriendData data, int order, int high_score)
	{
		// A null friend hides the whole entry.
		if(null == data) {
			NGUITools.SetActive(this.gameObject, false);
			return;
		}

		mData = data;
		UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>();
		foreach(UILabel l in labels)
		{
			switch(l.name)
			{
			case "Name":l.text = mData.NickName;break;
			case "Order":l.text = order.ToString();break;
			case "Score":l.text = Global.FormatWithComma(high_score);break;
			default:break;
			}
		}

        bCheckDefaultTex = false;
        UITexture tex = gameObject.GetComponentInChildren<UITexture>();
        if( null != tex )
        {
            tex.mainTexture = TextureDefaultData;
            if (null != Global.CurrentPlayerInfo.loadMyImage)
            {
                // This overload shows the current player's own loaded image rather than the friend
                // data's image, and settles the texture immediately.
                tex.mainTexture = Global.CurrentPlayerInfo.loadMyImage;
            }
            bCheckDefaultTex = true;
        }
	}

	public void SetKakaoData(string kakao_id, int order, int high_score)
	{
		// An id missing from the friend list hides the whole entry.
		if (!Global.CurrentPlayerInfo.clientfriendInfo.FriendList.ContainsKey (kakao_id)) {
			NGUITools.SetActive(this.gameObject, false);
			return;
		}

		mData = Global.CurrentPlayerInfo.clientfriendInfo.FriendList [kakao_id];
		UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>();
		foreach(UILabel l in labels)
		{
			switch(l.name)
			{
			case "Name":l.text = mData.NickName;break;
			case "Order":l.text = order.ToString();break;
			case "Score":l.text = Global.FormatWithComma(high_score);break;
			default:break;
			}
		}

		bCheckDefaultTex = false;
		UITexture tex = gameObject.GetComponentInChildren<UITexture>();
		if( null != tex )
		{
			tex.mainTexture = TextureDefaultData;
			// If the image is not ready yet, the flag stays false and Update applies the texture
			// later.
			if (true == mData.checkImageDataType())
			{
				if (null != mData.ImageData)
				{
					tex.mainTexture = mData.ImageData;
				}
				bCheckDefaultTex = true;
			}
		}
	}
}
