/*
 * Tracks the race order and the player's speed for the HUD. Start picks the first of the six
 * selectable cars that is active in the hierarchy as the player's car. It then builds the cars
 * array with that car at index 0, followed by the five rivals. Each Update ranks that array by
 * each car's waypoint count, shows the player's place out of six and the speed, and writes the
 * names of the top three into static strings that other scripts can read.
 */
using UnityEngine;
using System.Linq;

public class Positions : MonoBehaviour
{
    public GameObject playerCar;

    public GameObject enemyCar1;
    public GameObject enemyCar2;
    public GameObject enemyCar3;
    public GameObject enemyCar4;
    public GameObject enemyCar5;

    /// <summary>
    /// Static, so the last values written here stay readable after this object is gone. Each frame
    /// all six cars are tested against the top three slots, so all three strings are rewritten.
    /// </summary>
    public static string firstposition;
    public static string secondposition;
    public static string thirdposition;

    public GameObject[] cars;

    public GameObject[] carsPosition;

    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;
    public GameObject car6;

    public UILabel playerPosition;
    public UILabel speedlabel;



    // Use this for initialization
    void Start ()
    {
 
        // Only the first active car in the order car1 to car6 is taken; if none is active,
        // playerCar keeps the value assigned in the inspector.
        if (car1.activeInHierarchy)
        {
            playerCar = car1;
        }
        else if(car2.activeInHierarchy)
        {
            playerCar = car2;
        }
        else if (car3.activeInHierarchy)
        {
            playerCar = car3;
        }
        else if (car4.activeInHierarchy)
        {
            playerCar = car4;
        }
        else if (car5.activeInHierarchy)
        {
            playerCar = car5;
        }
        else if (car6.activeInHierarchy)
        {
            playerCar = car6;
        }

        // The array is created here, so Update relies on Start having run first; the player always
        // sits at index 0.
        cars = new GameObject[6];

        cars[0] = playerCar ;
        cars[1] = enemyCar1;
        cars[2] = enemyCar2;
        cars[3] = enemyCar3;
        cars[4] = enemyCar4;
        cars[5] = enemyCar5;


    }
	
	// Update is called once per frame
	void Update ()
    {
        // Logs the current leader's name every frame.
        Debug.Log(firstposition);

        // The shown speed is the controller's speed doubled and rounded to a whole number by the
        // "0" format: for example, 42.6 becomes 85.2 and is shown as "85".
        speedlabel.text = ((playerCar.GetComponent<RCCCarControllerV2>().speed)*2).ToString("0");

        // Sorting by waypointCounter in descending order puts the car that has passed the most
        // waypoints first. OrderByDescending is stable, so tied cars keep their array order, and
        // the player at index 0 ranks ahead of any rival with the same count. Example: player 5,
        // enemyCar1 7, all others 3 or less gives enemyCar1 first and the player second, so the
        // label reads 2/6.
        carsPosition =   cars.OrderByDescending(car => car.GetComponent<PlayerPositionWayPoints>().waypointCounter).ToArray();

        if (carsPosition[0] == playerCar)
        {
            playerPosition.text = "1/6";
        }
        if (carsPosition[1] == playerCar)
        {
            playerPosition.text = "2/6";
        }
        if (carsPosition[2] == playerCar)
        {
            playerPosition.text = "3/6";
        }
        if (carsPosition[3] == playerCar)
        {
            playerPosition.text = "4/6";
        }
        if (carsPosition[4] == playerCar)
        {
            playerPosition.text = "5/6";
        }
        if (carsPosition[5] == playerCar)
        {
            playerPosition.text = "6/6";
        }

        //positions for top 3

        //player
        if (carsPosition[0] == playerCar)
        {
            firstposition = "Player Car";
        }
        if (carsPosition[1] == playerCar)
        {
            secondposition = "Player Car";
        }
        if (carsPosition[2] == playerCar)
        {
            thirdposition = "Player Car";
        }
        //ford lasan
        if (carsPosition[0] == enemyCar1)
        {
            firstposition = "Ford Lasan";
        }
        if (carsPosition[1] == enemyCar1)
        {
            secondposition = "Ford Lasan";
        }
        if (carsPosition[2] == enemyCar1)
        {
            thirdposition = "Ford Lasan";
        }
        //mazda tori
        if (carsPosition[0] == enemyCar2)
        {
            firstposition = "Mazda Tori";
        }
        if (carsPosition[1] == enemyCar2)
        {
            secondposition = "Mazda Tori";
        }
        if (carsPosition[2] == enemyCar2)
        {
            thirdposition = "Mazda Tori";
        }
        //ford gobi
        if (carsPosition[0] == enemyCar3)
        {
            firstposition = "Ford Gobi";
        }
        if (carsPosition[1] == enemyCar3)
        {
            secondposition = "Ford Gobi";
        }
        if (carsPosition[2] == enemyCar3)
        {
            thirdposition = "Ford Gobi";
        }
        //mazda thipar
        if (carsPosition[0] == enemyCar4)
        {
            firstposition = "Mazda Thipar";
        }
        if (carsPosition[1] == enemyCar4)
        {
            secondposition = "Mazda Thipar";
        }
        if (carsPosition[2] == enemyCar4)
        {
            thirdposition = "Mazda Thipar";
        }
        //ford loki
        if (carsPosition[0] == enemyCar5)
        {
            firstposition = "Ford Loki";
        }
        if (carsPosition[1] == enemyCar5)
        {
            secondposition = "Ford Loki";
        }
        if (carsPosition[2] == enemyCar5)
        {
            thirdposition = "Ford Loki";
        }

    }
}
