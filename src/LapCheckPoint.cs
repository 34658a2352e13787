/*
 * Counts laps at a trigger. OnTriggerEnter raises the static player lap counter, and separate
 * static counters for each enemy tag. While the race runs, Update times the current lap. At each
 * new lap count it stores the last lap time, keeps the best time in PlayerPrefs and shows a lap
 * notice for one second. Reaching count 4 sets the static levelcompleted flag that General polls.
 * Start resets all statics because they survive scene reloads.
 */
using UnityEngine;

public class LapCheckPoint : MonoBehaviour {
public GameObject enemycar1object;
public GameObject enemycar2object;
public GameObject enemycar3object;
public GameObject enemycar4object;
public GameObject enemycar5object;

private float timer = 0;
private float besttime =0;
private float lastlaptimer =0;
public UILabel lapCounter;
public UILabel timerLabel;
public UILabel lastlapTimerLabel;
public UILabel bestTimerLabel;

public UILabel lapreminder;

public UISprite RPMSprite;

bool starttimer= false;
bool start= false;
bool once = false;
bool once2 =false;
bool once3 =false;
bool once4 =false;
bool firstlapshown = false;


/// <summary>
/// 0 before the first crossing, 1–3 while that lap is driven, 4 once the race is finished.
/// </summary>
public static int counter = 0;
public static int enemycar1= 0;
public static int enemycar2= 0;
public static int enemycar3= 0;
public static int enemycar4= 0;
public static int enemycar5= 0;
/// <summary>
/// A player crossing after the first counts as a lap only when this exceeds 140. Start sets it to
/// 0.
/// </summary>
public static int checkpointcounter= 0;
public static bool levelcompleted = false;
public static bool gameover = false;

public static bool first = false;
public static bool second= false;
public static bool third= false;

public static float lasttimer1;
public static float lasttimer2;
public static float lasttimer3;

bool newbestscore = false;

	// Use this for initialization
	void Start () {
	counter = 0;
	 enemycar1= 0;
 enemycar2= 0;
 enemycar3= 0;
 enemycar4= 0;
 enemycar5= 0;
		checkpointcounter= 0;
		levelcompleted = false;
		gameover = false;
		
		
		first= false;
		second= false;
		third= false;

		lasttimer1=0;
		lasttimer2=0;
		lasttimer3=0;
		
		
		
		// The "Once" key makes this seed BestTime only on the first run, so later runs keep the
		// saved record.
		if(PlayerPrefs.GetInt("Once") !=1){
		PlayerPrefs.SetFloat("BestTime",350.007f);
		PlayerPrefs.SetInt("Once",1);
		}
		counter =0;
		besttime = PlayerPrefs.GetFloat("BestTime");
		lastlaptimer =0;
		levelcompleted= false;
		lasttimer = timer;
	}
	
	bool complete = false;
	float lasttimer;
 bool showlapreminder= false;
 float showtimer = 1;
	// Update is called once per frame
	void Update () {
	
	// Hides the lap notice one second after it is raised, then resets the countdown for the next
	// notice.
	if(showlapreminder ==true)
	{
	if(showtimer >=0){
	showtimer-=Time.deltaTime;
	}
	if(showtimer <=0)
	{
	showtimer = 1;
	showlapreminder =false;
	lapreminder.enabled= false;
	}
	}
	
	
				if(levelcompleted == true){
				
				
				if(timer >20)
				{
				first = true;	
				second= false;
				third= false;	
				}
				if(timer > 10 && timer < 20 )
				{
				first = false;	
				second= true;
				third= false;	
				}
				
				if(timer > 5 && timer < 10)
				{
				first = false;	
				second= false;
				third= true;	
				}
			}
			
		
	RPMSprite.fillAmount=RCCUIDashboardDisplay.rpm;
	if(start == true)
	{
	// The labels refresh only after the player's first trigger crossing sets start.
	timerLabel.text = timer.ToString("F3");
	lastlapTimerLabel.text = lastlaptimer.ToString("F3");
	bestTimerLabel.text = besttime.ToString("F3");
	


		// Lap 1 starts timing on the first crossing, and firstlapshown limits its notice to one
		// showing.
		if(counter == 1){timer+= Time.deltaTime;lapCounter.text="1/3";lapreminder.text = "1st LAP";
		if(firstlapshown==false){
		showlapreminder= true;
		lapreminder.enabled = true;
		firstlapshown = true;}
		
		
		}
		
		if (counter == 2)
		{
		// Runs on the first frame of lap 2 only. Lap 1's time becomes lastlaptimer, replaces the
		// best if lower, then the timer restarts. Example: a 42.5 s lap with best 50 saves 42.5.
		if(once == false)
		{
		
		lastlaptimer = timer;
		if(besttime > timer)
				{ 
					besttime= timer;
					PlayerPrefs.SetFloat("BestTime",besttime);
				}
					timer = 0;
	
				
				once = true;
				showlapreminder= true;
		     lapreminder.enabled = true;
		}
		timer+= Time.deltaTime;
		lapCounter.text="2/3";
	 lapreminder.text = "2nd LAP";
		}
		if(counter == 3)
		{
		// The same bookkeeping for the end of lap 2.
		if(once2 == false)
		{
		
		lastlaptimer = timer;
		if(besttime > timer)
				{ 
					besttime= timer;
					PlayerPrefs.SetFloat("BestTime",besttime);
				}
					timer = 0;

					once2 = true;
					showlapreminder= true;
		      lapreminder.enabled = true;
		}
		timer+= Time.deltaTime;
		lapCounter.text="3/3";
lapreminder.text = "LAST LAP";

		}
		
		
		if(counter == 4){
		// The final lap's time is compared with the best, but the timer is not reset;
		// levelcompleted is set again on every later frame.
		if(once3 == false){
		lastlaptimer = timer;
		if(besttime > timer)
				{ 
					besttime= timer;
					PlayerPrefs.SetFloat("BestTime",besttime);
				}
					
			showlapreminder= true;
		      lapreminder.enabled = true;
					once3 =true;
}
					
			timer+= Time.deltaTime;
lapreminder.text = "COMPLETED";
			levelcompleted= true;
		}
}
}
	public void OnTriggerEnter(Collider col) {

		if(col.gameObject.tag == "MyCar") {
			start = true;
			// The first player crossing always counts, starting lap 1 without the checkpoint
			// requirement.
			if(counter == 0)
			{counter++;}
			else if(checkpointcounter > 140)
			{
				counter ++;
			}		
		}
		if(col.gameObject.tag == "EnemyCars1") {
			// Enemy counters rise on every crossing by a car with that tag, with no checkpoint
			// check.
			enemycar1 ++;		
		}
		if(col.gameObject.tag == "EnemyCars2") {
						enemycar2 ++;		
		}
		if(col.gameObject.tag == "EnemyCars3") {
						enemycar3 ++;		
		}
		if(col.gameObject.tag == "EnemyCars4") {
						enemycar4 ++;		
		}
		if(col.gameObject.tag == "EnemyCars5") {
						enemycar5 ++;		
		}
	}
	
	public void CheckBestTime()
	{
		// The same best-time comparison as at lap ends, and it also raises newbestscore.
		if(besttime > timer)
		{ 
		besttime= timer;
		PlayerPrefs.SetFloat("BestTime",besttime);
		newbestscore = true;
		}	
	}
}
