using UnityEngine;

public class Ader : MonoBehaviour {

	private float timer;
	public float adTime = 30f;
	private int t = 3;

	// Use this for initialization
	void Start () {
		timer = adTime;
	}
	
	// Update is called once per frame
	void Update () {
		if (timer <= 0)
		{
			if (t<3)
			{
				AdsController.Instance().TryToShowMixedBanner();
				t++;
			}
			else
			{
				AdsController.Instance().TryToShowVideoBanner();
				t=0;
			}
			timer = adTime;
		}
		else
		{
			timer -= Time.deltaTime;
		}
	}
}
