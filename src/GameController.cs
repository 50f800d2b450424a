/*
 * Runs a level's countdown, its win, lose and pause panels, and its rewards. Update counts down
 * until done is set by Complete or Failed; Failed is called here on timeout and can also arrive by
 * message name. Both handlers send b_handbreake and switch the menu panels. Complete turns the
 * remaining time into a medal and cash and saves them in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	////GUI
	public GameObject gui;
	public GameObject menu;
	public SpriteRenderer medal;
	public Sprite medal0;
	public Sprite medal1;
	public Sprite medal2;
	public GameObject menuComplete;
	public GameObject menuFailed;
	public GameObject menuPause;
	public TextMesh timeMesh;
	public float time;
	/// <summary>
	/// Seconds left; Complete compares this against thirds of time.
	/// </summary>
	private float myTimer;
	private int myTimerInt;
	public TextMesh timeBonus;
	public TextMesh cashText;

	////

	private bool done;



	// Use this for initialization
	void Start () {
		done = false;
		Time.timeScale = 1f;
		HideMenu();

		myTimer = time;
	}
	
	// Update is called once per frame
	void Update () {
		if (myTimer>0 && !done)
		{
			myTimer -= Time.deltaTime;
			// Rounded for display, so 4.6 seconds left shows "time:5s".
			myTimerInt = Mathf.RoundToInt(myTimer);
			timeMesh.text = "time:" + myTimerInt + "s";
		}
		else if (myTimer<=0 && !done)
		{
			Failed();
		}
	}

	public void Pause()
	{
		Time.timeScale = 0;
		gui.SetActive(false);
		menu.SetActive(true);
		menuComplete.SetActive(false);
		menuFailed.SetActive(false);
		menuPause.SetActive(true);
	}

	public void LoadMenu()
	{
		Application.LoadLevel("menu");
	}

	public void ReLoad()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void LoadNext()
	{
		// Only names level0 through level9 match: level3 loads level4, and level9 loads level10.
		// Any other scene name loads nothing.
		for (int i = 0; i < 10; i++)
		{
			string curLvl = "level" + i;
			if (Application.loadedLevelName == curLvl)
			{
				int nextNum = i + 1;
				Application.LoadLevel("level" + nextNum);
			}
		}
	}

	public void HideAll()
	{
		gui.SetActive(false);
		menu.SetActive(false);
	}

	public void HideMenu()
	{
		Time.timeScale = 1f;
		gui.SetActive(true);
		menu.SetActive(false);
	}

	public void Complete()
	{
		done = true;
		gameObject.SendMessage("b_handbreake");
		gui.SetActive(false);
		menu.SetActive(true);
		menuComplete.SetActive(true);
		menuFailed.SetActive(false);
		menuPause.SetActive(false);
		
		int bonus = 10;

		// For example, with time 90 the tier step is 30. 20 seconds left gives medal0 and bonus 0,
		// 45 gives medal1 and bonus 20, and 70 gives medal2 and bonus 40. Exactly 30 matches no
		// branch, so the sprite is unchanged and the result is bonus 10 and medal 0.
		float lvlTime = time / 3;
		int resultMedal = 0;

		if (myTimer<lvlTime)
		{
			medal.sprite = medal0;
			bonus = 0;
		}
		if (myTimer>lvlTime)
		{
			medal.sprite = medal1;
			bonus = 20;
			resultMedal = 1;
		}
		if (myTimer>lvlTime*2)
		{
			medal.sprite = medal2;
			bonus = 40;
			resultMedal = 2;
		}

		timeBonus.text = "" + bonus;

		string medalname = Application.loadedLevelName + "medal";
		// Only a better medal overwrites the stored best.
		if (resultMedal > PlayerPrefs.GetInt(medalname))
			PlayerPrefs.SetInt(medalname, resultMedal);
		
		// Medal 2 with bonus 40 gives 200 + 400 = 600 cash.
		int resultCash = resultMedal*100 + bonus*10;

		cashText.text = "" + resultCash;

		int Cash = PlayerPrefs.GetInt("Cash");
		Cash += resultCash;
		PlayerPrefs.SetInt("Cash", Cash);
		// Marks this scene as finished under its own name; levelButton and levelUnlock read keys
		// of this form.
		PlayerPrefs.SetInt(Application.loadedLevelName, 1) ;

		// Freezes the game until HideMenu restores timeScale to 1.
		Time.timeScale = 0f;
	}

	public void Failed()
	{
		done = true;
		gameObject.SendMessage("b_handbreake");
		gui.SetActive(false);
		menu.SetActive(true);
		menuComplete.SetActive(false);
		menuFailed.SetActive(true);
		menuPause.SetActive(false);
	}
}
