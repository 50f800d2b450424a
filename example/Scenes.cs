/*
 * Builds each scene in code: All maps scene names to builder methods, which Engine calls while
 * loading, so every object made here wakes with the scene once the builder returns. Make creates a
 * root object or a child, and Button adds an EasyButton holding the receiver and method name it is
 * given. The menu scene wires MenuController's three screens to the level and car selectors, the
 * three level scenes share one builder, and Lvl holds a single button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The game's scenes, built as the game's scenes hold them: GameObjects with the game's own components.
public static class Scenes
{
	/// <summary>
	/// Engine.Load passes the position of the loaded name among these keys to OnLevelWasLoaded.
	/// </summary>
	public static Dictionary<string, Action> All()
	{
		return new Dictionary<string, Action>
		{
			{ "menu", Menu },
			{ "level1", Level },
			{ "level2", Level },
			{ "level3", Level },
			{ "Lvl", Lvl },
		};
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// A root object is destroyed by the next scene load unless kept; a child goes with its
		// root.
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Button(string name, GameObject parent, GameObject receiver, string method)
	{
		GameObject go = Make(name, parent);
		EasyButton button = go.AddComponent<EasyButton>();
		button.receiver = receiver;
		button.method = method;
		return go;
	}

	static TextMesh Text(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<TextMesh>();
	}

	static void Menu()
	{
		GameObject main = Make("MAIN", null);
		main.tag = "MAIN";
		MenuController menu = main.AddComponent<MenuController>();

		GameObject ads = Make("Ads", null);
		AdsController adsController = ads.AddComponent<AdsController>();
		adsController.topBannerUnitIdAndroid = "top-banner";
		adsController.largeBannerUnitIdAndroid = "large-banner";
		adsController.mixedBannerUnitIdAndroid = "mixed-banner";
		ads.AddComponent<Ader>();

		menu.MainGO = Make("MainScreen", null);
		Button("Play", menu.MainGO, main, "ShowLevels");

		menu.LevelsGO = Make("LevelsScreen", null);
		levelSelector levels = Make("LevelSelector", menu.LevelsGO).AddComponent<levelSelector>();
		Button("NextLevel", menu.LevelsGO, levels.gameObject, "NextLevel");
		Button("PrewLevel", menu.LevelsGO, levels.gameObject, "PrewLevel");
		// CarsScreen has a Back button too; when both are active, Host.Find picks this one, made
		// first.
		Button("Back", menu.LevelsGO, main, "ShowMain");
		for (int i = 0; i < 3; i++)
		{
			GameObject level = Make("Level" + (i + 1), menu.LevelsGO);
			// For i = 0 this makes Level1 with Select1 (needLevel 0, level 1) and Unlock1 (level
			// 0, needLevel 0), both sending to the level selector.
			levelButton select = Button("Select" + (i + 1), level, levels.gameObject, "SelectLevel").AddComponent<levelButton>();
			select.needLevel = i;
			select.level = i + 1;
			levelUnlock unlock = Button("Unlock" + (i + 1), level, levels.gameObject, "OpenLevel").AddComponent<levelUnlock>();
			unlock.level = i;
			unlock.needLevel = i;
			levels.levels.Add(level);
		}

		menu.CarsGO = Make("CarsScreen", null);
		carSelector cars = Make("CarSelector", menu.CarsGO).AddComponent<carSelector>();
		Button("NextCar", menu.CarsGO, cars.gameObject, "NextCar");
		Button("PrewCar", menu.CarsGO, cars.gameObject, "PrewCar");
		Button("GetMoney", menu.CarsGO, cars.gameObject, "GetMoney");
		Button("Back", menu.CarsGO, main, "ShowLevels");
		Text("Cash", menu.CarsGO).gameObject.AddComponent<totalCash>();
		// Truck0 costs 0 and Truck1 1000; each truck button's TextMesh is handed to its carButton.
		int[] prices = { 0, 1000 };
		for (int i = 0; i < prices.Length; i++)
		{
			GameObject truck = Button("Truck" + i, menu.CarsGO, cars.gameObject, "SelectCar");
			carButton price = truck.AddComponent<carButton>();
			price.price = prices[i];
			price.text = truck.AddComponent<TextMesh>();
			cars.cars.Add(truck);
		}
	}

	static void Level()
	{
		GameObject main = Make("MAIN", null);
		main.tag = "MAIN";
		GameController game = main.AddComponent<GameController>();
		main.AddComponent<CarsController>();
		game.time = 60f;

		game.gui = Make("gui", null);
		Button("Pause", game.gui, main, "Pause");
		// Brake and Throttle get no receiver or method, and differ only in Brake's throttle set to
		// false.
		Button("Brake", game.gui, null, null).AddComponent<PedalControll>().throttle = false;
		Button("Throttle", game.gui, null, null).AddComponent<PedalControll>();
		RearControll rear = Button("Rear", game.gui, null, null).AddComponent<RearControll>();
		// Named textures, so Host.Screen can tell them apart when one is the button's
		// NormalTexture.
		rear.ForwardRear = new Texture2D { name = "forward" };
		rear.BackRear = new Texture2D { name = "back" };
		game.timeMesh = Text("Time", game.gui);

		game.menu = Make("menu", null);
		// Complete, Failed and Paused each get Restart and Menu buttons from Panel, so a tap on
		// Restart reaches the first active one.
		game.menuComplete = Panel("Complete", game.menu, main);
		game.medal = Make("Medal", game.menuComplete).AddComponent<SpriteRenderer>();
		game.medal0 = new Sprite { name = "medal0" };
		game.medal1 = new Sprite { name = "medal1" };
		game.medal2 = new Sprite { name = "medal2" };
		game.timeBonus = Text("Bonus", game.menuComplete);
		game.cashText = Text("Cash", game.menuComplete);
		Button("Next", game.menuComplete, main, "LoadNext");
		game.menuFailed = Panel("Failed", game.menu, main);
		game.menuPause = Panel("Paused", game.menu, main);
		Button("Resume", game.menuPause, main, "HideMenu");

		// Prefabs are kept under an inactive holder, so they never run.
		GameObject prefabs = Make("Prefabs", null);
		// Engine.Load wakes only active objects, so what goes below stays asleep; Instantiate
		// copies with parent null and the original's own active flag, so a clone is active and
		// wakes.
		prefabs.SetActive(false);
		TruckSpawner spawner = Make("TruckSpawner", null).AddComponent<TruckSpawner>();
		for (int i = 0; i < 2; i++)
		{
			GameObject truck = Make("Truck" + i, prefabs);
			truck.AddComponent<Rigidbody>();
			truck.AddComponent<CarController>();
			spawner.Trucks.Add(truck);
		}

		GameObject camera = Make("PlantingCamera", null);
		// With the stub camera, screen point (5, 3) maps to world (5, 3, -10).
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		bombPlanting planting = camera.AddComponent<bombPlanting>();
		planting.firstPlanting = Make("PlantingPoint", null).transform;
		planting.firstPlanting.position = new Vector3(0f, 10f, 0f);
		planting.Draghelper = Make("DragHelper", null);
		GameObject explosion = Make("Explosion", prefabs);
		for (int i = 0; i < 2; i++)
		{
			GameObject bomb = Make("Bomb" + i, prefabs);
			bomb.AddComponent<Rigidbody>();
			bomb.AddComponent<bombControll>().ExplosionPrefab = explosion;
			planting.bombs.Add(bomb);
		}
		planting.PlantingGUI = Make("PlantingGUI", null);
		planting.StartButton = Button("Start", planting.PlantingGUI, camera, "PlantComp");

		Make("EasyTouch", null).AddComponent<EasyTouch>();
		GameObject finish = Make("Finish", null);
		finish.tag = "Finish";
		// Finish and Ground are tagged colliders for contacts: hit Truck0 Finish hands this
		// collider to the truck clone's OnTriggerEnter.
		finish.AddComponent<Collider>();
		GameObject ground = Make("Ground", null);
		ground.tag = "Ground";
		ground.AddComponent<Collider>();
	}

	static GameObject Panel(string name, GameObject menu, GameObject main)
	{
		GameObject panel = Make(name, menu);
		Button("Restart", panel, main, "ReLoad");
		Button("Menu", panel, main, "LoadMenu");
		return panel;
	}

	static void Lvl()
	{
		GameObject next = Make("OpenNextLevel", null);
		next.AddComponent<OpenNextLevel>();
		// Its receiver is the OpenNextLevel object itself, with method OpenLevel.
		Button("Open", next, next, "OpenLevel");
	}
}
