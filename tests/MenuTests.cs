/*
 * Holds one harness shared by all test classes: Play sends Console output into a per-test log,
 * builds a fresh Host, and Do runs commands in order before returning the screen text. MenuTests
 * then walk the menu: screen switching, level and truck lists that wrap at both ends, locks,
 * prices and the stored choices.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a new game through the example's host, from the menu, and reads the screen and the log.
public class Play
{
	protected readonly StringWriter log = new StringWriter();
	protected readonly Host host;

	protected Play()
	{
		// Console is process-wide, so tests must not run in parallel; each test's constructor
		// points it at its own log.
		Console.SetOut(log);
		host = new Host();
	}

	protected string Do(params string[] commands)
	{
		foreach (string command in commands)
			host.Do(command);
		return host.Screen();
	}
}

public class MenuTests : Play
{
	[Fact]
	public void EachScreenHidesTheOthers()
	{
		Assert.Contains("buttons: Play\n", Do());
		Assert.Contains("buttons: NextLevel PrewLevel Back Select1 Unlock1[locked]\n", Do("tap Play"));
		Assert.Contains("buttons: Play\n", Do("tap Back"));
	}

	[Fact]
	public void LevelsWrapLockUntilThePreviousIsDoneAndSelectStoresTheLevel()
	{
		Assert.Contains(" Select3[locked] ", Do("tap Play", "tap PrewLevel"));
		Assert.Contains(" Select1 ", Do("tap NextLevel"));
		Assert.Contains(" Select2[locked] ", Do("tap NextLevel"));
		Assert.Contains(" Select2[locked] ", Do("tap Select2"));
		string cars = Do("tap PrewLevel", "tap Select1");
		Assert.Contains("buttons: NextCar PrewCar GetMoney Back Truck0\n", cars);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void TrucksWrapShowPriceAndLockAndSelectLoadsTheLevel()
	{
		Assert.Contains("texts | Cash=0 | Truck0=free\n", Do("tap Play", "tap Select1"));
		Assert.Contains("texts | Cash=0 | Truck1=$0 / $1000\n", Do("tap PrewCar"));
		Assert.Contains(" Truck1[locked]\n", Do("tap Truck1"));
		Assert.Contains(" Truck0\n", Do("tap NextCar"));
		// Setting Cash directly, then leaving and reopening the list, shows that the price and
		// lock are read from PlayerPrefs when the list opens.
		PlayerPrefs.SetInt("Cash", 1000);
		string open = Do("tap Back", "tap Select1", "tap NextCar");
		Assert.Contains("texts | Cash=1000 | Truck1=$1000 / $1000\n", open);
		Assert.Contains(" Truck1\n", open);
		string level = Do("tap Truck1");
		Assert.StartsWith("[level1]", level);
		Assert.Contains("Truck1(Clone) at", level);
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
	}
}
