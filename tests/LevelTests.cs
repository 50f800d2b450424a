/*
 * Plays level1 through the host: the chosen truck spawns, the player drags the bombs into place
 * one after the other, then drives with Throttle, Brake and Rear until a finish, a bomb on the
 * ground, the clock or a menu choice ends the run. Screens are checked as text, speed as the
 * truck's z velocity, and progress through PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	static readonly string[] Level1 = { "tap Play", "tap Select1", "tap Truck0" };
	/// <summary>
	/// Drags both bombs to x 5 and -5 so Start appears, then taps it; tests that need driving begin
	/// from here.
	/// </summary>
	static readonly string[] Planted = { "tap Play", "tap Select1", "tap Truck0", "drag 0 0 5 -8", "drag 0 0 -5 -8", "tap Start" };

	static float Speed()
	{
		// The z velocity is the forward speed: throttle in the forward gear makes it positive, and
		// after Rear it goes negative.
		return Host.Find("Truck0").rigidbody.velocity.z;
	}

	[Fact]
	public void TheChosenTruckSpawnsAndTheBombsAreDroppedOneAfterTheOther()
	{
		string start = Do(Level1);
		Assert.Contains("buttons:\n", start);
		Assert.Contains("shown | Truck0(Clone) at (0.0, 0.0, 0.0) | Bomb0(Clone) at (0.0, 10.0, 0.0)\n", start);
		string first = Do("drag 0 0 5 -8");
		Assert.Contains("Bomb0(Clone) at (5.0, ", first);
		Assert.Contains("Bomb1(Clone) at (0.0, 10.0, 0.0)", first);
		Assert.Contains("buttons: Start\n", Do("drag 0 0 -5 -8"));
		Assert.Contains("Bomb1(Clone) at (-5.0, ", Do("drag 0 0 3 3"));
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.Contains("buttons: Pause Brake Throttle Rear[back]\n", Do("tap Start"));
	}

	[Fact]
	public void ThrottleDrivesInTheGearsDirectionReleaseRollsBrakeSlows()
	{
		Do(Planted);
		Do("press Throttle", "wait 1");
		float speed = Speed();
		Assert.True(speed > 0);
		Do("release Throttle", "wait 1");
		// Releasing Throttle leaves the speed exactly as it was, so only the pedals change it.
		Assert.Equal(speed, Speed());
		Do("press Brake", "wait 1");
		Assert.InRange(Speed(), 0.01f, speed / 2);
		Assert.Contains(" Rear[forward]\n", Do("release Brake", "tap Rear"));
		Do("press Throttle", "wait 3");
		Assert.True(Speed() < 0);
		Assert.Contains(" Rear[back]\n", Do("release Throttle", "tap Rear"));
	}

	[Fact]
	public void EachPedalAnswersOnlyItsOwnButton()
	{
		Do(Planted);
		Do("press Brake", "wait 1");
		Assert.Equal(0f, Speed());
		Do("release Brake", "press Throttle", "wait 1");
		Assert.True(Speed() > 0);
	}

	/// <summary>
	/// Cash is 15 per bonus point, and the medal falls with the time waited: waiting 0 gives medal
	/// 2, bonus 40, cash 600; waiting 25 gives medal 1, bonus 20, cash 300; waiting 45 leaves
	/// nothing.
	/// </summary>
	[Theory]
	[InlineData(0, 2, 40, 600)]
	[InlineData(25, 1, 20, 300)]
	[InlineData(45, 0, 0, 0)]
	public void FinishGivesMedalBonusAndCashByTheThirdOfTimeLeft(int wait, int medal, int bonus, int cash)
	{
		Do(Planted);
		string done = Do("wait " + wait, "hit Truck0 Finish", "wait 1");
		Assert.Contains("buttons: Restart Menu Next\ntexts | Bonus=" + bonus + " | Cash=" + cash + "\nshown | Medal=medal" + medal + " ", done);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(cash, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("level1"));
		Assert.Equal(medal, PlayerPrefs.GetInt("level1medal"));
		Assert.Contains(" Select2 ", Do("tap Menu", "tap Play", "tap NextLevel"));
	}

	[Fact]
	public void TheTimeRunningOutFails()
	{
		Assert.Contains("buttons: Restart Menu\n", Do(Level1) + Do("wait 61"));
	}

	[Fact]
	public void ABombOnTheGroundExplodesAndFails()
	{
		Do(Planted);
		string failed = Do("hit Bomb0 Ground");
		Assert.Contains("buttons: Restart Menu\n", failed);
		Assert.DoesNotContain("Bomb0(Clone)", failed);
		Assert.Contains(Engine.objects, go => go.name == "Explosion(Clone)");
	}

	[Fact]
	public void PauseStopsTheTimeResumeGoesOnRestartAndMenuLoad()
	{
		Do(Planted);
		Assert.Contains("buttons: Restart Menu Resume\n", Do("tap Pause", "wait 2"));
		Assert.Contains("Time=time:59s", Do("tap Resume"));
		Assert.Contains("Time=time:57s", Do("wait 2"));
		string restarted = Do("tap Pause", "tap Restart");
		Assert.StartsWith("[level1]\nbuttons:\n", restarted);
		Assert.Contains("Bomb0(Clone) at (0.0, 10.0, 0.0)", restarted);
		Assert.StartsWith("[menu]", Do("wait 61", "tap Menu"));
	}

	[Fact]
	public void NextLoadsTheFollowingLevelAndNothingAfterTheLast()
	{
		// level3 is the last level: Next there logs an error for level4, and the screen stays on
		// level3.
		Assert.StartsWith("[level2]", Do("load level1", "hit Truck0 Finish", "tap Next"));
		Assert.StartsWith("[level3]", Do("hit Truck0 Finish", "tap Next"));
		Assert.StartsWith("[level3]", Do("hit Truck0 Finish", "tap Next"));
		Assert.Contains("Error: Level 'level4'", log.ToString());
	}
}
