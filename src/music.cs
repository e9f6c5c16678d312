using UnityEngine;

public class music : MonoBehaviour {
	public AudioSource begin;
	// Use this for initialization
	void Start () {
		begin.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
