// A plain stand-in for the ad service, which is not here: the panels find it by the tag "AdManager"
// and each call only prints its own name, so that the ads asked for can be seen. It shows no ad.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public void HideAdmobBanner()
	{
		Console.WriteLine("HideAdmobBanner");
	}

	public void ShowAdmobInterstitial()
	{
		Console.WriteLine("ShowAdmobInterstitial");
	}

	public void ShowUnityAd()
	{
		Console.WriteLine("ShowUnityAd");
	}
}
