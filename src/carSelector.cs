/*
 * Car chooser that shows one car from cars at a time and cycles with wrap-around. SelectCar saves
 * the index under "car" and loads the level stored under "level". GetMoney plays a rewarded video;
 * when it finishes, 15000 cash is added.
 */
using UnityEngine;
using System.Collections.Generic;

public class carSelector : MonoBehaviour {

	private int curCar;
	public List<GameObject> cars = new List<GameObject>();

	// Use this for initialization
	void Start () {
		// The restored index must be within cars.
		curCar = PlayerPrefs.GetInt("car");
		ShowCar();
	}

	void NextCar () {
		curCar ++;
		// With 3 cars, index 2 steps to 3 and wraps to 0.
		if (curCar > cars.Count-1)
		{
			curCar = 0;
		}
		ShowCar();
	}

	void PrewCar () {
		curCar --;
		if (curCar<0)
		{
			curCar = cars.Count-1;
		}
		ShowCar();
	}

	void ShowCar()
	{
		for (int i = 0; i < cars.Count; i++)
		{
			if (i!=curCar)
			{
				cars[i].SetActive(false);
			}
			else
			{
				cars[i].SetActive(true);
			}
		}
	}

	void SelectCar()
	{
		PlayerPrefs.SetInt("car",curCar);
		// "level" holds curLevel + 1, as written by levelSelector.SelectLevel.
		Application.LoadLevel("level" + PlayerPrefs.GetInt("level"));
	}

	public void GetMoney()
	{
		AdsController.Instance().onVideoFinished = VideoFinished;
		AdsController.Instance().TryToShowVideoBanner();
	}

	public void VideoFinished()
	{
		int cash = PlayerPrefs.GetInt("Cash");
		cash+=15000;
		PlayerPrefs.SetInt("Cash", cash);

		// Toggling the car off and on reruns the OnEnable handlers on it, so they read the new
		// cash.
		cars[curCar].SetActive(false);
		cars[curCar].SetActive(true);
	}
}
