/*
 * Holds a static positionPlayerCar counter shared process-wide by scripts and tests.
 */
using UnityEngine;

public class General : MonoBehaviour {
	public static int positionPlayerCar;
}
