using UnityEngine;

public class Enemy01 : MonoBehaviour {
	public static GameObject EnemyObj = null;
	
	// Use this for initialization
	void Start () {
		// Static, so the last Enemy01 to start sets it for all.
		EnemyObj = GameObject.FindGameObjectWithTag("Enemy01");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
