/*
 * On start, initializes the AppLovin SDK, shows a banner moved far off screen, then shows an
 * interstitial on the very first load and again on every second load, counted through shared
 * Globals fields.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FullPgaeAd : MonoBehaviour{
	public int done;
	public Rect bounds;
	
	public virtual void Start() {
		this.bounds=new Rect(0,0,Screen.width/2,Screen.height/2);
		AppLovin.InitializeSdk();
		AppLovin.ShowAd();
		AppLovin.SetAdPosition(-10000f, -50000f);
		if (Globals.FirstLoadAd==0) {
			Globals.FirstLoadAd=1;
			AppLovin.ShowInterstitial();
		}
		Globals.AdCounter++;
		if (Globals.AdCounter>=2) {
			AppLovin.ShowInterstitial();
			Globals.AdCounter=0;
		}
	}
	
	public virtual void Main() {
	}
	
}
