// Progress of a profile image download (GameImageDownloadManager, friend data).
public enum eImageDownloadState
{
	Start,
	Download,
	End
}
