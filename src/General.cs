/*
 * Runs one race scene. Start unfreezes time, clears the static pause flag, loads saved cash and
 * activates the player car picked in MainMenu. Update opens the quit panel on Escape and watches
 * LapCheckPoint's static result flags. Two seconds after a result it freezes time, hides the
 * controls and map camera, shows the matching panel and plays an ad once. A win also fills the
 * position labels and pays a cash reward. The public methods are UI button handlers for pausing,
 * control mode, quitting, reloading and cameras.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class General : MonoBehaviour {
public GameObject enemyCar1;
public GameObject enemyCar2;
public GameObject enemyCar3;
public GameObject enemyCar4;
public GameObject enemyCar5;


public GameObject playerCar1;
public GameObject playerCar2;
public GameObject playerCar3;
public GameObject playerCar4;
public GameObject playerCar5;
public GameObject playerCar6;

/// <summary>
/// Set by Update after the result delay, separately from LapCheckPoint.gameover, which only starts
/// that delay.
/// </summary>
public bool gameover=false;
public static bool pausegame=false;
public bool levelcompleted=false;


public GameObject controlsPanel;
public UIPanel gameoverPanel;
public UIPanel completedPanel;
public UIPanel quitgamePanel;
public UIPanel pauseGamePanel;
public UIPanel controlsselectionpanel;
public UIPanel restartconfirmationpanel;
public UIPanel notenoughcashpanel;

public GameObject maincamera;
public GameObject carcamera1;
public GameObject carcamera2;
public GameObject carcamera3;
public GameObject carcamera4;
public GameObject carcamera5;
public GameObject carcamera6;

public GameObject mapcamera;



/// <summary>
/// Steering mode flags written by the three Select handlers, which keep at most one of them true;
/// both false means button controls. Being static, the choice outlives a scene reload.
/// </summary>
public static bool useAccelerometerForSteer =false;
public static bool steeringWheelControl = false;

public static int levelstationscounter = 0;

/// <summary>
/// Seconds to wait after LapCheckPoint raises a result flag before acting on it; the completion and
/// game-over branches count down this same value.
/// </summary>
private float levelcompletiontimer = 2;

public UILabel first;
public UILabel second;
public UILabel third;
public UILabel reward;

/// <summary>
/// Keeps the result ad from replaying, since the result blocks run on every frame once their flag
/// is set.
/// </summary>
private bool once;
/// <summary>
/// Working copy of the saved "CASH" value; rewards are added here and then written back to
/// PlayerPrefs.
/// </summary>
private int cash;
private bool check;
private bool rewardpaid;

	// Use this for initialization
	void Start () {
		// Time.timeScale is global and persists across scene loads, and the result and pause
		// panels leave it at 0.
		Time.timeScale = 1;
		// pausegame is static and outlives the scene, so a race left while paused must not start
		// paused.
		pausegame = false;

		// PlayerPrefs.GetInt returns 0 when "CASH" has never been saved.
		cash = PlayerPrefs.GetInt ("CASH");



////////////////////////////////////// player car selection ///////////////////////////////////
if(MainMenu.selectedcar == 1)
{
// Only the car whose number matches selectedcar stays active. A value outside 1–6 matches no
// branch and leaves every car as placed in the scene.
playerCar1.SetActive(true);
playerCar2.SetActive (false);
playerCar3.SetActive (false);
playerCar4.SetActive (false);
playerCar5.SetActive (false);
playerCar6.SetActive (false);
}
if(MainMenu.selectedcar == 2)
{
playerCar1.SetActive(false);
playerCar2.SetActive (true);
playerCar3.SetActive (false);
playerCar4.SetActive (false);
playerCar5.SetActive (false);
playerCar6.SetActive (false);
}
if(MainMenu.selectedcar == 3)
{
playerCar1.SetActive(false);
playerCar2.SetActive (false);
playerCar3.SetActive (true);
playerCar4.SetActive (false);
playerCar5.SetActive (false);
playerCar6.SetActive (false);
}
if(MainMenu.selectedcar == 4)
{
playerCar1.SetActive(false);
playerCar2.SetActive (false);
playerCar3.SetActive (false);
playerCar4.SetActive (true);
playerCar5.SetActive (false);
playerCar6.SetActive (false);
}
if(MainMenu.selectedcar == 5)
{
playerCar1.SetActive(false);
playerCar2.SetActive (false);
playerCar3.SetActive (false);
playerCar4.SetActive (false);
playerCar5.SetActive (true);
playerCar6.SetActive (false);
}
if(MainMenu.selectedcar == 6)
{
playerCar1.SetActive(false);
playerCar2.SetActive (false);
playerCar3.SetActive (false);
playerCar4.SetActive (false);
playerCar5.SetActive (false);
playerCar6.SetActive (true);
}

}


public void ShareOnFB(){
		FBHandler.Share();
	}
	
	// Update is called once per frame
	void Update () {

//////////////////// ESC PRESS //////////////////////////

		if(Input.GetKeyDown(KeyCode.Escape))
		{
		// Same effect as QuitGame: freezes time and shows the quit confirmation, which
		// QuitGameNoButton undoes.
		Time.timeScale=0;
			mapcamera.SetActive(false);
			quitgamePanel.GetComponent<TweenAlpha>().PlayForward();
			controlsPanel.SetActive(false);
			pausegame=true;
			
			
		}

	if(LapCheckPoint.levelcompleted ==true)
		{
		
		
		if(levelcompletiontimer >=0)
		{
		// With timeScale at 1 and 60 frames per second, about 120 frames pass before the result is
		// shown.
		levelcompletiontimer -= Time.deltaTime;
		}
		if(levelcompletiontimer <=0)
		{
		levelcompleted =true;



		// Positions supplies the finishing order as display strings, and the reward checks below
		// compare them with "Player Car".
		first.text=Positions.firstposition;
		second.text=Positions.secondposition;
		third.text=Positions.thirdposition;

		// rewardpaid makes the reward count only once, even though this block runs every frame after
		// the delay.
		if(rewardpaid==false)
		{	


		// The first matching place wins: 1st pays 10,000, 2nd pays 5,000, 3rd pays 2,000. For
		// example, 3,000 saved cash and a second place saves 8,000.
		if(Positions.firstposition == "Player Car"){
		reward.text="+ 10,000 CASH";	
		cash += 10000;
		PlayerPrefs.SetInt("CASH", cash);
		}
	 else if(Positions.secondposition == "Player Car"){
		reward.text="+ 5,000 CASH";		
		cash += 5000;
		PlayerPrefs.SetInt("CASH", cash);
		}
	else if(Positions.thirdposition == "Player Car"){
		reward.text="+ 2,000 CASH";		
		cash += 2000;
		PlayerPrefs.SetInt("CASH", cash);
		}
			else {
			reward.text="YOU LOST";
			}	
				
				
				
			// Set after every branch, a loss included, so the labels are written only once.
			rewardpaid = true;
		}

			
		}
		}
			if(LapCheckPoint.gameover ==true)
		{
		
		
		if(levelcompletiontimer >=0)
		{
		levelcompletiontimer -= Time.deltaTime;
		}
		if(levelcompletiontimer <=0)
		{
		gameover =true;
		
			
		}
		}
		
		if(gameover == true){
		if(once ==false)
		{
			// The game-over ad plays only when Heyzap reports a "default" video ready, and fetch
			// then requests the next one. once is set either way, so an unavailable ad is not
			// retried.
			if (HZVideoAd.isAvailable("default")){
		HZVideoAd.show("default");
		HZVideoAd.fetch("default");
		once =true;
		}
			
			once=true;
		}
		// Runs every frame while gameover is true, so time stays frozen until the scene is left
		// through a button.
		Time.timeScale=0;
		controlsPanel.SetActive(false);
		
		gameoverPanel.GetComponent<TweenAlpha>().PlayForward();
			mapcamera.SetActive(false);
			
		}
		if(levelcompleted == true){
			
	if(once ==false)
		{
		// The completion ad uses Unity Ads when one is ready and otherwise falls back to a Heyzap
		// video.
		if(Advertisement.IsReady()){
			Advertisement.Show();
		}	else {
		
		HZVideoAd.show("default");
		
		}
		
		
		
			
			once=true;
		}
			
		Time.timeScale=0;
		controlsPanel.SetActive(false);
		completedPanel.GetComponent<TweenAlpha>().PlayForward();
			mapcamera.SetActive(false);
		}
	}

	
public void ToyCarGameAD()
	{

	Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.toy.car.simulation.free.apps");
	}
public void controlsselectionbutton()
	{
		// Freezes the race while the player chooses a mode; each Select handler restores timeScale
		// 1 and hides the panel again.
		Time.timeScale=0;
		controlsselectionpanel.alpha=1;
		mapcamera.SetActive (false);

}
public void SelectTiltControls(){	
		Time.timeScale=1;
		controlsselectionpanel.alpha=0;
		// Tilt steering; clears the wheel flag so only one steering mode is active.
		useAccelerometerForSteer = true;
		steeringWheelControl = false;

		mapcamera.SetActive (true);
	}
	public void SelectSteeringControls(){	
		Time.timeScale=1;
		controlsselectionpanel.alpha=0;
		// Wheel steering; clears the tilt flag.
		steeringWheelControl = true;
		useAccelerometerForSteer = false;

		mapcamera.SetActive (true);

}
public void SelectButtonControls(){	
		Time.timeScale=1;
		controlsselectionpanel.alpha=0;
		// Clearing both flags selects button controls.
		steeringWheelControl = false;
		useAccelerometerForSteer = false;

	mapcamera.SetActive (true);

}
public void PauseGame(){
		// An ad is attempted on every pause, before the pause panel is shown.
		if(Advertisement.IsReady()){
			Advertisement.Show();
		}	else {
		
		HZVideoAd.show("default");
		
		}
		
		
		
		pausegame=true;
		Time.timeScale=0;
		controlsPanel.SetActive(false);
		pauseGamePanel.GetComponent<TweenAlpha>().PlayForward();
			mapcamera.SetActive(false);
			
		}
	public void ResumeGame(){
	// Undoes PauseGame: unfreezes time, restores the controls and map camera, and fades the pause
	// panel out.
	pausegame=false;
		Time.timeScale=1;
		controlsPanel.SetActive(true);	
		pauseGamePanel.GetComponent<TweenAlpha>().PlayReverse();
			mapcamera.SetActive(true);
		}
		
 public void QuitGame(){
		Time.timeScale=0;
		controlsPanel.SetActive(false);
		quitgamePanel.GetComponent<TweenAlpha>().PlayForward();
			mapcamera.SetActive(false);
			pausegame=true;
		}
	public void QuitGameNoButton(){
		// Undoes QuitGame and the Escape handler.
		Time.timeScale=1;
		controlsPanel.SetActive(true);

		quitgamePanel.GetComponent<TweenAlpha>().PlayReverse();
		mapcamera.SetActive(true);
		pausegame=false;
		quitgamead= false;
	}
	public static bool quitgame = false;
	private bool quitgamead = false;
	public void QuitGameYesButton(){
				
				// Application.Quit does nothing in the editor.
				Application.Quit();

		}
		public void MainMenuButton(){
		// Loads build index 0.
		Application.LoadLevel(0);
		}
		
		public void ReplayButton(){
		// Reloads the current scene; Start here and in LapCheckPoint resets the static flags that
		// would otherwise carry over.
		Application.LoadLevel(Application.loadedLevel);
		}
		
		public void ToggleCamera(){
		// The main camera's active state decides the direction, so the six car cameras always
		// switch opposite to it.
		if(maincamera.activeInHierarchy == true)
		{
		maincamera.SetActive(false);
		carcamera1.SetActive(true);
		carcamera2.SetActive(true);
		carcamera3.SetActive(true);
		carcamera4.SetActive(true);
		carcamera5.SetActive(true);
		carcamera6.SetActive(true);
		}
		else {
			maincamera.SetActive(true);
		carcamera1.SetActive(false);
		carcamera2.SetActive(false);
		carcamera3.SetActive(false);
		carcamera4.SetActive(false);
		carcamera5.SetActive(false);
		carcamera6.SetActive(false);
		
		}
		}
}
