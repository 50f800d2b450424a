/*
 * Switches the menu among three panels, keeping exactly one of main, levels and cars active, and
 * starts on main. levelSelector sends a ShowCars message to the object tagged MAIN, and that name
 * matches a method here.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {

	public GameObject MainGO;
	public GameObject LevelsGO;
	public GameObject CarsGO;

	public void ShowMain()
	{
		MainGO.SetActive(true);
		LevelsGO.SetActive(false);
		CarsGO.SetActive(false);
	}
	
	public void ShowLevels()
	{
		MainGO.SetActive(false);
		LevelsGO.SetActive(true);
		CarsGO.SetActive(false);
	}
	
	public void ShowCars()
	{
		MainGO.SetActive(false);
		LevelsGO.SetActive(false);
		CarsGO.SetActive(true);
	}

	// Use this for initialization
	void Start () {
		ShowMain();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
