/*
 * Runs xUnit facts against the menu, finish line, enemy car and ad scripts by building bare
 * GameObjects, sending them engine messages by hand and checking panel alphas, static fields and
 * console output. Menu wires three panels and starts the menu, FinishLine fills the seven flag
 * fields by reflection and clears the static race flags, Touch sends a trigger message carrying a
 * fresh car's collider, and Frames advances half-second rounds over the given objects. Output
 * swaps Console.Out to capture what is printed. Because state lives in statics, several facts
 * reset the values they read before acting.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state (Time, PlayerPrefs, their static fields), so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Position in this list is the flag index: Select plus the name at i sets playerFlagIndex to
	/// i, so Eagle is 0, and each finish-line field is named flag plus the entry.
	/// </summary>
	static string[] animals = { "Eagle", "Elephant", "Lion", "Stag", "Wolf", "Dragon", "Snake" };

	/// <summary>
	/// Restoring the console in finally keeps a throwing action from leaving later tests writing
	/// into this buffer.
	/// </summary>
	static string Output (Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Frames here are 0.5 s, so Frames(1) is two rounds (time 0 and 0.5; 1.0 stops the loop), and
	/// objects update in the order given.
	/// </summary>
	static void Frames (float seconds, params GameObject[] objects) {
		Time.unscaledDeltaTime = 0.5f;
		for (float time = 0; time < seconds; time += Time.unscaledDeltaTime) {
			foreach (GameObject gameObject in objects)
				gameObject.SendMessage ("Update");
		}
	}

	/// <summary>
	/// Start is sent right after wiring so start-up runs with the panels in place; the time-scale
	/// fact depends on that call.
	/// </summary>
	static MainMenu Menu () {
		MainMenu menu = new GameObject ("MainMenu").AddComponent<MainMenu> ();
		menu.mainmenupanel = Panel (1);
		menu.selectlevelpanel = Panel (0);
		menu.quitgamepanel = Panel (0);
		menu.loadgamelabel = new GameObject ("LoadGameLabel").AddComponent<UILabel> ();
		menu.loadgamebg = new GameObject ("LoadGameBg").AddComponent<UISprite> ();
		menu.gameObject.SendMessage ("Start");
		return menu;
	}

	static UIPanel Panel (float alpha) {
		GameObject gameObject = new GameObject ("Panel");
		gameObject.AddComponent<TweenAlpha> ();
		UIPanel panel = gameObject.AddComponent<UIPanel> ();
		panel.alpha = alpha;
		return panel;
	}

	/// <summary>
	/// Start runs before completed and gameOver are cleared, so each race fact begins with both
	/// false whatever Start leaves; the flag camera starts off so a crossing can be seen turning it
	/// on.
	/// </summary>
	static EndPointScript FinishLine () {
		EndPointScript finish = new GameObject ("EndPoint").AddComponent<EndPointScript> ();
		foreach (string animal in animals)
			typeof (EndPointScript).GetField ("flag" + animal).SetValue (finish, new GameObject (animal));
		finish.flag = new GameObject ("Flag");
		finish.flag.AddComponent<Animation> ();
		finish.flagCamera = new GameObject ("FlagCamera");
		finish.flagCamera.SetActive (false);
		finish.gameObject.SendMessage ("Start");
		EndPointScript.completed = false;
		CollidersScript.gameOver = false;
		return finish;
	}

	/// <summary>
	/// A new car per call means each message carries its own Collider with just this tag.
	/// </summary>
	static void Touch (Component trigger, string message, string tag) {
		GameObject car = new GameObject ("Car");
		car.tag = tag;
		trigger.gameObject.SendMessage (message, car.AddComponent<Collider> ());
	}

	/// <summary>
	/// Returns the first animal in list order whose flag object is active, or null if none is.
	/// </summary>
	static string Shown (EndPointScript finish) {
		return Array.Find (animals, animal => ((GameObject)typeof (EndPointScript).GetField ("flag" + animal).GetValue (finish)).activeSelf);
	}

	/// <summary>
	/// Menu object first, so in each round the menu's Update runs before the panels' tweens.
	/// </summary>
	static GameObject[] Objects (MainMenu menu) {
		return new[] { menu.gameObject, menu.mainmenupanel.gameObject, menu.selectlevelpanel.gameObject, menu.quitgamepanel.gameObject };
	}

	[Fact]
	public void MenuStartResetsTimeScaleSoTweensRun () {
		// A zero timeScale makes deltaTime zero, so without a reset in Start the fade below could
		// not move.
		Time.timeScale = 0;
		MainMenu menu = Menu ();
		Assert.Equal (1, Time.timeScale);
		menu.gameObject.SendMessage ("PlayGameButton");
		// One 0.5 s round; the assert expects the main panel half way from 1 to 0.5.
		Frames (0.5f, Objects (menu));
		Assert.Equal (0.5f, menu.mainmenupanel.alpha);
	}

	[Fact]
	public void ResumeButtonShowsOnlyWithSavedLoadstate () {
		MainMenu menu = Menu ();
		PlayerPrefs.SetInt ("Loadstate", 1);
		// Visibility is read after an Update, once for each Loadstate value.
		menu.gameObject.SendMessage ("Update");
		Assert.True (menu.loadgamelabel.enabled && menu.loadgamebg.enabled);
		PlayerPrefs.SetInt ("Loadstate", 0);
		menu.gameObject.SendMessage ("Update");
		Assert.False (menu.loadgamelabel.enabled || menu.loadgamebg.enabled);
	}

	[Fact]
	public void PlayAndBackFadeBetweenMainMenuAndLevelSelect () {
		MainMenu menu = Menu ();
		menu.gameObject.SendMessage ("PlayGameButton");
		Frames (1, Objects (menu));
		Assert.Equal (new[] { 0f, 1f }, new[] { menu.mainmenupanel.alpha, menu.selectlevelpanel.alpha });
		menu.gameObject.SendMessage ("BackToMain");
		Frames (1, Objects (menu));
		Assert.Equal (new[] { 1f, 0f }, new[] { menu.mainmenupanel.alpha, menu.selectlevelpanel.alpha });
	}

	[Fact]
	public void MoreGamesAndRateUsOpenStorePages () {
		MainMenu menu = Menu ();
		string output = Output (() => {
			menu.gameObject.SendMessage ("MoreGamesButton");
			menu.gameObject.SendMessage ("RateUsButton");
		});
		// Exactly two OpenURL lines are expected, more games first, then rate us, in send order.
		Assert.Equal ("Application.OpenURL https://play.google.com/store/apps/developer?id=Example+Studio\n" +
			"Application.OpenURL https://play.google.com/store/apps/details?id=com.example.game\n", output);
	}

	[Fact]
	public void QuitAsksShowsAdAndQuitsOnYes () {
		MainMenu menu = Menu ();
		// Only the button press is captured; StartAppWrapper prints showAd then loadAd.
		string output = Output (() => menu.gameObject.SendMessage ("QuitGameButton"));
		Frames (1, Objects (menu));
		Assert.Equal ("StartAppWrapper.showAd\nStartAppWrapper.loadAd\n", output);
		Assert.Equal (new[] { 0f, 1f }, new[] { menu.mainmenupanel.alpha, menu.quitgamepanel.alpha });
		menu.gameObject.SendMessage ("QuitGameNoButton");
		Frames (1, Objects (menu));
		Assert.Equal (new[] { 1f, 0f }, new[] { menu.mainmenupanel.alpha, menu.quitgamepanel.alpha });
		Assert.Equal ("Application.Quit\n", Output (() => menu.gameObject.SendMessage ("QuitGameYesButton")));
	}

	[Fact]
	public void ChoosingAFlagSetsItsIndexAndLoadsTheRace () {
		MainMenu menu = Menu ();
		for (int index = 0; index < animals.Length; index++) {
			// Reset before each click so the level check proves this click loaded level 2.
			Application.loadedLevel = 0;
			menu.gameObject.SendMessage ("Select" + animals[index]);
			Assert.Equal (index, MainMenu.playerFlagIndex);
			Assert.Equal (2, Application.loadedLevel);
		}
	}

	[Fact]
	public void LoadGameTakesTheSavedFlag () {
		PlayerPrefs.SetInt ("PlayerFlag", 4);
		// Clearing loadgame and the level first means the asserts pass only if Loadgame set them.
		MainMenu.loadgame = false;
		Application.loadedLevel = 0;
		Menu ().gameObject.SendMessage ("Loadgame");
		Assert.Equal (4, MainMenu.playerFlagIndex);
		Assert.True (MainMenu.loadgame);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void PlayerFirstAcrossWavesItsFlagFiveSecondsThenCompletesThoughAnEnemyFollows () {
		EndPointScript finish = FinishLine ();
		Touch (finish, "OnTriggerEnter", "Player");
		// Player crosses at 0; two rounds here plus seven below make 4.5 s with the flag still
		// waving and not completed, and the next single round reaches 5 s, when completion is
		// expected even though an enemy crossed meanwhile.
		Frames (1, finish.gameObject);
		Touch (finish, "OnTriggerEnter", "EnemyCar1");
		Frames (3.5f, finish.gameObject);
		Assert.True (finish.flagCamera.activeSelf && finish.flag.GetComponent<Animation> ().isPlaying);
		Assert.False (EndPointScript.completed);
		Frames (0.5f, finish.gameObject);
		Assert.False (finish.flagCamera.activeSelf);
		Assert.True (EndPointScript.completed);
		Assert.False (CollidersScript.gameOver);
	}

	[Fact]
	public void EnemyFirstThenPlayerIsGameOver () {
		// Set so the player's flag is known whatever earlier facts left.
		MainMenu.playerFlagIndex = 0;
		EndPointScript finish = FinishLine ();
		Touch (finish, "OnTriggerEnter", "EnemyCar3");
		Touch (finish, "OnTriggerEnter", "Player");
		Frames (5, finish.gameObject);
		Assert.True (CollidersScript.gameOver);
		Assert.False (EndPointScript.completed);
	}

	[Fact]
	public void FirstCarAcrossShowsItsFlagOrTheEagleForThePlayersFlag () {
		for (int index = 0; index < animals.Length; index++) {
			MainMenu.playerFlagIndex = index;
			EndPointScript finish = FinishLine ();
			Touch (finish, "OnTriggerEnter", "Player");
			Assert.Equal (animals[index], Shown (finish));
		}
		// Enemy car n should show animals[n] unless n is the player's index; for example index 2
		// (Lion) with EnemyCar2 expects Eagle.
		for (int car = 1; car < animals.Length; car++) {
			for (int index = 0; index < animals.Length; index++) {
				MainMenu.playerFlagIndex = index;
				EndPointScript finish = FinishLine ();
				Touch (finish, "OnTriggerEnter", "EnemyCar" + car);
				Assert.Equal (index == car ? "Eagle" : animals[car], Shown (finish));
			}
		}
	}

	[Fact]
	public void PassingAnEnemyMovesThePositionByOneEachWay () {
		// Reset because the counter is static; an enemy tag leaves it alone and the two Player
		// exits take it 0, -1, 0.
		General.positionPlayerCar = 0;
		EnemyCarRaycast enemy = new GameObject ("EnemyCar").AddComponent<EnemyCarRaycast> ();
		Touch (enemy, "OnTriggerExit", "EnemyCar1");
		Assert.Equal (0, General.positionPlayerCar);
		Touch (enemy, "OnTriggerExit", "Player");
		Assert.Equal (-1, General.positionPlayerCar);
		Touch (enemy, "OnTriggerExit", "Player");
		Assert.Equal (0, General.positionPlayerCar);
	}

	[Fact]
	public void TyresTurnTenDegreesAFrame () {
		GameObject tyre = new GameObject ("Tyre");
		tyre.AddComponent<EnemyCarTyres> ();
		// Two 0.5 s rounds at ten degrees per Update give 20.
		Frames (1, tyre);
		Assert.Equal (20, tyre.transform.localEulerAngles.x);
	}

	[Fact]
	public void InterstitialIsRequestedThenShownOnce () {
		GameObject admob = new GameObject ("Admob");
		admob.AddComponent<AdmobInterstitial> ();
		// Awake alone requests the ad with InterUnit_Id; the second of frames then shows it
		// exactly once, because playads marks the interstitial used after display.
		Assert.Equal ("playads.playintads " + AdmobInterstitial.InterUnit_Id + "\n", Output (() => admob.SendMessage ("Awake")));
		Assert.Equal ("playads.displayInterstitial\n", Output (() => Frames (1, admob)));
	}
}
