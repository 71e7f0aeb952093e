/*
 * Controls the player's ship, which slides between a left and a right target; while GameStarted is
 * 1, a mouse press flips Side and the ship moves toward the matching target at speed units per
 * second. A flip blocks further flips for 0.3 seconds through once and the release coroutine. On
 * start it colors both walls and both bars, using StartCol's color before the first game over and
 * a random pick of four colors after it. Touching a "Bar" collider sets GameStarted to 2 and
 * destroys the ship.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoveShip : MonoBehaviour{	
	public MoveShip() {
		// Side is only ever compared with "Left" and "Right"; the ship begins on the left.
		this.Side="Left";
	}

	public string Side;
	public GameObject Ship;
	public int once;
	public Transform target;
	public Transform targetleft;
	public float speed;
	public GameObject WallLeft;
	public GameObject WallRight;
	public GameObject BarLeft;
	public GameObject BarRight;
	public GameObject StartCol;
	public int numbers;
	
	public virtual void Start() {
		if (Globals.FirstPlayed==0) {
			this.WallLeft.GetComponent<SpriteRenderer>().color=this.StartCol.GetComponent<SpriteRenderer>().color;
			this.WallRight.GetComponent<SpriteRenderer>().color=this.StartCol.GetComponent<SpriteRenderer>().color;
			this.BarLeft.GetComponent<SpriteRenderer>().color=this.StartCol.GetComponent<SpriteRenderer>().color;
			this.BarRight.GetComponent<SpriteRenderer>().color=this.StartCol.GetComponent<SpriteRenderer>().color;
		}
		if (Globals.FirstPlayed==1) {
			// Integer Range excludes the upper bound, so numbers is 0 to 3 and each of the four
			// branches below is equally likely.
			this.numbers=UnityEngine.Random.Range(0,4);
			if (this.numbers==0) {
				this.WallLeft.GetComponent<SpriteRenderer>().color=this.StartCol.GetComponent<SpriteRenderer>().color;
				this.WallRight.GetComponent<SpriteRenderer>().color=this.StartCol.GetComponent<SpriteRenderer>().color;
				this.BarLeft.GetComponent<SpriteRenderer>().color=this.StartCol.GetComponent<SpriteRenderer>().color;
				this.BarRight.GetComponent<SpriteRenderer>().color=this.StartCol.GetComponent<SpriteRenderer>().color;
			}
			if (this.numbers==1) {
				this.WallLeft.GetComponent<SpriteRenderer>().color=Color.red;
				this.WallRight.GetComponent<SpriteRenderer>().color=Color.red;
				this.BarLeft.GetComponent<SpriteRenderer>().color=Color.red;
				this.BarRight.GetComponent<SpriteRenderer>().color=Color.red;
			}
			if (this.numbers==2) {
				this.WallLeft.GetComponent<SpriteRenderer>().color=Color.green;
				this.WallRight.GetComponent<SpriteRenderer>().color=Color.green;
				this.BarLeft.GetComponent<SpriteRenderer>().color=Color.green;
				this.BarRight.GetComponent<SpriteRenderer>().color=Color.green;
			}
			if (this.numbers==3) {
				this.WallLeft.GetComponent<SpriteRenderer>().color=Color.yellow;
				this.WallRight.GetComponent<SpriteRenderer>().color=Color.yellow;
				this.BarLeft.GetComponent<SpriteRenderer>().color=Color.yellow;
				this.BarRight.GetComponent<SpriteRenderer>().color=Color.yellow;
			}
		}
	}
	
	public virtual void Update() {
		if (Globals.GameStarted==1) {
			//Switch on the right
			if ((Input.GetMouseButton(0) 
					&& (this.Side=="Left")) 
					&& (this.once==0)) {
				// Without this lock a held button would flip Side on every frame; once stays 1
				// until release clears it 0.3 seconds later.
				this.once=1;
				this.Side="Right";
				this.StartCoroutine(this.release());
			}
			//Switch on the left
			if ((Input.GetMouseButton(0) 
					&& (this.Side=="Right")) 
					&& (this.once==0)) {
				// The branch above has already set once to 1, so this one cannot undo a flip made
				// earlier in the same frame.
				this.once=1;
				this.Side="Left";
				this.StartCoroutine(this.release());
			}
			//if on the right
			if (this.Side=="Right") {
				// MoveTowards never overshoots, so the ship stops on the target; step scales speed
				// by frame time.
				float step=speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, this.target.position, step);
			}
			//If ship is on the left
			if (this.Side=="Left") {
				float step=speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, this.targetleft.position, step);
			}
		}
	}
	
	public virtual IEnumerator release() {
		yield return new WaitForSeconds(0.3f);
		this.once=0;
	}
	
	public virtual void OnTriggerEnter2D(Collider2D thing) {
		if (thing.tag=="Bar") {
			Globals.GameStarted=2;
			// Destroying the ship also stops its running release coroutine.
			Destroy(this.gameObject);
		}
	}
	
	public virtual void Main() {
	}
	
}
