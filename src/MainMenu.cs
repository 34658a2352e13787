/*
 * Drives the main menu and the car-selection screen. Start loads or seeds the saved cash balance.
 * Update eases the selection camera toward the viewed car's mount point, grows the four stat bars
 * toward that car's values and shows whether the car is locked. The public button handlers change
 * which car is viewed, buy cars, start a race or show ads. The private counter (0 to 5) picks the
 * car, and both Update and SelectButton read it; SelectButton also reads the unlockCarLabel text
 * that Update writes to choose between buying and racing. Cash is written back to PlayerPrefs
 * under CASH after every change, and ownership of the second to sixth cars is stored as the CAR2
 * to CAR6 flags.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public UIPanel mainmenupanel;
    public UIPanel selectcarpanel;
    public UIPanel quitgamepanel;

    public UISprite detailsSprite;

    public UISprite nextCarSprite;
    public UISprite previousCarSprite;

    public UISprite speedSprite;
    public UISprite accelerationSprite;
    public UISprite handlingSprite;
    public UISprite brakesSprite;

    public UILabel lockedLabel;
    public UILabel carNameLabel;
    public UILabel unlockCarLabel;
    public UILabel costLabel;

    public UILabel cashlabel;
    public UILabel cashlabel2;
	public UILabel notenoughcashlabel;
	public UILabel cost2000label;
    public UILabel viewADLabel;
    public UILabel usernamelabel;

    /// <summary>
    /// Records which way the details panel tween last played, so Detailsshow can alternate between
    /// sliding it in and sliding it out.
    /// </summary>
    public bool details;
    public GameObject selectionCamera;
    public GameObject policeCarCamera;

    public Transform car1point;
    public Transform car2point;
    public Transform car3point;
    public Transform car4point;
    public Transform car5point;
    public Transform car6point;

    /// <summary>
    /// Index of the car currently viewed; Update and SelectButton both branch on it, and values
    /// outside 0 to 5 match no branch.
    /// </summary>
    private int counter;
    private int modecounter;
    /// <summary>
    /// In-memory balance loaded in Start; every purchase and ad reward changes it and then writes
    /// it to PlayerPrefs under CASH.
    /// </summary>
    private int cash;

    /// <summary>
    /// Static, so it survives the scene load in SelectButton and carries the chosen car number (1
    /// to 6) into the next scene.
    /// </summary>
    public static int selectedcar;
    private bool viewad;

    /// <summary>
    /// Seconds left before the not-enough-cash label is hidden; Update counts it down and resets it
    /// to 1.
    /// </summary>
    float timer = 1.0f;
    float timer2 = 1.0f;
    float adtimer = 10.0f;

    // Use this for initialization
    void Start () {
        // Time.timeScale is global and persists across scene loads, so it is set back to normal
        // speed here in case another scene left it changed.
        Time.timeScale = 1.0f;
        // The bars start empty so that Update grows them from zero toward the first car's values.
        speedSprite.fillAmount = 0;
        accelerationSprite.fillAmount = 0;
        handlingSprite.fillAmount = 0;
        brakesSprite.fillAmount = 0;

        // GetInt returns 0 for a missing key, so on a fresh install the else branch runs once. It
        // grants 6000 starting cash and stores both keys, and every later launch reads the saved
        // balance instead.
        if(PlayerPrefs.GetInt("FIRSTTIME") == 1)
        {
            cash = PlayerPrefs.GetInt("CASH");
        }
        else
        {
            cash = 6000;
            PlayerPrefs.SetInt("CASH", cash);
            PlayerPrefs.SetInt("FIRSTTIME", 1);
        }
    }


    public void ShareOnFB()
    {
        // Only forwards to FBHandler; no state of this menu changes.
        FBHandler.Share();
    }
	
	// Update is called once per frame
	void Update () {

        //Android back key. Provies options when back button is pressed
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape, the Android back key, only fades the quit-confirm panel in;
            // QuitGameYesButton or QuitGameNoButton then decides what happens.
            quitgamepanel.GetComponent<TweenAlpha>().PlayForward();
        }
        // The labels are refreshed every frame, so cash changes from purchases or ad rewards show
        // up on the next frame without any extra call.
        usernamelabel.text = FBHandler.username;
        cashlabel.text = cash.ToString();

        // The watch-ad prompt shows only while cash is below 2000: for example, 1500 shows it and
        // 2000 hides it.
        if (cash<2000)
        {
            viewADLabel.enabled = true;
        }
        else
        {
            viewADLabel.enabled = false;
        }

        // SelectButton enables this label when a purchase fails. This countdown hides it again
        // after about one second and resets timer to 1, so the next failed purchase also gets a
        // full second.
        if(notenoughcashlabel.enabled)
        {
            if(timer >= 0.0f)
            {
                timer -= Time.deltaTime;
            }
            if(timer<=0.0f)
            {
                timer = 1;
                notenoughcashlabel.enabled = false;
            }
        }

        // Each counter branch below follows the same pattern: it moves the camera, sets the
        // arrows, the name and the lock display, and grows the bars toward that car's values.
        if(counter == 0)
        {
            // Lerp with t = deltaTime * 1.5 closes a fixed share of the remaining gap each frame,
            // so the camera eases in without snapping. At 60 fps, t is about 0.025, so about 2.5%
            // of the remaining distance is covered per frame.
            selectionCamera.transform.position = Vector3.Lerp(selectionCamera.transform.position, car1point.position,Time.deltaTime*1.5f);
            selectionCamera.transform.rotation = Quaternion.Lerp(selectionCamera.transform.rotation, car1point.rotation, Time.deltaTime * 1.5f);

            // Nextcar lowers counter, so at counter 0 the next arrow is hidden and only the
            // previous arrow is shown; counter 5 mirrors this.
            nextCarSprite.enabled = false;
            previousCarSprite.enabled = true;

            // The first car has no ownership flag and is always shown as raceable, so SelectButton
            // lets it race without a check.
            carNameLabel.text = "FORD LASAN";
            unlockCarLabel.text = "RACE";
            lockedLabel.enabled = false;
            costLabel.enabled = false;

            // Each bar rises by 0.05 per frame while it is below the car's value, so from zero the
            // 0.2 speed target takes about four frames. Bars only ever grow here, which is why
            // Nextcar and Previouscar empty them before a new car is shown.
            if(speedSprite.fillAmount< 0.2f)
            {
                speedSprite.fillAmount += 0.05f;
            }
            if (accelerationSprite.fillAmount < 0.4f)
            {
                accelerationSprite.fillAmount += 0.05f;
            }
            if (handlingSprite.fillAmount < 0.4f)
            {
                handlingSprite.fillAmount += 0.05f;
            }
            if (brakesSprite.fillAmount < 0.2f)
            {
                brakesSprite.fillAmount += 0.05f;
            }
        }
        if (counter == 1)
        {
            selectionCamera.transform.position = Vector3.Lerp(selectionCamera.transform.position, car2point.position, Time.deltaTime * 1.5f);
            selectionCamera.transform.rotation = Quaternion.Lerp(selectionCamera.transform.rotation, car2point.rotation, Time.deltaTime * 1.5f);

            nextCarSprite.enabled = true;
            previousCarSprite.enabled = true;

            carNameLabel.text = "MAZDA TORI";
            if (speedSprite.fillAmount < 0.3f)
            {
                speedSprite.fillAmount += 0.05f;
            }
            if (accelerationSprite.fillAmount < 0.6f)
            {
                accelerationSprite.fillAmount += 0.05f;
            }
            if (handlingSprite.fillAmount < 0.6f)
            {
                handlingSprite.fillAmount += 0.05f;
            }
            if (brakesSprite.fillAmount < 0.4f)
            {
                brakesSprite.fillAmount += 0.05f;
            }

            // CAR2 stays 0 until SelectButton buys the car, so until then the lock, the price and
            // the UNLOCK action are shown.
            if (PlayerPrefs.GetInt("CAR2") == 1)
            {
                unlockCarLabel.text = "RACE";
                lockedLabel.enabled = false;
                costLabel.enabled = false;
            }

            else
            {
                unlockCarLabel.text = "UNLOCK";
                lockedLabel.enabled = true;
                costLabel.enabled = true;
                // This price text is only shown to the player; SelectButton checks and subtracts
                // its own 20000, so the two must be kept equal.
                costLabel.text = "20,000";
            }

        }
        if (counter == 2)
        {
            selectionCamera.transform.position = Vector3.Lerp(selectionCamera.transform.position, car3point.position, Time.deltaTime * 1.5f);
            selectionCamera.transform.rotation = Quaternion.Lerp(selectionCamera.transform.rotation, car3point.rotation, Time.deltaTime * 1.5f);
            nextCarSprite.enabled = true;
            previousCarSprite.enabled = true;

            carNameLabel.text = "FORD GOBI";

            if (speedSprite.fillAmount < 0.4f)
            {
                speedSprite.fillAmount += 0.05f;
            }
            if (accelerationSprite.fillAmount < 0.9f)
            {
                accelerationSprite.fillAmount += 0.05f;
            }
            if (handlingSprite.fillAmount < 0.6f)
            {
                handlingSprite.fillAmount += 0.05f;
            }
            if (brakesSprite.fillAmount < 0.2f)
            {
                brakesSprite.fillAmount += 0.05f;
            }

            if (PlayerPrefs.GetInt("CAR3") == 1)
            {
                unlockCarLabel.text = "RACE";
                lockedLabel.enabled = false;
                costLabel.enabled = false;
            }

            else
            {
                unlockCarLabel.text = "UNLOCK";
                lockedLabel.enabled = true;
                costLabel.enabled = true;
                costLabel.text = "40,000";
            }
        }
        if(counter == 3)
        {
            selectionCamera.transform.position = Vector3.Lerp(selectionCamera.transform.position, car4point.position, Time.deltaTime * 1.5f);
            selectionCamera.transform.rotation = Quaternion.Lerp(selectionCamera.transform.rotation, car4point.rotation, Time.deltaTime * 1.5f);
            nextCarSprite.enabled = true;
            previousCarSprite.enabled = true;

            carNameLabel.text = "MAZDA THIPER";
            if (speedSprite.fillAmount < 0.6f)
            {
                speedSprite.fillAmount += 0.05f;
            }
            if (accelerationSprite.fillAmount < 0.8f)
            {
                accelerationSprite.fillAmount += 0.05f;
            }
            if (handlingSprite.fillAmount < 0.8f)
            {
                handlingSprite.fillAmount += 0.05f;
            }
            if (brakesSprite.fillAmount < 0.7f)
            {
                brakesSprite.fillAmount += 0.05f;
            }

            if (PlayerPrefs.GetInt("CAR4") == 1)
            {
                unlockCarLabel.text = "RACE";
                lockedLabel.enabled = false;
                costLabel.enabled = false;
            }

            else
            {
                unlockCarLabel.text = "UNLOCK";
                lockedLabel.enabled = true;
                costLabel.enabled = true;
                costLabel.text = "60,000";
            }
        }
        if (counter == 4)
        {
            selectionCamera.transform.position = Vector3.Lerp(selectionCamera.transform.position, car5point.position, Time.deltaTime * 1.5f);
            selectionCamera.transform.rotation = Quaternion.Lerp(selectionCamera.transform.rotation, car5point.rotation, Time.deltaTime * 1.5f);
            nextCarSprite.enabled = true;
            previousCarSprite.enabled = true;

            carNameLabel.text = "FORD PIYAZ";
            if (speedSprite.fillAmount < 0.8f)
            {
                speedSprite.fillAmount += 0.05f;
            }
            if (accelerationSprite.fillAmount < 0.6f)
            {
                accelerationSprite.fillAmount += 0.05f;
            }
            if (handlingSprite.fillAmount < 0.8f)
            {
                handlingSprite.fillAmount += 0.05f;
            }
            if (brakesSprite.fillAmount < 0.6f)
            {
                brakesSprite.fillAmount += 0.05f;
            }

            if (PlayerPrefs.GetInt("CAR5") == 1)
            {
                unlockCarLabel.text = "RACE";
                lockedLabel.enabled = false;
                costLabel.enabled = false;
            }

            else
            {
                unlockCarLabel.text = "UNLOCK";
                lockedLabel.enabled = true;
                costLabel.enabled = true;
                costLabel.text = "80,000";
            }
        }
        if (counter == 5)
        {
            selectionCamera.transform.position = Vector3.Lerp(selectionCamera.transform.position, car6point.position, Time.deltaTime * 1.5f);
            selectionCamera.transform.rotation = Quaternion.Lerp(selectionCamera.transform.rotation, car6point.rotation, Time.deltaTime * 1.5f);
            nextCarSprite.enabled = true;
            // This is the last car, so previousCarSprite is hidden here because Previouscar raises
            // counter; counter itself is not clamped by any handler.
            previousCarSprite.enabled = false;

            carNameLabel.text = "MAZDA LOKI";
            if (speedSprite.fillAmount < 0.9f)
            {
                speedSprite.fillAmount += 0.05f;
            }
            if (accelerationSprite.fillAmount < 0.9f)
            {
                accelerationSprite.fillAmount += 0.05f;
            }
            if (handlingSprite.fillAmount < 0.9f)
            {
                handlingSprite.fillAmount += 0.05f;
            }
            if (brakesSprite.fillAmount < 0.9f)
            {
                brakesSprite.fillAmount += 0.05f;
            }

            if (PlayerPrefs.GetInt("CAR6") == 1)
            {
                unlockCarLabel.text = "RACE";
                lockedLabel.enabled = false;
                costLabel.enabled = false;
            }

            else
            {
                unlockCarLabel.text = "UNLOCK";
                lockedLabel.enabled = true;
                costLabel.enabled = true;
                costLabel.text = "100,000";
            }
        }
    }

    /// <summary>
    /// Counter 0 loads the race straight away. For every other car, the label text written by the
    /// last Update decides between buying and racing. A purchase only changes cash and the CARn
    /// flag, and the label still reads UNLOCK until the next Update. So the RACE check later in the
    /// same call does not fire, and a second press is needed to race.
    /// </summary>
    public void SelectButton()
    {
        if (counter == 0 )
        {
            selectedcar = 1;
            // Loads the scene at build index 2; selectedcar has already been set, so that scene
            // can read the choice.
            Application.LoadLevel(2);

        }
        if (counter == 1 && unlockCarLabel.text == "UNLOCK")
        {
            // Worked case: with 25000 cash, unlocking this car leaves 5000, which is saved at once
            // together with CAR2 = 1. With 15000, nothing is spent and the warning label shows for
            // about a second.
            if(cash >= 20000)
            {
                cash -= 20000;
                PlayerPrefs.SetInt("CASH", cash);
                PlayerPrefs.SetInt("CAR2", 1);
            }
            else
            {
                notenoughcashlabel.enabled = true;
            }
        }
        if (counter == 1 && unlockCarLabel.text == "RACE")
        {
            selectedcar = 2;
            Application.LoadLevel(2);
        }
        if (counter == 2 && unlockCarLabel.text == "UNLOCK")
        {
            if (cash >= 40000)
            {
                cash -= 40000;
                PlayerPrefs.SetInt("CASH", cash);
                PlayerPrefs.SetInt("CAR3", 1);
            }
            else
            {
                notenoughcashlabel.enabled = true;
            }
        }
        if (counter == 2 && unlockCarLabel.text == "RACE")
        {
            selectedcar = 3;
            Application.LoadLevel(2);
        }
        if (counter == 3 && unlockCarLabel.text == "UNLOCK")
        {
            if (cash >= 60000)
            {
                cash -= 60000;
                PlayerPrefs.SetInt("CASH", cash);
                PlayerPrefs.SetInt("CAR4", 1);
            }
            else
            {
                notenoughcashlabel.enabled = true;
            }
        }
        if (counter == 3 && unlockCarLabel.text == "RACE")
        {
            selectedcar = 4;
            Application.LoadLevel(2);
        }
        if (counter == 4 && unlockCarLabel.text == "UNLOCK")
        {
            if (cash >= 80000)
            {
                cash -= 80000;
                PlayerPrefs.SetInt("CASH", cash);
                PlayerPrefs.SetInt("CAR5", 1);
            }
            else
            {
                notenoughcashlabel.enabled = true;
            }
        }
        if (counter == 4 && unlockCarLabel.text == "RACE")
        {
            selectedcar = 5;
            Application.LoadLevel(2);
        }
        if (counter == 5 && unlockCarLabel.text == "UNLOCK")
        {
            if (cash >= 100000)
            {
                cash -= 100000;
                PlayerPrefs.SetInt("CASH", cash);
                PlayerPrefs.SetInt("CAR6", 1);
            }
            else
            {
                notenoughcashlabel.enabled = true;
            }
        }
        if (counter == 5 && unlockCarLabel.text == "RACE")
        {
            selectedcar = 6;
            Application.LoadLevel(2);
        }
    }

    public void ViewAD()
    {
        // once is a local captured by the delegate, so all calls of this listener share it, and
        // the ad is shown at most once even if "available" is reported repeatedly. Each new ViewAD
        // call starts it again at false.
        bool once = false;
        // If the "default" zone reports no ad, control falls back to ShowAD with its default zone.
        if(HZIncentivizedAd.isAvailable("default"))
        {
            HZIncentivizedAd.AdDisplayListener listener = delegate (string state, string tag) 
            {
                if (state.Equals("available") && !once)
                {

                    Debug.Log("Here");
                    HZIncentivizedAd.show("default");
                    once = true;
                }
                if(state.Equals("fetch_failed"))
                {
                    // The failure message replaces the watch-ad label's text, and nothing in this
                    // class restores it.
                    viewADLabel.text = "No Internet Connection: Please check that you are connected to the internet";
                }
                if (state.Equals("incentivized_result_complete"))
                {
                   // The reward is saved right away, like every other cash change, so it persists
                   // even if the app closes before the next save.
                   cash += 2000;
                    PlayerPrefs.SetInt("CASH", cash);
                }
            };

            HZIncentivizedAd.setDisplayListener(listener);
        }
        else
        {
            
            ShowAD();

        }
    }


    /// <summary>
    /// When the zone is not ready, nothing is shown and no result callback follows, so the player
    /// gets no reward and no message.
    /// </summary>
    public void ShowAD(string zone = "rewardedVideoZone")
    {
        UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();

        // Results arrive through AdCallbackhanler, which is where this path pays its reward.
        options.resultCallback = AdCallbackhanler;
        Debug.Log("InShowAD");

        if (UnityEngine.Advertisements.Advertisement.isReady(zone))
        {
            UnityEngine.Advertisements.Advertisement.Show(zone, options);
            Debug.Log("VideoAD");
        }
        
    }
    void AdCallbackhanler(UnityEngine.Advertisements.ShowResult result)
    {
        // Only a finished ad pays 2000 and saves it; skipped and failed results are only logged.
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                cash = cash + 2000;
                PlayerPrefs.SetInt("CASH", cash);
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.Log("Ad failed");
                break;
        }

    }


    /// <summary>
    /// Nextcar lowers counter and Previouscar raises it. Both empty the bars, because Update only
    /// increases fills and would otherwise leave a higher previous value standing.
    /// </summary>
    public void Nextcar()
    {
        counter -= 1;

        speedSprite.fillAmount = 0;
        accelerationSprite.fillAmount = 0;
        handlingSprite.fillAmount = 0;
        brakesSprite.fillAmount = 0;

    }
    public void Previouscar()
    {
        counter += 1;

        speedSprite.fillAmount = 0;
        accelerationSprite.fillAmount = 0;
        handlingSprite.fillAmount = 0;
        brakesSprite.fillAmount = 0;
    }

    /// <summary>
    /// Each press plays the details tween in the opposite direction from the last press, using
    /// details to remember which way it went.
    /// </summary>
    public void Detailsshow()
    {
        if (!details)
        {
            details = true;
            detailsSprite.GetComponent<TweenPosition>().PlayForward();
        }
        else
        {
            details = false;
            detailsSprite.GetComponent<TweenPosition>().PlayReverse();
        }
    }

    /// <summary>
    /// BackToMain and PlayGameButton mirror each other: each plays the two panel fades in opposite
    /// directions and leaves exactly one of the two cameras active.
    /// </summary>
    public void BackToMain()
    {
        mainmenupanel.GetComponent<TweenAlpha>().PlayForward();
        selectcarpanel.GetComponent<TweenAlpha>().PlayReverse();
        policeCarCamera.SetActive(true);
        selectionCamera.SetActive(false);
    }

    public void PlayGameButton()
    {
        mainmenupanel.GetComponent<TweenAlpha>().PlayReverse();
        selectcarpanel.GetComponent<TweenAlpha>().PlayForward();
        policeCarCamera.SetActive(false);
        selectionCamera.SetActive(true);
    }

    public void MoreGamesButton()
    {
        // Both store buttons only hand a fixed address to the platform's URL opener; no menu state
        // changes.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void RateUsButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hill.drive.racing.crazy.truck");
    }

    public void QuitGameYesButton()
    {
        Application.Quit();
    }

    public void QuitGameNoButton()
    {
        // Reverses the fade that the Escape handler in Update started.
        quitgamepanel.GetComponent<TweenAlpha>().PlayReverse();
    }
}
