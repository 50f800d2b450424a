/*
 * Level chooser that shows one entry from levels at a time with wrap-around. SelectLevel stores
 * curLevel + 1 under "level" and sends ShowCars to MAIN. OpenLevel plays a rewarded video.
 */
using UnityEngine;
using System.Collections.Generic;

public class levelSelector : MonoBehaviour {

	private int curLevel;
	public List<GameObject> levels = new List<GameObject>();

	// Use this for initialization
	void Start () {
		curLevel = 0;
		ShowLevel();
	}

	void NextLevel () {
		curLevel ++;
		if (curLevel > levels.Count-1)
		{
			curLevel = 0;
		}
		ShowLevel();
	}

	void PrewLevel () {
		curLevel --;
		if (curLevel<0)
		{
			curLevel = levels.Count-1;
		}
		ShowLevel();
	}

	void ShowLevel()
	{
		for (int i = 0; i < levels.Count; i++)
		{
			if (i!=curLevel)
			{
				levels[i].SetActive(false);
			}
			else
			{
				levels[i].SetActive(true);
			}
		}
	}

	void SelectLevel()
	{
		// Index 0 maps to scene level1, which carSelector loads later.
		PlayerPrefs.SetInt("level",curLevel+1);

		GameObject main = GameObject.FindGameObjectWithTag("MAIN");
		main.SendMessage("ShowCars");
	}

	// Update is called once per frame
	void LateUpdate () {
	
	}

	public void OpenLevel()
	{
		AdsController.Instance().onVideoFinished = VideoFinished;
		AdsController.Instance().TryToShowVideoBanner();
	}

	public void VideoFinished()
	{
		// curLevel 2 writes "level2". That is the key that finishing scene level2 writes, while
		// this entry's SelectLevel leads to level3.
		string levelString = "level" + curLevel;
		PlayerPrefs.SetInt(levelString, 1);

		// Toggling the entry off and on reruns its OnEnable checks.
		levels[curLevel].SetActive(false);
		levels[curLevel].SetActive(true);
	}
}
