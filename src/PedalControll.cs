/*
 * Turns presses on one on-screen button into driving messages for the MAIN object. Pressing sends
 * b_throttle or b_breake depending on throttle, and releasing sends b_speednull.
 */
using UnityEngine;

public class PedalControll : MonoBehaviour {

	private GameObject main;
	private EasyButton button;

	public bool throttle = true;

	void OnEnable () {
		main = GameObject.FindGameObjectWithTag("MAIN");
		button = gameObject.GetComponent<EasyButton>();
		EasyButton.On_ButtonUp += On_ButtonUp;
		EasyButton.On_ButtonDown += On_ButtonDown;
		}
	
    void OnDisable () {
		EasyButton.On_ButtonUp -= On_ButtonUp;
		EasyButton.On_ButtonDown -= On_ButtonDown;
    }
	
    /// <summary>
    /// Removing a delegate that OnDisable already removed is a no-op, so unsubscribing twice does
    /// no harm.
    /// </summary>
    void OnDestroy () {
		EasyButton.On_ButtonUp -= On_ButtonUp;
		EasyButton.On_ButtonDown -= On_ButtonDown;
    }
	
    void On_ButtonDown(string buttonName){
		// EasyButton's events are static and fire for every button, so only events carrying this
		// object's button name are handled.
		if (buttonName != button.name) return;
		if (throttle)
		{
			main.SendMessage("b_throttle");
		}
		else
		{
			main.SendMessage("b_breake");
		}
    }
	
    void On_ButtonUp(string buttonName){
		if (buttonName != button.name) return;
		main.SendMessage("b_speednull");
    }
}
