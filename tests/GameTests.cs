/*
 * xUnit tests that drive the game through Program's commands and frames and then check
 * GameObject.all, Globals, PlayerPrefs and the captured console output. Each test starts a fresh
 * run in the constructor: it sets Globals.FirstPlayed, FirstLoadAd and AdCounter to 0, sends
 * console output into a StringWriter and calls Application.Run, which clears objects, coroutines
 * and prefs and reseeds Random. The engine and Globals state is static, so the tests rely on xUnit
 * running the tests of one class one after another. Most tests first wait four seconds so the boot
 * screen has given way to the game level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
		// The loop ends when GameStarted leaves 1 or after 1200 frames (20 seconds at 1/60 s a
		// frame), so a round that never ends cannot hang the test.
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
		// These two waits bracket when the game-over panel appears: only the score shows 0.9 s
		// after the crash, and the full panel shows 0.2 s later.
		Assert.Equal("Game: Score: " + score, Program.Command("wait 0.9"));
		Assert.True(Find("Manager").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Game: Final: " + score + ", Best: " + score + ", GameOver, Share, Rate, Restart", Program.Command("wait 0.2"));
		// a lower score leaves the best as it is, and bars that pass after the crash count no more
		PlayerPrefs.SetInt("BestScore", score + 1);
		Assert.Equal("Game: Final: " + score + ", Best: " + (score + 1) + ", GameOver, Share, Rate, Restart", Program.Command("wait 5"));
	}
	
	[Fact]
	public void BootScreenMovesToTheGameAfterThreeAndAHalfSeconds() {
		// wait with no number runs one frame.
		Assert.Equal("Boot: ", Program.Command("wait"));
		Assert.Equal("Boot: ", Program.Command("wait 3.4"));
		Assert.StartsWith("Game: ", Program.Command("wait 0.2"));
	}
	
	[Fact]
	public void EachGameLoadShowsTheBannerAndEverySecondAnInterstitial() {
		Program.Command("wait 4");
		// Each value is the number of interstitials expected for one load, and the output is
		// cleared after each check so each count covers just that load.
		foreach (int interstitials in new[] { 1, 1, 0, 1 }) {
			string shown = this.output.ToString();
			this.output.GetStringBuilder().Clear();
			Assert.Contains("InitializeSdk", shown);
			Assert.Contains("ShowAd", shown);
			// Splitting on the word gives one more piece than it has occurrences.
			Assert.Equal(interstitials, shown.Split("ShowInterstitial").Length - 1);
			Application.LoadLevel(1);
			Program.Frames(1);
		}
	}
	
	[Fact]
	public void PlayStartsTheRoundAndShowsTheScore() {
		Assert.Equal("Game: Title, Rate, Play; ship in the Left lane", Program.Command("wait 4"));
		Assert.Equal("Game: Score: 0; ship in the Left lane", Program.Command("play"));
	}
	
	[Fact]
	public void ATapMovesTheShipToTheOtherLaneButNotBackWithinThreeTenthsOfASecond() {
		Program.Command("wait 4");
		Program.Command("play");
		Program.Command("tap");
		// The second tap comes within three tenths of a second of the first, so the ship stays in
		// the right lane.
		Assert.EndsWith("Right lane", Program.Command("tap"));
		Program.Command("wait 0.3");
		// After 0.3 s the ship sits exactly at x = 1, the right lane marker.
		Assert.Equal(1, Find("Ship").transform.position.x);
		Assert.EndsWith("Left lane", Program.Command("tap"));
	}
	
	[Fact]
	public void BarsSpawnAtALaneAndFallOnlyWhilePlaying() {
		Program.Command("wait 6");
		// The two bar templates are inactive, and FindGameObjectsWithTag skips inactive objects,
		// so no bar counts before play.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Bar"));
		Program.Command("play");
		Program.Command("wait 1");
		GameObject bar = GameObject.FindGameObjectsWithTag("Bar").Single();
		Assert.Contains(bar.transform.position.x, new[] { -1f, 1f });
		Assert.True(bar.transform.position.y < 6);
	}
	
	[Fact]
	public void ABarPassingTheScoreLineWhilePlayingAddsOnePoint() {
		Program.Command("wait 4");
		Program.Command("play");
		// With the ship removed, no bar can end the round, and 4.1 s is enough for the first bar
		// to fall from y = 6 past the score line at y = -4.
		GameObject.Destroy(Find("Ship"));
		Program.Command("wait 4.1");
		Assert.Equal(1, Globals.Score);
	}
	
	[Fact]
	public void RestartReloadsTheGameWithScoreZeroAndSpeedThree() {
		Program.Command("wait 4");
		Crash();
		// The speed is raised after the crash to show that restart brings it back to 3.
		Globals.BarMoveSpeed = 5;
		Program.Command("wait 1.1");
		Assert.Equal("Game: Title, Rate, Play; ship in the Left lane", Program.Command("restart"));
		Assert.Equal(0, Globals.Score);
		Assert.Equal(3, Globals.BarMoveSpeed);
	}
	
	[Fact]
	public void WallsAndBarsTakeStartColUntilARoundIsOverThenOneOfFourSchemes() {
		Color[] schemes = { new Color(0, 1, 1), Color.red, Color.green, Color.yellow };
		// Distinct colors of the walls and both bar templates, where a single element means all
		// four share one scheme.
		Color[] colors() => new[] { "WallLeft", "WallRight", "BarLeft", "BarRight" }.Select(name => Find(name).GetComponent<SpriteRenderer>().color).Distinct().ToArray();
		Program.Command("wait 4");
		Assert.Equal(new[] { schemes[0] }, colors());
		Crash();
		HashSet<Color> seen = new HashSet<Color>();
		// With Random seeded with 0, twenty reloads after a finished round must produce each of
		// the four schemes at least once.
		for (int load = 0; load < 20; load++) {
			Program.Frames(1);
			Application.LoadLevel(1);
			Program.Frames(1);
			seen.Add(colors().Single());
		}
		Assert.True(seen.SetEquals(schemes));
	}
	
	[Fact]
	public void RateOpensTheStorePageOfTheBundle() {
		Program.Command("wait 4");
		Program.Command("rate");
		Assert.Contains("OpenURL: market://details?id=com.CompanyName.AppName", this.output.ToString());
	}
	
	[Fact]
	public void OneMusicLivesOnAcrossLoadsAtTheStoredVolume() {
		Program.Frames(1);
		// Boot builds this object, and Game builds another Music object, yet the same one must
		// remain the only active Music after the load.
		GameObject music = GameObject.FindGameObjectsWithTag("Music").Single();
		PlayerPrefs.SetString("Music", "Off");
		Program.Command("wait 4");
		Assert.Same(music, GameObject.FindGameObjectsWithTag("Music").Single());
		Assert.Equal(0, music.GetComponent<AudioSource>().volume);
		PlayerPrefs.SetString("Music", "On");
		Program.Frames(1);
		Assert.Equal(0.6f, music.GetComponent<AudioSource>().volume);
	}
	
	[Fact]
	public void SpawnBarsSpeedsUpOncePerStageAndSpawnsFaster() {
		Program.Command("wait 4");
		Program.Command("play");
		GameObject.Destroy(Find("Ship"));
		// The frame counts add up to 439, 839, 1239, 1539, 1839 and 1859, and at each point the
		// number of active bars and the speed, compared to three decimal places, must match.
		int[] frames = { 439, 400, 400, 300, 300, 20 };
		int[] spawned = { 11, 21, 31, 41, 51, 52 };
		float[] speeds = { 3, 3.1f, 3.6f, 4.6f, 6.6f, 10.6f };
		for (int stage = 0; stage < 6; stage++) {
			Program.Frames(frames[stage]);
			Assert.Equal(spawned[stage], GameObject.FindGameObjectsWithTag("Bar").Length);
			Assert.Equal(speeds[stage], Globals.BarMoveSpeed, 3);
		}
	}
}
