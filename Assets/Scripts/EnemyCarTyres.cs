using UnityEngine;

public class EnemyCarTyres : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(10,0,0);
	}
}
