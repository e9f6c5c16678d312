using UnityEngine;

public class music : MonoBehaviour {
	public AudioSource begin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so the source restarts from the beginning each frame.
		begin.Play();
	}
}
