// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad ever loads; each load reports its failure on the next frame.
using System;
using Plugins;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
	}

	public enum Gender
	{
		Male,
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public abstract class Ad
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		public void LoadAd(AdRequest request)
		{
			FrameLoop.Post(FrameLoop.EnsureHost(), () =>
			{
				AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
			});
		}

		public void Show()
		{
		}

		public void Destroy()
		{
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void Hide()
		{
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId)
		{
		}

		public bool IsLoaded()
		{
			return false;
		}
	}
}
