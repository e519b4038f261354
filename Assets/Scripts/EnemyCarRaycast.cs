using UnityEngine;

public class EnemyCarRaycast : MonoBehaviour {
	public bool check;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") {
			if (check) {
				check = false;
				General.positionPlayerCar++;
			} else {
				check = true;
				General.positionPlayerCar--;
			}
		}
	}
}
