/*
 * While GameStarted is 1, spawns one bar every few frames, chosen at random between the left and
 * right prefab, and raises the shared bar speed in stages. Increase counts frames of play and
 * SpeedCounter counts spawns; each stage adds its speed boost only once, guarded by the onetime to
 * fivetime flags.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SpawnBars : MonoBehaviour{
	public GameObject BarLeft;
	public GameObject BarRight;
	public GameObject SpawnLeft;
	public GameObject SpawnRight;
	public int number;
	public int Increase;
	public int SpeedCounter;
	public int onetime;
	public int twotime;
	public int threetime;
	public int fourtime;
	public int fivetime;
	
	
	public virtual void SpawnThem() {
		if (Globals.GameStarted==1) {
			//random number 0-1
			this.number=UnityEngine.Random.Range(0,2);
			//spawn left
			if (this.number==0) {
				Instantiate(this.BarLeft,this.SpawnLeft.transform.position,this.BarLeft.transform.rotation);
			}
			//spawn right
			if (this.number==1) {
				Instantiate(this.BarRight,this.SpawnRight.transform.position,this.BarRight.transform.rotation);
			}
		}
	}
	
	public virtual void Update() {
		if (Globals.GameStarted==1) {
			this.Increase++;
		}
		// The first eleven spawns (SpeedCounter 0 to 10) wait 40 frames each with no boost; the
		// wait is counted in frames, so it is shorter in real time at higher frame rates.
		if ((this.Increase>=40) 
				&& (this.SpeedCounter<=10)) {
			this.SpawnThem();
			this.SpeedCounter++;
			// Resetting Increase here makes every later block fail this frame, so at most one bar
			// spawns per frame.
			this.Increase=0;
		}
		// Starting from the 3.0 that InGameManager sets, the boosts add 0.1, 0.5, 1, 2 and 4,
		// giving 10.6 once SpeedCounter passes 50.
		if ((((this.Increase>=40) 
					&& (this.SpeedCounter>=11)) 
					&& (this.SpeedCounter<=20))) {
			if (this.onetime==0) {
				this.onetime=1;
				Globals.BarMoveSpeed=Globals.BarMoveSpeed+0.1f;
			}
			this.SpawnThem();
			this.SpeedCounter++;
			this.Increase=0;
		}
		if ((((this.Increase>=40) 
					&& (this.SpeedCounter>=21)) 
					&& (this.SpeedCounter<=30))) {
			if (this.twotime==0) {
				this.twotime=1;
				Globals.BarMoveSpeed=(Globals.BarMoveSpeed+0.5f);
			}
			this.SpawnThem();
			this.SpeedCounter++;
			this.Increase=0;
		}
		// From spawn 31 the wait drops to 30 frames, and from spawn 51 on it is 20 frames with no
		// upper bound on SpeedCounter.
		if ((((this.Increase>=30) 
					&& (this.SpeedCounter>=31)) 
					&& (this.SpeedCounter<=40))) {
			if (this.threetime==0) {
				this.threetime=1;
				Globals.BarMoveSpeed=(Globals.BarMoveSpeed+1);
			}
			this.SpawnThem();
			this.SpeedCounter++;
			this.Increase=0;
		}
		if ((((this.Increase>=30) 
					&& (this.SpeedCounter>=41)) 
					&& (this.SpeedCounter<=50))) {
			if (this.fourtime==0) {
				this.fourtime=1;
				Globals.BarMoveSpeed=(Globals.BarMoveSpeed+2);
			}
			this.SpawnThem();
			this.SpeedCounter++;
			this.Increase=0;
		}
		if ((this.Increase>=20) 
				&& (this.SpeedCounter>=51)) {
			if (this.fivetime==0) {
				this.fivetime=1;
				Globals.BarMoveSpeed=(Globals.BarMoveSpeed+4);
			}
			this.SpawnThem();
			this.SpeedCounter++;
			this.Increase=0;
		}
	}
	
	public virtual void Main() {
	}
	
}
