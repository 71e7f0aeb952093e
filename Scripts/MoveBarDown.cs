/*
 * Moves a bar down each frame at the shared Globals.BarMoveSpeed and adds one point the first time
 * it touches a "Score" collider during play.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MoveBarDown : MonoBehaviour{
	public int once;
	
	public virtual void Update() {
		//Move bar down
		this.transform.Translate(- Vector3.up*Globals.BarMoveSpeed*Time.deltaTime);
	}
	
	public virtual void OnTriggerEnter2D(Collider2D thing) {
		if (((thing.tag=="Score") 
				&& (once==0)) 
				&& (Globals.GameStarted==1)) {
			once=1;
			Globals.Score++;
		}
	}
	
	public virtual void Main() {
	}
	
}
