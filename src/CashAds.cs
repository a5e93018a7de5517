/*
 * At start, resets ONLINE to 0, sets up and caches AdBuddiz ads, and activates Play Games.
 */
using UnityEngine;

public class CashAds : MonoBehaviour {
	void Start () {
		PlayerPrefs.SetInt("ONLINE", 0);
		AdBuddizBinding.SetAndroidPublisherKey ("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds();
		GooglePlayGames.PlayGamesPlatform.Activate ();

	}

	void Update () {

	}
}
