/*
 * Toggles the gear direction with a single button. Each release flips m_gearInput between 1 and
 * -1: 1 sends b_gearUp and shows BackRear, while -1 sends b_gearDown and shows ForwardRear.
 * OnEnable resets the value to 1 and sends b_gearUp, so every re-enable starts in that gear.
 */
using UnityEngine;

public class RearControll : MonoBehaviour {

	public Texture2D ForwardRear;
	public Texture2D BackRear;

	public int m_gearInput;
	private GameObject main;
	private EasyButton button;

	void OnEnable () {
		main = GameObject.FindGameObjectWithTag("MAIN");
		button = gameObject.GetComponent<EasyButton>();

		m_gearInput = 1;
		gearUp ();

		EasyButton.On_ButtonUp += On_ButtonUp;
		}
	
    void OnDisable () {
		EasyButton.On_ButtonUp -= On_ButtonUp;
    }
	
    void OnDestroy () {
		EasyButton.On_ButtonUp -= On_ButtonUp;
    }
	
    void On_ButtonUp(string buttonName){
		if (buttonName != button.name) return;
		// 1 becomes -1 and -1 becomes 1. Any other value set in the inspector, such as 0, stays
		// put and neither branch runs.
		m_gearInput = m_gearInput * -1;
		if (m_gearInput == 1)
		{
			gearUp ();
		}
		if (m_gearInput == -1)
		{
			gearDown();
		}
    }

	void gearUp()
	{
		main.SendMessage("b_gearUp");
		button.NormalTexture = BackRear;
		button.ActiveTexture = BackRear;
	}

	void gearDown()
	{
		main.SendMessage("b_gearDown");
		button.NormalTexture = ForwardRear;
		button.ActiveTexture = ForwardRear;
	}
}
