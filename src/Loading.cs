/*
 * Splash scene: Start starts the ad services and prefetches ads, then Update counts down six
 * seconds and loads build index 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class Loading : MonoBehaviour {
	
float timer = 6;	
// Use this for initialization
	void Start () {
	// Restores normal time in case the previous scene left it frozen.
	Time.timeScale = 1;
	Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

	HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
	HZVideoAd.fetch("default");
AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
AdBuddizBinding.CacheAds ();
HZIncentivizedAd.fetch("default");
		
	}
	
	// Update is called once per frame
	void Update () {
	if(timer>= 0)
	{timer -=Time.deltaTime;}
	
	if(timer <= 0)
	{
	
	
	Application.LoadLevel (1);
	}
	}
}
