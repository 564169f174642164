/*
 * A plain stand-in for the game's ad services: AdsManager's calls and the HelloLB ad component only
 * log that an ad was shown or hidden.
 */
using UnityEngine;

public static class AdsManager
{
	public static void ShowBanner() => Debug.Log("Ad: banner shown");

	public static void HideBanner() => Debug.Log("Ad: banner hidden");

	public static void ShowAdmobInterstitial() => Debug.Log("Ad: AdMob interstitial shown");

	public static void ShowHeyzapInterstitial() => Debug.Log("Ad: Heyzap interstitial shown");
}

public class HelloLB : MonoBehaviour
{
	void Start() => Debug.Log("Ad: HelloLB shown");
}
