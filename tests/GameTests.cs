using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
	StringWriter output = new StringWriter();
	
	public GameTests() {
		Globals.FirstPlayed = 0;
		Globals.FirstLoadAd = 0;
		Globals.AdCounter = 0;
		Console.SetOut(this.output);
		Application.Run(Program.Boot, Program.Game);
	}
	
	static GameObject Find(string name) {
		return GameObject.all.Find(thing => thing.name == name);
	}
	
	// Plays from the title screen until a bar hits the ship, which never moves.
	static void Crash() {
		Program.Command("play");
		for (int frame = 0; frame < 1200 && Globals.GameStarted == 1; frame++) {
			Program.Frames(1);
		}
	}
	
	[Fact]
	public void ABarHittingTheShipEndsTheRoundAndKeepsTheBestScore() {
		Program.Command("wait 4");
		Crash();
		Assert.Null(Find("Ship"));
		int score = Globals.Score;
		Assert.True(score > 0);
		Assert.Equal("Game: Score: " + score, Program.Command("wait 0.9"));
		Assert.Equal("Game: Final: " + score + ", Best: " + score + ", GameOver, Share, Rate, Restart", Program.Command("wait 0.2"));
		// a lower score leaves the best as it is, and bars that pass after the crash count no more
		PlayerPrefs.SetInt("BestScore", score + 1);
		Assert.Equal("Game: Final: " + score + ", Best: " + (score + 1) + ", GameOver, Share, Rate, Restart", Program.Command("wait 5"));
	}
}
