/*
 * Drives one bomb's physics. PreparePlanting turns gravity off while the bomb is dragged.
 * DonePlanting turns gravity back on and pushes the bomb down. Touching a Ground-tagged collider
 * spawns an explosion, sends Failed to MAIN and destroys the bomb.
 */
using UnityEngine;

public class bombControll : MonoBehaviour {

	public GameObject ExplosionPrefab;
	private GameObject Main;
	public GameObject Draghelper;

	void OnEnable () {
		Main = GameObject.FindGameObjectWithTag("MAIN");
	}

	void Update () {
	
	}

	public void PreparePlanting()
	{
		rigidbody.useGravity = false;
	}

	public void DonePlanting()
	{
		rigidbody.useGravity = true;
		rigidbody.AddForce(Vector3.up * -2, ForceMode.Impulse);
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag=="Ground")
		{
			rigidbody.AddForce(Vector3.up * 10, ForceMode.Impulse);

			Instantiate(ExplosionPrefab, transform.position, transform.rotation);

			Main.SendMessage("Failed");

			Destroy(gameObject);
		}
	}
}
