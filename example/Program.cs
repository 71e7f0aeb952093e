// Runs the game in the engine's place: builds its two levels in code and plays a player's commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Program {
	public static void Main() {
		// Application.Run registers Boot as level 0 and Game as level 1 and resets the engine's
		// shared state, but nothing is built until the first frame runs, so one frame comes before
		// the first screen is printed.
		Application.Run(Boot, Game);
		Frames(1);
		Console.WriteLine(Show());
		string line;
		// Reading stops at the end of input or at the word quit, and every other line is handled
		// as one command.
		while ((line = Console.ReadLine()) != null && line != "quit") {
			Console.WriteLine(Command(line));
		}
	}
	
	// play, tap, wait SECONDS, rate, restart; returns what the screen shows after it.
	public static string Command(string line) {
		// Only words[0] picks the command, and an unknown word still runs one frame and prints the
		// screen.
		string[] words = line.Split(' ');
		if (words[0] == "play") {
			// Click sends the message only while an object with the button's name is active, so
			// play does nothing unless Play is showing.
			Click("Play", "Manager", "PlayButtonClick");
		}
		if (words[0] == "restart") {
			Click("Restart", "Manager", "RestartButtonClick");
		}
		if (words[0] == "rate") {
			Click("Rate", "Rate", "OnMouseDown");
		}
		// tap holds the mouse button only during this command's frames, and every other command
		// releases it.
		Input.held = words[0] == "tap";
		// At 60 frames a second, wait 0.9 gives Math.Round(54) = 54 frames, while a missing or
		// unreadable number gives a single frame.
		Frames(words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], out float seconds) ? (int)Math.Round(seconds * 60) : 1);
		Input.held = false;
		return Show();
	}
	
	public static void Frames(int count) {
		for (int frame = 0; frame < count; frame++) {
			Application.Frame();
		}
	}
	
	public static void Boot() {
		new GameObject("BootScreen").AddComponent<BootScreen>();
		Music();
	}
	
	public static void Game() {
		Music();
		new GameObject("Ad").AddComponent<FullPgaeAd>();
		GameObject managerObject = new GameObject("Manager");
		managerObject.AddComponent<AudioSource>();
		InGameManager manager = managerObject.AddComponent<InGameManager>();
		// Show lists active UI objects in creation order, so this order is the order on screen,
		// e.g. Final, then Best, then GameOver, Share, Rate and Restart.
		manager.ScoreObj = UI("Score", false);
		manager.Score = manager.ScoreObj.AddComponent<Text>();
		manager.FinalScoreObj = UI("FinalScore", false);
		manager.FinalScore = manager.FinalScoreObj.AddComponent<Text>();
		manager.BestScoreObj = UI("BestScore", false);
		manager.BestScore = manager.BestScoreObj.AddComponent<Text>();
		manager.TitleImage = UI("Title", true);
		manager.GameOverImage = UI("GameOver", false);
		manager.ShareButton = UI("Share", false);
		manager.RateButton = UI("Rate", true);
		manager.RateButton.AddComponent<Rate>();
		manager.PlayButton = UI("Play", true);
		manager.RestartButton = UI("Restart", false);
		manager.ScoreMessage = "Score: ";
		manager.FinalScoreMessage = "Final: ";
		manager.BestScoreMessage = "Best: ";
		GameObject shipObject = Sprite("Ship", -1, -3);
		// The ship's collider is 1 by 1 around (-1, -3), so it overlaps a falling bar only in the
		// left lane until the ship moves.
		shipObject.AddComponent<Collider2D>().size = new Vector3(1, 1, 0);
		MoveShip ship = shipObject.AddComponent<MoveShip>();
		// The lane markers sit at x = -1 and x = 1, and the ship starts on the left one.
		ship.targetleft = Sprite("LaneLeft", -1, -3).transform;
		ship.target = Sprite("LaneRight", 1, -3).transform;
		ship.speed = 10;
		ship.WallLeft = Sprite("WallLeft", -2, 0);
		ship.WallRight = Sprite("WallRight", 2, 0);
		ship.StartCol = Sprite("StartCol", 0, 0);
		ship.StartCol.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1);
		SpawnBars spawner = new GameObject("Spawner").AddComponent<SpawnBars>();
		// One pair of bar objects is shared by the spawner and the ship, and Bar builds them
		// inactive, so they get no frame calls and no collisions of their own.
		spawner.BarLeft = ship.BarLeft = Bar("BarLeft");
		spawner.BarRight = ship.BarRight = Bar("BarRight");
		spawner.SpawnLeft = Sprite("SpawnLeft", -1, 6);
		spawner.SpawnRight = Sprite("SpawnRight", 1, 6);
		GameObject line = Sprite("ScoreLine", 0, -4);
		line.tag = "Score";
		// This 4 by 0.5 box spans x from -2 to 2, so a bar in either lane meets it at y = -4.
		line.AddComponent<Collider2D>().size = new Vector3(4, 0.5f, 0);
	}
	
	/// <summary>
	/// Both level builders call this, and each call makes a new Music-tagged object with its own
	/// AudioSource.
	/// </summary>
	static void Music() {
		GameObject music = new GameObject("Music");
		music.tag = "Music";
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicLooper>();
	}
	
	/// <summary>
	/// The UI tag is what Show looks for, and shown sets whether the object starts active.
	/// </summary>
	static GameObject UI(string name, bool shown) {
		GameObject thing = new GameObject(name);
		thing.tag = "UI";
		thing.SetActive(shown);
		return thing;
	}
	
	static GameObject Sprite(string name, float x, float y) {
		GameObject thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, 0);
		thing.AddComponent<SpriteRenderer>();
		return thing;
	}
	
	static GameObject Bar(string name) {
		GameObject bar = Sprite(name, 0, 6);
		bar.tag = "Bar";
		bar.AddComponent<Collider2D>().size = new Vector3(1.5f, 0.5f, 0);
		bar.AddComponent<MoveBarDown>();
		bar.SetActive(false);
		return bar;
	}
	
	static void Click(string button, string target, string method) {
		if (GameObject.all.Exists(thing => thing.name == button && thing.activeSelf)) {
			GameObject.all.Find(thing => thing.name == target).SendMessage(method, null);
		}
	}
	
	static string Show() {
		// For example, "Game: Score: 0; ship in the Left lane", where a Text shows its text and
		// other UI shows its name, and the ship part is dropped once the Ship object is destroyed.
		GameObject ship = GameObject.all.Find(thing => thing.name == "Ship");
		string shown = string.Join(", ", GameObject.all.Where(thing => thing.activeSelf && thing.tag == "UI").Select(thing => thing.GetComponent<Text>() == null ? thing.name : thing.GetComponent<Text>().text));
		return Application.loadedLevelName + ": " + shown + (ship == null ? "" : "; ship in the " + ship.GetComponent<MoveShip>().Side + " lane");
	}
}
