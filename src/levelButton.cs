/*
 * Enables a level button when needLevel is 0, or when the key "level"+needLevel is 1;
 * GameController.Complete writes that key on finishing that scene. The check runs only in
 * OnEnable.
 */
using UnityEngine;

public class levelButton : MonoBehaviour {

	public int needLevel;
	public int level = 1;
	private bool open;
	private EasyButton button;

	// Use this for initialization
	void OnEnable () {
		button = gameObject.GetComponent<EasyButton>();
		open = false;
		if (needLevel==0)
		{
			open = true;
		}
		else
		{
			string levelName = "level" + needLevel;
			int openLevel = PlayerPrefs.GetInt(levelName);
			if (openLevel==1)
			{
				open = true;
			}
			else
			{
				open = false;
			}
		}
	}

	void Update()
	{
		button.isActivated = open;
	}
}
