using UnityEngine;

public class levelUnlock : MonoBehaviour {

	public int level;
	public int needLevel;
	private bool enabled;
	private EasyButton button;

	void OnEnable () {
		button = gameObject.GetComponent<EasyButton>();
		enabled = false;
		Debug.Log("Here");
		string levelName = "level" + needLevel;
		int openLevel = PlayerPrefs.GetInt(levelName);
		if (openLevel==1)
		{
			enabled = false;
		}
		else
		{
			enabled = true;
		}
 		if (level==0)
		{
			enabled = false;
		}
	}


	void Start () {
		OnEnable();
	}

	void Update () {
		button.isActivated = enabled;
	}
}
