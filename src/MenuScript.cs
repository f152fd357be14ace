/*
 * Runs the car-selection menu. Arrow keys or Next/Prev move an index over menuCars; every frame
 * only the car at that index is shown, and it spins if enabled. Lap and opponent counters are
 * changed through the public buttons and echoed into the input fields. Clicking the play texture
 * stores the car resource name, laps, opponents and race type in PlayerPrefs and loads
 * levelToLoad.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MenuScript : UnityEngine.MonoBehaviour
{
    [System.Serializable]
    public class MenuCar
    {
        public GameObject car;
        public string resourceName;
    }

    public List<MenuCar> menuCars = new List<MenuCar>(); // Our collection of cars
    public GUITexture PlayGameBtn; //for playgamebutton>text
    private int index;
    public bool shouldRotateCar;

   
    public InputField lapField;
    public InputField opponentField;
    public Toggle circuit;


   
    private int laps = 3;
    private int opponents = 3;

    public string levelToLoad = "Race"; // Level to load

    // Our initial rotation; used when changing cars; so that our new car has the same rotation as the
    // previously selected car
    private Vector3 initialRotation;

	private float native_width;
	private float native_height;
   
    void Start()
    {
       
        Time.timeScale = 1;

        for (int i = 0; i < menuCars.Count; ++i)
        {
            // Each pass overwrites this, so the saved rotation is the last car's angles and is
            // applied to every car when it is deselected.
            initialRotation = menuCars[i].car.transform.eulerAngles;

            // Disable our cars so we only see the one selected car at the start
            if (i != index)
                menuCars[i].car.SetActive(false);
        }

    }

    void Update()
    {
       
        SwitchCars();
        print("Calling");
        // The fields only display the counters; they are rewritten from laps and opponents every
        // frame.
        lapField.text=laps.ToString();
        opponentField.text=opponents.ToString();
        if (Input.GetMouseButtonDown(0))																								
        {
            
            // HitTest checks the click's screen position against the GUITexture's on-screen
            // rectangle.
            if(PlayGameBtn.HitTest(Input.mousePosition))
			{
				StartCoroutine(Load());
				BeginRace();
                
                    
			}
        }

    }

    void SwitchCars()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
            Prev();

        if (Input.GetKeyDown(KeyCode.RightArrow))
            Next();

		
        // Next and Prev change index without bounds, so it is pulled back into range here before
        // use; pressing Right on the last car leaves the index on that car.
        index = Mathf.Clamp(index, 0, menuCars.Count - 1);

        // Loop through all cars; disable current one; highlight car that's selected
        for (int i = 0; i < menuCars.Count; ++i)
        {
            if (i != index)
            {
                menuCars[i].car.SetActive(false);
                // Resetting deselected cars means a car shown again starts from the saved rotation
                // rather than where it stopped spinning.
                menuCars[i].car.transform.eulerAngles = initialRotation;
            }
            else
            {
                menuCars[i].car.SetActive(true);
                if (shouldRotateCar)
                {
                    // Turns about 30 degrees per second, since the angle is scaled by frame time.
                    menuCars[i].car.transform.Rotate(Vector3.up * 30.0f * Time.deltaTime);
                }
            }
        }
    }

   

	public void AddLap()
	{
		laps++;
        lapField.text = laps.ToString();
        print(lapField.text);
	}
	public void MinusLap()
	{
		// Laps stay at one or more; opponents are kept between 0 and 5 below.
		if(laps>1)
		{
			laps--;
		}
		print(laps);
	}

	public void AddOpponent()
	{
		if(opponents<5)
		{
			opponents++;
		}
		print(opponents);
	
	}
	public void MinusOpponent()
	{
		if(opponents>0)
		{
			opponents--;
		}
		print(opponents);
	
	}

	public void Next()
	{
		index++;
	
	}
	public void Prev()
	{
		index--;
	
	}
	public void BeginRace()																						
    {
        PlayerPrefs.SetString("PlayerCar", menuCars[index].resourceName);
        PlayerPrefs.SetInt("Laps", laps);
        PlayerPrefs.SetInt("Opponents", opponents);
        // RaceType is stored as 1 when the circuit toggle is on and 2 otherwise.
        if (circuit.isOn)
        {
            PlayerPrefs.SetInt("RaceType", 1);
        }
        else
        {
            PlayerPrefs.SetInt("RaceType", 2);
        }
        
        Application.LoadLevel(levelToLoad);
    }

	IEnumerator Load() {
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.DontShow);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
}
