// Replacement for the Easy Touch asset (EasyTouch, Gesture, EasyButton), not the asset itself: only the members
// that the game and the example call.
using UnityEngine;

public class Gesture
{
	public Vector3 position;

	public Vector3 GetTouchToWordlPoint(float z, Camera cam)
	{
		return cam.ScreenToWorldPoint(new Vector3(position.x, position.y, z));
	}
}

// Reads the touch from Input each frame: a held touch that moves is a drag.
public class EasyTouch : MonoBehaviour
{
	public delegate void DragHandler(Gesture gesture);
	public static event DragHandler On_DragStart, On_Drag, On_DragEnd;

	private bool down, dragging;
	private Vector3 last;

	void Update()
	{
		Vector3 position = Input.mousePosition;
		if (!Input.GetMouseButton(0))
		{
			if (dragging && On_DragEnd != null)
				On_DragEnd(new Gesture { position = position });
			down = dragging = false;
			return;
		}
		if (down && (position.x != last.x || position.y != last.y))
		{
			if (!dragging && On_DragStart != null)
				On_DragStart(new Gesture { position = last });
			dragging = true;
			if (On_Drag != null)
				On_Drag(new Gesture { position = position });
		}
		down = true;
		last = position;
	}
}

// The host delivers a touch down and up on the button; it answers only while isActivated.
public class EasyButton : MonoBehaviour
{
	public delegate void ButtonHandler(string buttonName);
	public static event ButtonHandler On_ButtonDown, On_ButtonUp;

	public bool isActivated = true;
	public Texture2D NormalTexture;
	public Texture2D ActiveTexture;
	public GameObject receiver;
	public string method;

	public void Press()
	{
		if (isActivated && On_ButtonDown != null)
			On_ButtonDown(name);
	}

	public void Release()
	{
		if (!isActivated)
			return;
		if (On_ButtonUp != null)
			On_ButtonUp(name);
		if (receiver != null && method != null)
			receiver.SendMessage(method);
	}
}
