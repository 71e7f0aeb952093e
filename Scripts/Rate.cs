/*
 * On click, opens the Android market page for BundleID, building the URL once in Start so an
 * inspector value set before play is used.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Rate : MonoBehaviour{
	[Header("Bundle ID for Rate")]
	public string BundleID;
	private string URLstring;
	public Rate() {
		this.BundleID="com.CompanyName.AppName";
	}
	
	public virtual void Start() {
		this.URLstring=("market://details?id="+BundleID);
	}
	
	public virtual void OnMouseDown() {
		Application.OpenURL(URLstring);
	}
	
	public virtual void Main() {
	}
	
}
