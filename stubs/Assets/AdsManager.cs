// A plain stand-in for an ad service: it shows no ads and only records what was asked. It never
// offers a rewarded video.
public class AdsManager {
	public static AdsManager Instance = new AdsManager();
	public bool bannerShown;
	public int unityAdCount, interstitialCount;

	public void ShowUnityAdd () {
		unityAdCount++;
	}

	public void ShowBannerAtTop () {
		bannerShown = true;
	}

	public void HideBanner () {
		bannerShown = false;
	}

	public void ShowInterstitial () {
		interstitialCount++;
	}
}
