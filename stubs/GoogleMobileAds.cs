// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), not the real SDK: no network, every LoadAd
// succeeds, and the events come on a later frame, never inside the call that caused them.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class Ad
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		protected string unitId;
		bool loaded, destroyed;

		public void LoadAd(AdRequest request)
		{
			Later(() => { loaded = true; Raise(AdLoaded); });
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		// A full screen ad opens, and closes a frame later.
		public virtual void Show()
		{
			Debug.Log("AdMob shows " + unitId);
			loaded = false;
			Later(() => { Raise(AdOpened); Later(() => Raise(AdClosed)); });
		}

		public void Destroy()
		{
			destroyed = true;
		}

		void Later(Action action)
		{
			Engine.Later(() => { if (!destroyed) action(); });
		}

		void Raise(EventHandler<EventArgs> handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string unitId)
		{
			this.unitId = unitId;
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string unitId, AdSize size, AdPosition position)
		{
			this.unitId = unitId;
		}

		// A banner stays on screen until it is destroyed.
		public override void Show()
		{
			Debug.Log("AdMob shows banner " + unitId);
		}
	}
}
