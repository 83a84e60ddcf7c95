// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): a load fills a blank test ad on the next frame (the game asks
// for test-device ads, which the ad service fills); showing it opens it, and it closes on the next frame. A test may make the
// next load find no ad (FailNextLoad).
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

		static bool nextLoadFails;
		protected bool loaded;

		// For tests only: the next load finds no ad.
		public static void FailNextLoad()
		{
			nextLoadFails = true;
		}

		public void LoadAd(AdRequest request)
		{
			bool fails = nextLoadFails;
			nextLoadFails = false;
			FrameLoop.Post(FrameLoop.EnsureHost(), () =>
			{
				if (fails)
				{
					AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
					return;
				}
				loaded = true;
				AdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			AdOpened?.Invoke(this, EventArgs.Empty);
			FrameLoop.Post(FrameLoop.EnsureHost(), () =>
			{
				AdClosing?.Invoke(this, EventArgs.Empty);
				AdClosed?.Invoke(this, EventArgs.Empty);
			});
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
			return loaded;
		}
	}
}
