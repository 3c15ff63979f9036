// Stand-in for the ad networks (interstitials and the offerwall): logs each request, and shows and
// awards nothing.
using UnityEngine;

public static class AdNetwork {
  public static void ShowInterstitial() {
    Debug.Log("Ads: interstitial requested; nothing is shown");
  }

  public static void ShowOfferwall() {
    Debug.Log("Ads: offerwall requested; nothing is shown or awarded");
  }
}
