/*
 * Shows a car's price against the player's cash and enables the button only when the price is
 * affordable. For example, cash 500 and price 1000 shows "$500 / $1000" with the button off. A
 * price of 0 shows "free" and leaves open true. The check runs only in OnEnable, and Update pushes
 * open to the button every frame.
 */
using UnityEngine;

public class carButton : MonoBehaviour {

	public int price = 100000;
	public TextMesh text;
	private EasyButton button;

	private bool open;

	// Use this for initialization
	void OnEnable () {
		open = true;

		button = gameObject.GetComponent<EasyButton>();
	
		if (price==0)
		{
			text.text = "free";
		}
		else
		{
			text.text = GetPrice();
		}
	}

	void Update()
	{
		button.isActivated = open;
	}

	string GetPrice()
	{
		int cash = PlayerPrefs.GetInt("Cash");
		if (cash<price)
		{
			open = false;
		}
		else
		{
			open = true;
		}
		string tmpText = "$" + cash + " / $" + price;
		return tmpText;
	}
}
