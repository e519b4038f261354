/*
 * Marks the finish line of a race: every car that enters the trigger adds to a shared finish
 * count, and the first car through decides which flag object is shown. When the player enters, its
 * finishing place is taken from that count. Update then shows the flag camera and plays the flag
 * animation for five seconds. After that it sets either the static completed flag for first place
 * or CollidersScript.gameOver for any other place. The reached and starttimer fields carry control
 * from the trigger callback into the per-frame loop.
 */
using UnityEngine;

public class EndPointScript : MonoBehaviour {
	public GameObject flagElephant;
	public GameObject flagLion;
	public GameObject flagStag;
	public GameObject flagWolf;
	public GameObject flagDragon;
	public GameObject flagSnake;
	public GameObject flagEagle;
	/// <summary>
	/// Its Animation is played when the player finishes; it is separate from the seven flag objects
	/// toggled in OnTriggerEnter.
	/// </summary>
	public GameObject flag;
	public GameObject flagCamera;
	/// <summary>
	/// Set for the player in OnTriggerEnter and cleared by the next Update, so the camera, timer
	/// and animation start once per player entry.
	/// </summary>
	bool reached;
	float timer;
	bool starttimer;
	/// <summary>
	/// Becomes true after the first car of any tag enters, so only the earliest finisher chooses
	/// the visible flag.
	/// </summary>
	bool first;
	/// <summary>
	/// Static, so it is shared by all instances; nothing in this class sets it back to false.
	/// </summary>
	public static bool completed;
	/// <summary>
	/// Cars that have entered so far: each enemy entry adds one, and the player's entry adds one
	/// and copies the result into place.
	/// </summary>
	int counter;
	int place;
	// Use this for initialization
	void Start () {
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {

		

		// Runs one frame after the player's trigger entry and hands over to the countdown below.
		if (reached) {
			flagCamera.SetActive (true);
			timer = 5.0f;
			flag.GetComponent<Animation> ().Play ();
			starttimer = true;
			reached = false;
		}

		if (starttimer) {
			if (timer >= 0) {
				timer -= Time.deltaTime;
			}

			// starttimer is never cleared, so once the timer runs out this branch repeats every
			// frame, turning the camera off and setting the outcome again.
			if (timer <= 0) {
				flagCamera.SetActive (false);
				// Example: if two enemy cars entered before the player, counter is 2, the player's
				// entry makes place 3, and gameOver is set; with no earlier entries place is 1 and
				// completed is set.
				if (place == 1) {
					completed = true;

				} else {
					CollidersScript.gameOver = true;
				}
		
			}
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") {
				if (!first) {
					// Player flag indices map to 0 eagle, 1 elephant, 2 lion, 3 stag, 4 wolf, 5
					// dragon, 6 snake; an index outside 0–6 leaves every flag as it was.
					if (MainMenu.playerFlagIndex == 0) {
						flagEagle.SetActive(true);
						flagDragon.SetActive (false);
						flagElephant.SetActive (false);
						flagLion.SetActive (false);
						flagSnake.SetActive (false);
						flagStag.SetActive (false);
						flagWolf.SetActive (false);
					}
					if (MainMenu.playerFlagIndex == 1) {
						flagEagle.SetActive(false);
						flagDragon.SetActive (false);
						flagElephant.SetActive (true);
						flagLion.SetActive (false);
						flagSnake.SetActive (false);
						flagStag.SetActive (false);
						flagWolf.SetActive (false);
					}
					if (MainMenu.playerFlagIndex == 2) {
						flagEagle.SetActive(false);
						flagDragon.SetActive (false);
						flagElephant.SetActive (false);
						flagLion.SetActive (true);
						flagSnake.SetActive (false);
						flagStag.SetActive (false);
						flagWolf.SetActive (false);
					}
					if (MainMenu.playerFlagIndex == 3) {
						flagEagle.SetActive(false);
						flagDragon.SetActive (false);
						flagElephant.SetActive (false);
						flagLion.SetActive (false);
						flagSnake.SetActive (false);
						flagStag.SetActive (true);
						flagWolf.SetActive (false);
					}
					if (MainMenu.playerFlagIndex == 4) {
						flagEagle.SetActive(false);
						flagDragon.SetActive (false);
						flagElephant.SetActive (false);
						flagLion.SetActive (false);
						flagSnake.SetActive (false);
						flagStag.SetActive (false);
						flagWolf.SetActive (true);
					}
					if (MainMenu.playerFlagIndex == 5) {
						flagEagle.SetActive(false);
						flagDragon.SetActive (true);
						flagElephant.SetActive (false);
						flagLion.SetActive (false);
						flagSnake.SetActive (false);
						flagStag.SetActive (false);
						flagWolf.SetActive (false);
					}
					if (MainMenu.playerFlagIndex == 6) {
						flagEagle.SetActive(false);
						flagDragon.SetActive (false);
						flagElephant.SetActive (false);
						flagLion.SetActive (false);
						flagSnake.SetActive (true);
						flagStag.SetActive (false);
						flagWolf.SetActive (false);
					}
					first = true;
				}
				reached = true;
				// The prefix increment counts the player's own entry before storing it, so place
				// is 1 when no car entered first.
				place = ++counter;
		}

		// Enemy car N shows the flag that index N gives the player, unless the player chose index
		// N; then it shows the eagle, which is index 0. As a result, a winning enemy never shows
		// the player's own flag.
		if (col.gameObject.tag == "EnemyCar1") {
			if (!first) {
				if (MainMenu.playerFlagIndex == 1) {
					flagEagle.SetActive(true);
					flagDragon.SetActive (false);
					flagElephant.SetActive (false);
					flagLion.SetActive (false);
					flagSnake.SetActive (false);
					flagStag.SetActive (false);
					flagWolf.SetActive (false);
				}else{
					flagEagle.SetActive(false);
					flagDragon.SetActive (false);
					flagElephant.SetActive (true);
					flagLion.SetActive (false);
					flagSnake.SetActive (false);
					flagStag.SetActive (false);
					flagWolf.SetActive (false);
				}
				first = true;


			}
			// Counted whether or not this car was first, so a later player entry sees this car as
			// ahead of it.
			counter++;
		}
		if (col.gameObject.tag == "EnemyCar2") {
			if (!first) {
				if (MainMenu.playerFlagIndex == 2) {
					flagEagle.SetActive(true);
					flagDragon.SetActive (false);
					flagElephant.SetActive (false);
					flagLion.SetActive (false);
					flagSnake.SetActive (false);
					flagStag.SetActive (false);
					flagWolf.SetActive (false);
				}else{
					flagEagle.SetActive(false);
					flagDragon.SetActive (false);
					flagElephant.SetActive (false);
					flagLion.SetActive (true);
					flagSnake.SetActive (false);
					flagStag.SetActive (false);
					flagWolf.SetActive (false);
				}
				first = true;
			}
			counter++;
		}
		if (col.gameObject.tag == "EnemyCar3") {
			if (!first) {
				if (MainMenu.playerFlagIndex == 3) {
					flagEagle.SetActive(true);
					flagDragon.SetActive (false);
					flagElephant.SetActive (false);
					flagLion.SetActive (false);
					flagSnake.SetActive (false);
					flagStag.SetActive (false);
					flagWolf.SetActive (false);
				}else{
					flagEagle.SetActive(false);
					flagDragon.SetActive (false);
					flagElephant.SetActive (false);
					flagLion.SetActive (false);
					flagSnake.SetActive (false);
					flagStag.SetActive (true);
					flagWolf.SetActive (false);
				}
				first = true;
			}
			counter++;
		}
		if (col.gameObject.tag == "EnemyCar4") {
			if (!first) {
				if (MainMenu.playerFlagIndex == 4) {
					flagEagle.SetActive(true);
					flagDragon.SetActive (false);
					flagElephant.SetActive (false);
					flagLion.SetActive (false);
					flagSnake.SetActive (false);
					flagStag.SetActive (false);
					flagWolf.SetActive (false);
				}else{
					flagEagle.SetActive(false);
					flagDragon.SetActive (false);
					flagElephant.SetActive (false);
					flagLion.SetActive (false);
					flagSnake.SetActive (false);
					flagStag.SetActive (false);
					flagWolf.SetActive (true);
				}
				first = true;
			}
			counter++;
		}
		if (col.gameObject.tag == "EnemyCar5") {
			if (!first) {
				if (MainMenu.playerFlagIndex == 5) {
					flagEagle.SetActive(true);
					flagDragon.SetActive (false);
					flagElephant.SetActive (false);
					flagLion.SetActive (false);
					flagSnake.SetActive (false);
					flagStag.SetActive (false);
					flagWolf.SetActive (false);
				}else{
					flagEagle.SetActive(false);
					flagDragon.SetActive (true);
					flagElephant.SetActive (false);
					flagLion.SetActive (false);
					flagSnake.SetActive (false);
					flagStag.SetActive (false);
					flagWolf.SetActive (false);
				}
				first = true;
			}
			counter++;
		}
		if (col.gameObject.tag == "EnemyCar6") {
			if (!first) {
				if (MainMenu.playerFlagIndex == 6) {
					flagEagle.SetActive(true);
					flagDragon.SetActive (false);
					flagElephant.SetActive (false);
					flagLion.SetActive (false);
					flagSnake.SetActive (false);
					flagStag.SetActive (false);
					flagWolf.SetActive (false);
				}else{
					flagEagle.SetActive(false);
					flagDragon.SetActive (false);
					flagElephant.SetActive (false);
					flagLion.SetActive (false);
					flagSnake.SetActive (true);
					flagStag.SetActive (false);
					flagWolf.SetActive (false);
				}
				first = true;
			}
			counter++;
		}
	}
}
