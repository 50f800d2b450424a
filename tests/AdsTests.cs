/*
 * Plays the menu and levels through the host and checks the ad flow by counting lines in the
 * captured log. The rewarded video unlocks a level or adds cash, a banner shows at start, and
 * videos and full screen ads come on a timed schedule once a level runs.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsTests : Play
{
	/// <summary>
	/// Counts regex matches over everything written to Console since the test began, so dots and
	/// other metacharacters in a pattern match loosely.
	/// </summary>
	int Count(string pattern)
	{
		return Regex.Matches(log.ToString(), pattern).Count;
	}

	[Fact]
	public void TheUnlockVideoOpensALockedLevel()
	{
		Assert.Contains(" Select2[locked] Unlock2\n", Do("tap Play", "tap NextLevel"));
		Assert.Contains(" Select2 Unlock2[locked]\n", Do("tap Unlock2"));
		Assert.Contains("Unity Ads plays rewardedVideoZone\nVideo finished\n", log.ToString());
	}

	[Fact]
	public void TheMoneyVideoAddsCashAndRefreshesTheShownTruck()
	{
		Assert.Contains(" Truck1[locked]\n", Do("tap Play", "tap Select1", "tap NextCar"));
		string paid = Do("tap GetMoney");
		Assert.Contains(" Truck1\ntexts | Cash=15000 | Truck1=$15000 / $1000\n", paid);
		Assert.Equal(15000, PlayerPrefs.GetInt("Cash"));
		Do("tap PrewCar", "tap Truck0", "wait 31");
		Assert.Equal(15000, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void BannerAtStartALargeAdEachLevelLoadThenThreeMixedAdsAndAVideo()
	{
		Assert.Contains("Banner loaded\nAdMob shows banner top-banner\n", log.ToString());
		// With the chance set to 0, the test expects no defaultZone video at all.
		AdsController.Instance().unityAdsChance = 0;
		Do("tap Play", "tap Select1", "tap Truck0", "wait 30");
		Assert.Equal(1, Count("AdMob shows large-banner"));
		Assert.Equal(1, Count("Unity Ads plays rewardedVideoZone"));
		Do("wait 100");
		Assert.Equal(3, Count("AdMob shows mixed-banner"));
		Do("wait 30");
		Assert.Equal(2, Count("Unity Ads plays rewardedVideoZone"));
		Assert.Equal(0, Count("Unity Ads plays defaultZone"));
	}

	[Fact]
	public void TheVideoInLvlOpensTheNextLevelAndReloads()
	{
		Do("load Lvl", "wait 1", "tap Open");
		Assert.Equal(1, PlayerPrefs.GetInt("lvl2"));
		Assert.Equal(0, PlayerPrefs.GetInt("lvl3"));
		Do("wait 1", "tap Open");
		Assert.Equal(1, PlayerPrefs.GetInt("lvl3"));
		// Three loads are expected: the first load of Lvl and one reload after each Open.
		Assert.Equal(3, Count("Level loaded 4"));
	}
}
