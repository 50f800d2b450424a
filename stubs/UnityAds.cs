// Stand-in for the Unity Ads helper (UnityAdsHelper, UnityAdsSettings), not the real service: no network,
// a video plays to its end at once.
using System;
using UnityEngine;

public class UnityAdsSettings : ScriptableObject
{
	public string androidGameId;
	public string iosGameId;
}

public static class UnityAdsHelper
{
	public static Action onFinished;
	public static Action onSkipped;
	private static bool initialized;

	public static void Initialize()
	{
		UnityAdsSettings settings = (UnityAdsSettings)Resources.Load("UnityAdsSettings");
		initialized = !string.IsNullOrEmpty(settings.androidGameId);
	}

	public static bool IsReady(string zone)
	{
		return initialized && !string.IsNullOrEmpty(zone);
	}

	public static void ShowAd(string zone)
	{
		Debug.Log("Unity Ads plays " + zone);
		if (onFinished != null)
			onFinished();
	}
}
