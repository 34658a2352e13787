/*
 * Runs the race intro: Start shows and caches ads, and after ten seconds Update fades in the start
 * panel through its TweenAlpha. StartButton switches from the start camera to the main camera,
 * shows the controls, dashboard and map camera, plays the countdown sound and sets the flag that
 * Update waits on. From then on, a 3.2-second countdown shows 3, 2, 1 and GO on the label. When it
 * reaches zero, the controller and gravity are turned on for all eleven cars and the label is
 * hidden.
 */
using UnityEngine;
using Facebook.Unity;


public class RaceStart : MonoBehaviour {

	//Car Gameobjects Variable
	public GameObject playercar1;
	public GameObject playercar2;
	public GameObject playercar3;
	public GameObject playercar4;
	public GameObject playercar5;
	public GameObject playercar6;
	public GameObject enemycar1;
	public GameObject enemycar2;
	public GameObject enemycar3;
	public GameObject enemycar4;
	public GameObject enemycar5;
	public GameObject mapcamera;
	public GameObject controlspanel;
	public GameObject dashboardpanel;

	public UIPanel startpanel;
	public GameObject startcamera;
	public GameObject maincamera;
	public AudioSource go321; 
	public UILabel go321label;
	bool startbuttonbool;

	/// <summary>
	/// Seconds before the start panel fades in. Update counts it down until it drops to zero or
	/// below, then stops changing it.
	/// </summary>
	float  timerfirst= 10f;
	/// <summary>
	/// Countdown length. The label bands below split it into steps of 0.7, 0.7, 0.8 and 1 second.
	/// </summary>
	float timersecond = 3.2f;

	void Start()
	{
        AdBuddizBinding.ShowAd();
        AdBuddizBinding.CacheAds();
	}

	void Update()
	{
		if (timerfirst >= 0)
		{
			timerfirst -= Time.deltaTime;
		}

		// This check is true on every frame after the delay, so PlayForward is called again each
		// frame, not only once.
		if (timerfirst <= 0)
		{
			startpanel.GetComponent<TweenAlpha>().PlayForward();
		}


		if (startbuttonbool) //Start time
		{
			startpanel.GetComponent<TweenAlpha>().PlayReverse();

			if (timersecond >= 0)
			{
				timersecond -= Time.deltaTime;
			}
			// Once the timer is at or below zero, this branch runs on every later frame. The
			// enabling is repeated, and the timer is not decremented any further.
			if (timersecond <= 0) // Start race
			{
				//Car controlles enable true
				playercar1.GetComponent<RCCCarControllerV2>().enabled = true;
				playercar2.GetComponent<RCCCarControllerV2>().enabled = true;
				playercar3.GetComponent<RCCCarControllerV2>().enabled = true;
				playercar4.GetComponent<RCCCarControllerV2>().enabled = true;
				playercar5.GetComponent<RCCCarControllerV2>().enabled = true;
				playercar6.GetComponent<RCCCarControllerV2>().enabled = true;
				enemycar1.GetComponent<RCCCarControllerV2>().enabled = true;
				enemycar2.GetComponent<RCCCarControllerV2>().enabled = true;
				enemycar3.GetComponent<RCCCarControllerV2>().enabled = true;
				enemycar4.GetComponent<RCCCarControllerV2>().enabled = true;
				enemycar5.GetComponent<RCCCarControllerV2>().enabled = true;

				playercar1.GetComponent<Rigidbody>().useGravity = true;
				playercar2.GetComponent<Rigidbody>().useGravity = true;
				playercar3.GetComponent<Rigidbody>().useGravity = true;
				playercar4.GetComponent<Rigidbody>().useGravity = true;
				playercar5.GetComponent<Rigidbody>().useGravity = true;
				playercar6.GetComponent<Rigidbody>().useGravity = true;
				enemycar1.GetComponent<Rigidbody>().useGravity = true;
				enemycar2.GetComponent<Rigidbody>().useGravity = true;
				enemycar3.GetComponent<Rigidbody>().useGravity = true;
				enemycar4.GetComponent<Rigidbody>().useGravity = true;
				enemycar5.GetComponent<Rigidbody>().useGravity = true;

				go321label.alpha = 0;
			}
			//Starting texts show
			if (timersecond < 3.2 && timersecond > 2.5)
			{
				go321label.text = "3";
			}
			if (timersecond < 2.5 && timersecond > 1.8)
			{			
				go321label.text = "2";
			}
			if (timersecond < 1.8 && timersecond > 1)
			{
				go321label.text = "1";
			}
			if (timersecond < 1 && timersecond > 0)
			{
				go321label.text = "GO";
			}
		}//Start time
	}


	/// <summary>
	/// Sets startbuttonbool, so the countdown block in Update runs from then on. The cameras and
	/// panels are switched at the same moment.
	/// </summary>
	public void StartButton()
	{
		startcamera.SetActive(false);
		maincamera.SetActive(true);
		startbuttonbool = true;
		go321.Play();
		controlspanel.SetActive(true);
		dashboardpanel.SetActive(true);
		mapcamera.SetActive (true);
	}
}
