using UnityEngine;

/// <summary>
/// Shows an ad every adTime seconds of scaled time, cycling mixed banners and videos.
/// </summary>
public class Ader : MonoBehaviour {

	private float timer;
	public float adTime = 30f;
	/// <summary>
	/// Starting at 3 makes the first timeout show a video, then three mixed banners per video.
	/// </summary>
	private int mixedShown = 3;

	// Use this for initialization
	void Start () {
		timer = adTime;
	}
	
	// Update is called once per frame
	void Update () {
		if (timer <= 0)
		{
			if (mixedShown<3)
			{
				AdsController.Instance().TryToShowMixedBanner();
				mixedShown++;
			}
			else
			{
				AdsController.Instance().TryToShowVideoBanner();
				mixedShown=0;
			}
			timer = adTime;
		}
		else
		{
			timer -= Time.deltaTime;
		}
	}
}
