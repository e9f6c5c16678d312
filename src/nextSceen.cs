using UnityEngine;

public class nextSceen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Loads scene index 1 on the first frame, then removes this component.
		Application.LoadLevel(1);
		Destroy(this);
	}
}
