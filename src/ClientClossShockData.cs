/// <summary>
/// Holds one leaderboard entry: rank, Kakao and HelloGhost IDs, message, price as a string, profile
/// URL and a downloaded Texture2D. It also has a public download state that callers advance, and
/// checkImageDataType reads that state to tell whether the image is ready.
/// </summary>
public class ClientClossShockData
{
    public eImageDownloadState mImageDownloadState;
    private int mRank;
    private string mKakaoID;
    private string mHelloGhostID;
	private string mMessage;
    private string mPrice;
    private UnityEngine.Texture2D mImageData;

    public ClientClossShockData()
	{
	}

    public int LBRank
    {
        get { return mRank; }
        set { mRank = value; }
    }

    public string KakaoID
    {
        get { return mKakaoID; }
        set { mKakaoID = value; }
    }

    public string HelloGhostID
    {
        get { return mHelloGhostID; }
        set { mHelloGhostID = value; }
    }

    public string Message
    {
        get { return mMessage; }
        set { mMessage = value; }
    }

    public string Price
    {
        get { return mPrice; }
        set { mPrice = value; }
    }

    public string ProfilURL { get; set; }

    public UnityEngine.Texture2D ImageData
    {
        get { return mImageData; }
        set { mImageData = value; }
    }
    /*
        이미지 다운로드가 끝났는지 확인합니다.
    */
    public bool checkImageDataType()
    {
        // Only End returns true; Download, Start and any other value all return false, so the two
        // later checks do not change the result.
        if (mImageDownloadState == eImageDownloadState.End)
        {
            return true;
        }

        if (mImageDownloadState == eImageDownloadState.Download)
        {
            return false;
        }

        if (mImageDownloadState == eImageDownloadState.Start)
        {
            return false;
        }

        return false;
    }

}
