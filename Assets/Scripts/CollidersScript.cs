/*
 * Holds a static gameOver flag that scripts and tests share process-wide.
 */
using UnityEngine;

public class CollidersScript : MonoBehaviour {
	public static bool gameOver;
}
