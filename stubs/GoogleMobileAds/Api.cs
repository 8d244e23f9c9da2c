// Stand-in for AdMob (GoogleMobileAds.Api), no ad network: an ad loads on the next stepped frame; a banner shows
// when loaded, an interstitial when Show is called on a loaded one; showing prints a line and is counted
// (BannerView.ShowCount/VisibleCount, InterstitialAd.ShowCount, for tests). An interstitial is finished (closed)
// right after showing and must be loaded again.
namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public int Width { get; private set; }
		public int Height { get; private set; }

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public class AdRequest
	{
		AdRequest() { }

		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		// Banners shown so far, and banners shown now (not hidden or destroyed).
		public static int ShowCount { get; private set; }
		public static int VisibleCount { get; private set; }

		readonly string adUnitId;
		readonly AdSize size;
		readonly AdPosition position;
		bool destroyed;

		public bool IsShown { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			size = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			UnityEngine.Host.Later(() => {
				if (destroyed || IsShown)
					return;
				UnityEngine.Debug.Log("[AdMob] banner " + adUnitId + " loaded and shown (" + size.Width + "x" + size.Height + ", " + position + ")");
				IsShown = true;
				ShowCount++;
				VisibleCount++;
			});
		}

		public void Hide()
		{
			if (!IsShown)
				return;
			IsShown = false;
			VisibleCount--;
			UnityEngine.Debug.Log("[AdMob] banner " + adUnitId + " hidden");
		}

		public void Destroy()
		{
			Hide();
			destroyed = true;
		}
	}

	public class InterstitialAd
	{
		// Interstitials shown so far.
		public static int ShowCount { get; private set; }

		readonly string adUnitId;
		bool loaded;
		bool destroyed;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			UnityEngine.Host.Later(() => {
				if (!destroyed)
					loaded = true;
			});
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			ShowCount++;
			UnityEngine.Debug.Log("[AdMob] interstitial " + adUnitId + " shown, finished");
		}

		public void Destroy()
		{
			loaded = false;
			destroyed = true;
		}
	}
}
