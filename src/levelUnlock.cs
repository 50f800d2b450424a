/*
 * Computes locked from the key "level"+needLevel: it is false when the key is 1 or when level is
 * 0, and true otherwise. Update pushes that value to the button's isActivated every frame. Start
 * calls OnEnable again, so the check runs twice at startup.
 */
using UnityEngine;

public class levelUnlock : MonoBehaviour {

	public int level;
	public int needLevel;
	private bool locked;
	private EasyButton button;

	void OnEnable () {
		button = gameObject.GetComponent<EasyButton>();
		locked = false;
		Debug.Log("Here");
		string levelName = "level" + needLevel;
		int openLevel = PlayerPrefs.GetInt(levelName);
		if (openLevel==1)
		{
			locked = false;
		}
		else
		{
			locked = true;
		}
 		if (level==0)
		{
			locked = false;
		}
	}


	void Start () {
		OnEnable();
	}

	void Update () {
		button.isActivated = locked;
	}
}
