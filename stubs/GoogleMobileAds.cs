// Plain stand-in for the Google Mobile Ads Unity plugin: there is no ad network here. An ad
// loads at once, and a shown interstitial or reward video is closed at once.
using System;

#pragma warning disable 67

namespace GoogleMobileAds.Api {

	public static class MobileAds {
		public static void Initialize (string appId) {
			Console.WriteLine ("MobileAds.Initialize " + appId);
		}
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition {
		Top
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class Reward : EventArgs {
		public string Type;
		public double Amount;
	}

	public class Ad {
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;
		protected string adUnitId;
		bool loaded;

		public void LoadAd (AdRequest request) {
			loaded = true;
			if (OnAdLoaded != null)
				OnAdLoaded (this, EventArgs.Empty);
		}

		public bool IsLoaded () {
			return loaded;
		}

		/// <summary>
		/// A banner stays on screen; any other ad is opened and closed at once.
		/// </summary>
		public void Show () {
			Console.WriteLine (GetType ().Name + " shown " + adUnitId);
			if (this is BannerView)
				return;
			loaded = false;
			if (OnAdOpening != null)
				OnAdOpening (this, EventArgs.Empty);
			if (OnAdClosed != null)
				OnAdClosed (this, EventArgs.Empty);
		}

		public void Destroy () {
			loaded = false;
			OnAdLoaded = OnAdOpening = OnAdClosed = null;
		}
	}

	public class BannerView : Ad {
		public BannerView (string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
		}
	}

	public class NativeExpressAdView : Ad {
		public NativeExpressAdView (string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
		}
	}

	public class InterstitialAd : Ad {
		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}
	}

	public class RewardBasedVideoAd : Ad {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId) {
			this.adUnitId = adUnitId;
			LoadAd (request);
		}
	}
}
