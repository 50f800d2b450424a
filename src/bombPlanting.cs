/*
 * Runs the step before a level where the player drags bombs into place one at a time. Start hides
 * the game GUI through HideAll, shows the planting GUI and spawns the first bomb from the bombs
 * queue at firstPlanting. Drag events move that bomb while keeping the grab offset, and the end of
 * a drag drops it and spawns the next one. Once the queue is empty, StartButton appears. PlantComp
 * then removes the planting objects and restores the GUI through HideMenu.
 */
using UnityEngine;
using System.Collections.Generic;

public class bombPlanting : MonoBehaviour {

	public Transform firstPlanting;
	public GameObject Draghelper;
	private GameObject bomb;
	public List<GameObject> bombs = new List<GameObject>();
	/// <summary>
	/// Offset between the touch point and the bomb, so that the bomb does not jump to the finger
	/// when a drag starts.
	/// </summary>
	private Vector3 deltaPosition = new Vector3();

	public GameObject StartButton;
	public GameObject PlantingGUI;
	private GameObject main;

	private bool canSpawn;

	private void CheckDragHelper(bool on)
	{
		if (Draghelper==null)
			return;
		
		Draghelper.SetActive(on);
	}

	void Start () {
		main = GameObject.FindGameObjectWithTag("MAIN");
		main.SendMessage("HideAll");

		PlantingGUI.SetActive(true);
		StartButton.SetActive(false);
		canSpawn = true;

		InitBomb();

		CheckDragHelper(true);
	}

	void OnEnable (){
		EasyTouch.On_Drag += On_Drag;
		EasyTouch.On_DragStart += On_DragStart;
		EasyTouch.On_DragEnd += On_DragEnd;
	}
	
	void OnDisable (){
		UnsubscribeEvent();
	}
	
	void OnDestroy(){
		
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent(){
		EasyTouch.On_Drag -= On_Drag;
		EasyTouch.On_DragStart -= On_DragStart;
		EasyTouch.On_DragEnd -= On_DragEnd;
	}

	void On_DragStart(Gesture gesture){
		// SetBomb clears bomb, so drags after the last bomb are ignored.
		if (!bomb)
		{
			return;
		}
		
		Vector3 position = gesture.GetTouchToWordlPoint(10.0f,camera);
		deltaPosition = position - bomb.transform.position;
	}
	
	void On_Drag(Gesture gesture){
		if (!bomb)
		{
			return;
		}

		// Uses the same depth of 10 as On_DragStart, so the stored offset stays consistent.
		Vector3 position = gesture.GetTouchToWordlPoint(10.0f,camera);
		bomb.transform.position = position - deltaPosition;
	}

	void On_DragEnd(Gesture gesture){
		if (!bomb)
		{
			return;
		}

		SetBomb();
	}

	void PlantComp()
	{
		Destroy(firstPlanting.gameObject);
		Destroy(gameObject);
		Destroy(PlantingGUI);
		main.SendMessage("HideMenu");
	}

	void SetBomb()
	{
		CheckDragHelper(false);
		bomb.SendMessage("DonePlanting");
		bomb = null;
		// The list works as a queue: the front prefab is removed once its bomb is dropped.
		bombs.Remove(bombs[0]);
		if (bombs.Count<=0)
		{
			StartButton.SetActive(true);
		}
		else
		{
			InitBomb();
		}
	}
	
	void InitBomb()
	{
		if (bombs.Count<=0)
			return;

		// Every bomb starts at the same firstPlanting pose.
		bomb = Instantiate(bombs[0], firstPlanting.position, firstPlanting.transform.rotation) as GameObject;
		bomb.SendMessage("PreparePlanting");
	}
}
