using UnityEngine;

/// <summary>
/// Waypoint trigger that lets each car count one pass at a time. On entry, a tagged car increments
/// its PlayerPositionWayPoints.waypointCounter once and sets its own flag, so further entries are
/// ignored. Update clears that flag again when the car's LapCheckPoint count reaches set values,
/// and a matching guard makes each of these clears happen only once. The player's pass also
/// advances LapCheckPoint.checkpointcounter.
/// </summary>
public class WayPointsCheck : MonoBehaviour {

	/// <summary>
	/// True after this car has counted this waypoint. Update clears it to allow exactly one more
	/// count.
	/// </summary>
	private  bool playercar;
	private  bool enemy1;
	private  bool enemy2;
	private  bool enemy3;
	private  bool enemy4;
	private  bool enemy5;

	//player lap counter;
	bool once;
	bool once2;

	//Enemy lap counters
	bool enemy1once;
	bool enemy2once;
	bool enemy3once;
	bool enemy4once;
	bool enemy5once;

	/// <summary>
	/// Second and third clear guards for each enemy, tied to its count reaching 3 and 4.
	/// </summary>
	bool enemy1once2;
	bool enemy2once2;
	bool enemy3once2;
	bool enemy4once2;
	bool enemy5once2;

	bool enemy1once3;
	bool enemy2once3;
	bool enemy3once3;
	bool enemy4once3;
	bool enemy5once3;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	  
		// Example: the player enters while the counter is 1, so waypointCounter becomes 1 and
		// playercar is set. When the counter reaches 2, the flag is cleared once. Without the once
		// guard, every frame at 2 would clear it again, so repeated entries would keep counting.
		if(LapCheckPoint.counter == 2 && !once )
		{
			playercar = false;
			once = true;
		}
		if(LapCheckPoint.counter == 3 && !once2 )
		{
			playercar = false;
			once2 = true;
		}

		// Enemies are cleared at counts 2, 3 and 4, one step more than the player, so each enemy
		// can count this waypoint up to four times.
		if(LapCheckPoint.enemycar1  == 2 && !enemy1once )
		{
			enemy1 = false;
			enemy1once = true;
		}
		if(LapCheckPoint.enemycar1  == 3 && !enemy1once2 )
		{
			enemy1 = false;
			enemy1once2 = true;			
		}
		if(LapCheckPoint.enemycar1  == 4 && !enemy1once3 )
		{
			enemy1 = false;
			enemy1once3 = true;			
		}


		if(LapCheckPoint.enemycar2  == 2 && !enemy2once )
		{
			enemy2 = false;
			enemy2once = true;
		}
		if(LapCheckPoint.enemycar2  == 3 && !enemy2once2 )
		{
			enemy2 = false;
			enemy2once2 = true;			
		}
		if(LapCheckPoint.enemycar2  == 4 && !enemy2once3 )
		{
			enemy2 = false;
			enemy2once3 = true;			
		}


		if(LapCheckPoint.enemycar3 == 2 && !enemy3once )
		{
			enemy3 = false;
			enemy3once = true;
		}
		if(LapCheckPoint.enemycar3 == 3 && !enemy3once2 )
		{
			enemy3 = false;
			enemy3once2 = true;			
		}
		if(LapCheckPoint.enemycar3 == 4 && !enemy3once3 )
		{
			enemy3 = false;
			enemy3once3 = true;			
		}

		if(LapCheckPoint.enemycar4 == 2 && !enemy4once )
		{
			enemy4 = false;
			enemy4once = true;
		}
		if(LapCheckPoint.enemycar4 == 3 && !enemy4once2 )
		{
			enemy4 = false;
			enemy4once2 = true;			
		}
		if(LapCheckPoint.enemycar4 == 4 && !enemy4once3 )
		{
			enemy4 = false;
			enemy4once3 = true;			
		}

		if(LapCheckPoint.enemycar5 == 2 && !enemy5once )
		{
			enemy5 = false;
			enemy5once = true;
		}
		if(LapCheckPoint.enemycar5 == 3 && !enemy5once2 )
		{
			enemy5 = false;
			enemy5once2 = true;			
		}
		if(LapCheckPoint.enemycar5 == 4 && !enemy5once3)
		{
			enemy5 = false;
			enemy5once3 = true;
		}
	}
	/// <summary>
	/// The tag picks the car, and a collider with any other tag changes nothing. Each branch needs
	/// a PlayerPositionWayPoints component on the entering object.
	/// </summary>
	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "MyCar" && !playercar)
		{
			col.gameObject.GetComponent<PlayerPositionWayPoints>().waypointCounter++;
			// Only the player's pass also advances the shared checkpoint count.
			LapCheckPoint.checkpointcounter++;
			playercar = true;	
		}

		if(col.gameObject.tag == "EnemyCars1" && !enemy1)
		{
			
			col.gameObject.GetComponent<PlayerPositionWayPoints>().waypointCounter++;
			enemy1 = true;	
		}
		if(col.gameObject.tag == "EnemyCars2" && !enemy2)
		{
			
			col.gameObject.GetComponent<PlayerPositionWayPoints>().waypointCounter++;
			enemy2 = true;	
		}
		if(col.gameObject.tag == "EnemyCars3" && !enemy3)
		{
			
			col.gameObject.GetComponent<PlayerPositionWayPoints>().waypointCounter++;
			enemy3 = true;	
		}
		if(col.gameObject.tag == "EnemyCars4" && !enemy4)
		{
			
			col.gameObject.GetComponent<PlayerPositionWayPoints>().waypointCounter++;
			enemy4 = true;	
		}
		if(col.gameObject.tag == "EnemyCars5" && !enemy5)
		{
			
			col.gameObject.GetComponent<PlayerPositionWayPoints>().waypointCounter++;
			enemy5 = true;	
		}
	}
}
