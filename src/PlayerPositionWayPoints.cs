using UnityEngine;

public class PlayerPositionWayPoints : MonoBehaviour {

    /// <summary>
    /// Number of waypoints this car has passed, used by Positions to rank cars.
    /// </summary>
    public int waypointCounter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
