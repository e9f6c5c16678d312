using UnityEngine;

/// <summary>
/// Freezes the game on a 3D collision; the 2D triggers used elsewhere do not reach this handler.
/// </summary>
public class wall : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision) {
		Time.timeScale = 0;
		Debug.Log("k");
	}
}
