/*
 * Waits three and a half seconds after the scene starts, then loads the scene at build index 1
 * through a coroutine.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BootScreen : MonoBehaviour{	
	public virtual void Start() {
		this.StartCoroutine(this.MoveToGame());
	}
	
	public virtual IEnumerator MoveToGame() {
		yield return new WaitForSeconds(3.5f);
		Application.LoadLevel(1);
	}
	
	public virtual void Main() {
	}
	
}
