/*
 * Unlocks stored levels as a reward for a video. Start registers Open as the controller's video
 * callback and OpenLevel requests the video. Open sets the first unset flag of lvl2 and lvl3 and
 * loads scene "Lvl". Once both flags are set, it does nothing.
 */
using UnityEngine;

public class OpenNextLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdsController.Instance().onVideoFinished = Open;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OpenLevel()
	{
		AdsController.Instance().TryToShowVideoBanner();
	}

	public void Open()
	{
		if (PlayerPrefs.GetInt("lvl2")!=1)
		{
			PlayerPrefs.SetInt("lvl2",1);
			Application.LoadLevel("Lvl");
			return;
		}
		
		if (PlayerPrefs.GetInt("lvl3")!=1)
		{
			PlayerPrefs.SetInt("lvl3",1);
			Application.LoadLevel("Lvl");
			return;
		}
	}
}
