using UnityEngine;

public class totalCash : MonoBehaviour {

	private TextMesh text;

	void OnEnable () {
		text = gameObject.GetComponent<TextMesh>();
		}

	// Update is called once per frame
	void LateUpdate () {
		// Cash is read every frame, so rewards and purchases appear without any notification.
		text.text = "" + PlayerPrefs.GetInt("Cash");
	}
}
