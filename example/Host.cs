/*
 * Turns text commands into presses, touches, waits, contacts and scene loads on the stubbed
 * engine, runs frames after each one, and writes the active objects and stored prefs as text.
 * Objects are looked up by name among active ones only, and a failing command is printed, not
 * thrown.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The engine's host: runs the frames, delivers the typed touches and contacts, and shows the screen.
public class Host
{
	public const float FrameTime = 0.1f;

	public Host()
	{
		Engine.Reset(Scenes.All(), "menu");
		// The first frame runs Start and Update before the screen is first printed.
		Frame();
	}

	public void Do(string command)
	{
		string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		try
		{
			switch (word[0])
			{
				case "tap":
					Button(word[1], true);
					Button(word[1], false);
					break;
				case "press":
					Button(word[1], true);
					break;
				case "release":
					Button(word[1], false);
					break;
				case "drag":
					// Down at the start point, moved while held to the end point, then lifted:
					// three frames.
					Touch(true, word[1], word[2]);
					Touch(true, word[3], word[4]);
					Touch(false, word[3], word[4]);
					break;
				case "wait":
					// Waits are whole frames: wait 2 is 2 / 0.1 = 20 frames, and wait 0.04 rounds
					// to 0 and runs none.
					for (int i = (int)Math.Round(Number(word[1]) / FrameTime); i > 0; i--)
						Frame();
					break;
				case "hit":
					Engine.Contact(Find(word[1]), Find(word[2]));
					Frame();
					break;
				case "load":
					// LoadLevel only marks the scene; the frame after it does the load.
					Application.LoadLevel(word[1]);
					Frame();
					break;
				default:
					throw new ArgumentException("commands: tap|press|release NAME, drag X1 Y1 X2 Y2, wait SECONDS, hit A B, load SCENE");
			}
		}
		catch (Exception e)
		{
			// A word missing from a command shows up as an index error; parse errors, unknown
			// names and buttons without an EasyButton give their own messages.
			Console.WriteLine(e is IndexOutOfRangeException ? "missing a value: " + command : e.Message);
		}
	}

	// The loaded scene, the active buttons, texts, sprites and bodies, and the stored prefs.
	public string Screen()
	{
		string buttons = "", texts = "", things = "";
		foreach (GameObject go in Engine.objects.Where(go => go.activeInHierarchy))
		{
			EasyButton button = go.GetComponent<EasyButton>();
			if (button)
				buttons += " " + go.name + (button.isActivated ? "" : "[locked]") + (button.NormalTexture ? "[" + button.NormalTexture.name + "]" : "");
			TextMesh text = go.GetComponent<TextMesh>();
			if (text)
				texts += " | " + go.name + "=" + text.text;
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite && sprite.sprite)
				things += " | " + go.name + "=" + sprite.sprite.name;
			if (go.rigidbody)
				things += " | " + go.name + " at " + go.transform.position;
		}
		return "[" + Application.loadedLevelName + "]\nbuttons:" + buttons + "\ntexts" + texts + "\nshown" + things
			+ "\nprefs: " + string.Join(" ", Engine.prefs.Select(p => p.Key + "=" + p.Value));
	}

	// A frame that loads a scene is followed by the new scene's first frame, as the screen shows it.
	static void Frame()
	{
		if (Engine.Frame(FrameTime))
			Engine.Frame(FrameTime);
	}

	void Button(string name, bool down)
	{
		EasyButton button = Find(name).GetComponent<EasyButton>();
		if (down)
			button.Press();
		else
			button.Release();
		Frame();
	}

	void Touch(bool down, string x, string y)
	{
		Input.mouseDown = down;
		Input.mousePosition = new Vector3(Number(x), Number(y), 0f);
		Frame();
	}

	// The active object so named; a clone matches without "(Clone)".
	public static GameObject Find(string name)
	{
		// Inactive prefabs never match, so in a level Truck0 finds the spawned Truck0(Clone), not
		// the prefab.
		GameObject found = Engine.objects.FirstOrDefault(go => go.activeInHierarchy && (go.name == name || go.name == name + "(Clone)"));
		if (!found)
			throw new ArgumentException("nothing active is named " + name);
		return found;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
