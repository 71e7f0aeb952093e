// Stand-in for the AppLovin ad SDK: prints each call and shows no ad.
using System;

public class AppLovin {
	public static void InitializeSdk() {
		Console.WriteLine("AppLovin: InitializeSdk");
	}
	
	public static void ShowAd() {
		Console.WriteLine("AppLovin: ShowAd (banner)");
	}
	
	public static void SetAdPosition(float x, float y) {
		Console.WriteLine("AppLovin: SetAdPosition " + x + ", " + y);
	}
	
	public static void ShowInterstitial() {
		Console.WriteLine("AppLovin: ShowInterstitial");
	}
}
