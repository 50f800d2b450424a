/*
 * During Awake, spawns the truck prefab at the index stored under "car", at this object's position
 * and rotation, and hands the instance to MAIN in an InitCars message.
 */
using UnityEngine;
using System.Collections.Generic;

public class TruckSpawner : MonoBehaviour {

	public int TruckId;
	private GameObject main;

	public List<GameObject> Trucks = new List<GameObject>();

	void Awake () {
		TruckId = PlayerPrefs.GetInt("car");
		main = GameObject.FindGameObjectWithTag("MAIN");

		// The stored index, written by carSelector.SelectCar, must be within Trucks.
		GameObject setObj = Instantiate(Trucks[TruckId],transform.position,transform.rotation) as GameObject;
		main.SendMessage("InitCars", setObj);
	}
}
