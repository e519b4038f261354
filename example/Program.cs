// Plays Unity's part: builds the menu and race scenes in code as their scene files would hold them,
// and sends the game's scripts their messages, frame by frame.
using System;
using System.Collections.Generic;
using UnityEngine;

class Program {
	/// <summary>
	/// Send and Frames reach only these objects; Race clears the list so menu objects get no race
	/// frames.
	/// </summary>
	static List<GameObject> scene = new List<GameObject> ();

	static GameObject Add (string name) {
		GameObject gameObject = new GameObject (name);
		scene.Add (gameObject);
		return gameObject;
	}

	/// <summary>
	/// Each panel gets a TweenAlpha beside it, whose Update fades that panel's alpha from this
	/// start value.
	/// </summary>
	static UIPanel Panel (string name, float alpha) {
		GameObject gameObject = Add (name);
		gameObject.AddComponent<TweenAlpha> ();
		UIPanel panel = gameObject.AddComponent<UIPanel> ();
		panel.alpha = alpha;
		return panel;
	}

	/// <summary>
	/// Inactive objects are skipped, so SetActive(false) silences every component on them.
	/// </summary>
	static void Send (string message) {
		foreach (GameObject gameObject in scene) {
			if (gameObject.activeSelf)
				gameObject.SendMessage (message);
		}
	}

	/// <summary>
	/// Each frame is 0.25 s of unscaled time, so Frames(1) is four Update rounds (0, 0.25, 0.5,
	/// 0.75) and Frames(0.5) two; the scaled deltaTime the tweens read is zero while Time.timeScale
	/// is 0.
	/// </summary>
	static void Frames (float seconds) {
		Time.unscaledDeltaTime = 0.25f;
		for (float time = 0; time < seconds; time += Time.unscaledDeltaTime)
			Send ("Update");
	}

	static void Main () {
		GameObject menuObject = Add ("MainMenu");
		MainMenu menu = menuObject.AddComponent<MainMenu> ();
		menu.mainmenupanel = Panel ("MainMenuPanel", 1);
		menu.selectlevelpanel = Panel ("SelectLevelPanel", 0);
		menu.loadingscreenpanel = Panel ("LoadingScreenPanel", 0);
		menu.quitgamepanel = Panel ("QuitGamePanel", 0);
		menu.loadgamelabel = Add ("LoadGameLabel").AddComponent<UILabel> ();
		menu.loadgamebg = Add ("LoadGameBg").AddComponent<UISprite> ();
		Add ("Admob").AddComponent<AdmobInterstitial> ();
		Send ("Awake");
		Send ("Start");
		Frames (1);
		// Each click goes straight to the menu object, then two half-second rounds print the four
		// panel alphas, showing a fade part-way and later.
		foreach (string click in new[] { "PlayGameButton", "BackToMain", "RateUsButton", "MoreGamesButton", "QuitGameButton", "QuitGameNoButton", "SelectLion" }) {
			menuObject.SendMessage (click);
			for (int half = 0; half < 2; half++) {
				Frames (0.5f);
				Console.WriteLine ("{0}: main menu {1}, level select {2}, loading screen {3}, quit {4}", click, menu.mainmenupanel.alpha,
					menu.selectlevelpanel.alpha, menu.loadingscreenpanel.alpha, menu.quitgamepanel.alpha);
			}
		}
		// Application.LoadLevel only records the index and prints it, so the race scene is played
		// here by hand when a click asked for level 2.
		if (Application.loadedLevel == 2)
			Race ();
		menuObject.SendMessage ("QuitGameYesButton");
	}

	static void Race () {
		scene.Clear ();
		EndPointScript finish = Add ("EndPoint").AddComponent<EndPointScript> ();
		GameObject[] flags = new GameObject[7];
		string[] animals = { "Elephant", "Lion", "Stag", "Wolf", "Dragon", "Snake", "Eagle" };
		for (int i = 0; i < flags.Length; i++) {
			flags[i] = Add (animals[i]);
			typeof (EndPointScript).GetField ("flag" + animals[i]).SetValue (finish, flags[i]);
		}
		finish.flag = Add ("Flag");
		finish.flag.AddComponent<Animation> ();
		finish.flagCamera = Add ("FlagCamera");
		finish.flagCamera.SetActive (false);
		GameObject enemy = Add ("EnemyCar");
		enemy.tag = "EnemyCar2";
		Collider enemyCollider = enemy.AddComponent<Collider> ();
		enemy.AddComponent<EnemyCarRaycast> ();
		EnemyCarTyres tyre = Add ("EnemyCarTyre").AddComponent<EnemyCarTyres> ();
		GameObject player = Add ("PlayerCar");
		player.tag = "Player";
		Collider playerCollider = player.AddComponent<Collider> ();
		Send ("Awake");
		Send ("Start");

		Frames (1);
		// An OnTriggerExit carrying the player's collider stands for the player passing the enemy.
		enemy.SendMessage ("OnTriggerExit", playerCollider);
		Console.WriteLine ("Player passes the enemy: position {0}, enemy tyre at {1} degrees", General.positionPlayerCar, tyre.transform.localEulerAngles.x);
		Frames (1);
		// The enemy reaches the finish a second before the player, the order the tests treat as
		// game over.
		finish.gameObject.SendMessage ("OnTriggerEnter", enemyCollider);
		Frames (1);
		finish.gameObject.SendMessage ("OnTriggerEnter", playerCollider);
		Frames (1);
		Console.WriteLine ("Player crosses: flag camera {0}, flag waving {1}", finish.flagCamera.activeSelf, finish.flag.GetComponent<Animation> ().isPlaying);
		// With the second before it, six seconds pass after the player's crossing, more than the
		// five the tests measure.
		Frames (5);
		// Array.Find gives null when no flag is active, and .name would then throw.
		Console.WriteLine ("Flag shown: {0}", Array.Find (flags, flag => flag.activeSelf).name);
		Console.WriteLine ("After the flag time: flag camera {0}, completed {1}, game over {2}", finish.flagCamera.activeSelf,
			EndPointScript.completed, CollidersScript.gameOver);
	}
}
