/*
 * Drives one car from button flags: the b_ handlers only set throttle, brake, handbrake and gear,
 * and Update turns those flags into physics each frame once InitCars has given it a car.
 */
using UnityEngine;

public class CarsController : MonoBehaviour {

	public float throttleForce = 10f;
	public float breakeForce = 2f;

	private GameObject car;
	private bool throttle;
	private bool breake;
	private int gear = 1;
	private bool handbreake;

	void InitCars(GameObject newCar)
	{
		car = newCar;
	}

	void b_throttle()
	{
		throttle = true;
		breake = false;
		handbreake = false;
	}

	void b_breake()
	{
		throttle = false;
		breake = true;
	}

	void b_speednull()
	{
		throttle = false;
		breake = false;
		handbreake = false;
	}

	void b_gearUp()
	{
		gear = 1;
	}

	void b_gearDown()
	{
		gear = -1;
	}

	void b_handbreake()
	{
		handbreake = true;
	}

	// Update is called once per frame
	void Update () {
		if (!car)
			return;

		if (handbreake)
		{
			car.rigidbody.velocity = Vector3.zero;
		}
		else if (throttle)
		{
			car.rigidbody.AddForce(car.transform.forward * gear * throttleForce, ForceMode.Force);
		}
		else if (breake)
		{
			// The braking force opposes velocity and grows with it: breakeForce 2 at velocity
			// (0,0,5) pushes (0,0,-10), so braking fades as the car slows.
			car.rigidbody.AddForce(car.rigidbody.velocity * -breakeForce, ForceMode.Force);
		}
	}
}
