/*
 * Drives the round's UI from the shared Globals.GameStarted state: 1 hides every menu and shows
 * the live score, and 2 plays a sound once and starts the game-over coroutine. Start resets score,
 * bar speed and spawn speed, the play button sets the state to 1, MoveShip sets it to 2, and
 * restarting reloads the scene so Start runs again. The best score is kept in PlayerPrefs under
 * "BestScore".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class InGameManager : MonoBehaviour{
	[Header("Link to Canvas Objects")]
	public Text Score;
	public GameObject ScoreObj;
	public Text FinalScore;
	public GameObject FinalScoreObj;
	public Text BestScore;
	public GameObject BestScoreObj;
	public GameObject TitleImage;
	public GameObject GameOverImage;
	public GameObject ShareButton;
	public GameObject RateButton;
	public GameObject PlayButton;
	public GameObject RestartButton;
	[Header("Texts before scores")]
	public string ScoreMessage;
	public string BestScoreMessage;
	public string FinalScoreMessage;
	public int soundonce;
	public int adonce;
	
	
	public virtual void Start() {
		//Reset game staus
		Globals.GameStarted=0;
		//reset score
		Globals.Score=0;
		//Set frozen game up
		Globals.BarMoveSpeed=3.0f;
		//Reset Spawn speed
		Globals.SpawnSpeed=1;
		if (Globals.GameStarted!=2) {
			Globals.GameStarted=0;
		}
		if (Globals.GameStarted==2) {
			Globals.GameStarted=1;
		}
	}
	
	public virtual void Update() {
		//Update Score
		this.Score.text=(this.ScoreMessage+Globals.Score);
		//Update final score
		this.FinalScore.text=(this.FinalScoreMessage+Globals.Score);
		//Update best score
		this.BestScore.text=(this.BestScoreMessage+PlayerPrefs.GetInt("BestScore"));
		//Turn on game items
		if (Globals.GameStarted==1) {
			//enable score
			this.ScoreObj.SetActive(true);
			//disable others
			this.BestScoreObj.SetActive(false);
			this.FinalScoreObj.SetActive(false);
			this.TitleImage.SetActive(false);
			this.GameOverImage.SetActive(false);
			this.PlayButton.SetActive(false);
			this.RateButton.SetActive(false);
			this.RestartButton.SetActive(false);
			this.ShareButton.SetActive(false);
		}
		//GameOver
		if (Globals.GameStarted==2) {
			//Play Music
			if (this.soundonce==0) {
				// soundonce keeps the clip from restarting on every frame while the state stays 2;
				// it returns to 0 only when the scene reloads.
				this.soundonce=1;
				this.GetComponent<AudioSource>().Play();
			}
			//func
			this.StartCoroutine(this.GameOverFunction());
		}
	}
	
	/// <summary>
	/// Update starts this coroutine on every frame of state 2, so several copies run at once; each
	/// writes the same best score and sets the same panels.
	/// </summary>
	public virtual IEnumerator GameOverFunction() {
		//Mark as played
		Globals.FirstPlayed=1;
		//Store best score
		if (Globals.Score>=PlayerPrefs.GetInt("BestScore")) {
			PlayerPrefs.SetInt("BestScore",Globals.Score);
		}
		yield return new WaitForSeconds(1);
		if (this.adonce==0) {
			this.adonce=1;
		}
		//Switch on needed items
		this.ScoreObj.SetActive(false);
		this.BestScoreObj.SetActive(true);
		this.FinalScoreObj.SetActive(true);
		this.TitleImage.SetActive(false);
		this.GameOverImage.SetActive(true);
		this.PlayButton.SetActive(false);
		this.RateButton.SetActive(true);
		this.RestartButton.SetActive(true);
		this.ShareButton.SetActive(true);
	}
	
	/// <summary>
	/// Setting state 1 lets SpawnBars, MoveShip and this Update begin acting on the next frame.
	/// </summary>
	public virtual void PlayButtonClick() {
		Globals.GameStarted=1;
	}
	
	public virtual void RestartButtonClick() {
		// Reloading the current scene resets every per-scene field and reruns Start, which returns
		// Globals to a fresh round.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void Main() {
	}
	
}
