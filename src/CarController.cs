/*
 * Sends a Complete message to the object tagged MAIN when this object enters a trigger tagged
 * Finish.
 */
using UnityEngine;

public class CarController : MonoBehaviour {

	private GameObject Main;
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag=="Finish")
		{
			Main.SendMessage("Complete");
		}
	}

	void OnEnable()
	{
		Main = GameObject.FindGameObjectWithTag("MAIN");
	}
}
