/*
 * Runs the title screen. At start it sizes the buttons and text from the screen and seeds any
 * missing PlayerPrefs counters with 0. A touch ending on the play button sets play, and this
 * object then slides left past a point set by the background. Once past it, start is set and the
 * score and tap-to-start objects are shown. move ignores taps until start is true.
 */
using UnityEngine;

public class startScreen : MonoBehaviour {
	public GUIText text;
	public float _fontSize;
	public float Ratio = 1.5f;
	public GUITexture playButton;
	public GUITexture leaderBoardButton;
	public bool play = false;
	public GameObject background;
	public double time;
	public bool start;
	public GameObject score;
	public GameObject scoreText;
	public GameObject tapToStart;
						
	// Use this for initialization
	void Start () {
		Rect inset;
		// Same layout as the end screen: the leaderboard is 1/3 by 1/5 of the screen width, play
		// is width/1.5 square, and each is offset by minus half its size.
		float changeW = Screen.width/3;
		inset = leaderBoardButton.pixelInset;
		inset.width = changeW;
		leaderBoardButton.pixelInset = inset;
		float changeH = Screen.width/5;
		inset = leaderBoardButton.pixelInset;
		inset.height = changeH;
		leaderBoardButton.pixelInset = inset;
		
		float posY = leaderBoardButton.pixelInset.height/2*-1;
		inset = leaderBoardButton.pixelInset;
		inset.y = posY;
		leaderBoardButton.pixelInset = inset;
		
		float posX = leaderBoardButton.pixelInset.width/2*-1;
		inset = leaderBoardButton.pixelInset;
		inset.x = posX;
		leaderBoardButton.pixelInset = inset;
		
		float changePbW = Screen.width/1.5f;
		inset = playButton.pixelInset;
		inset.width = changePbW;
		playButton.pixelInset = inset;
		float changePbH = Screen.width/1.5f;
		inset = playButton.pixelInset;
		inset.height = changePbH;
		playButton.pixelInset = inset;
		
		float posPbY = playButton.pixelInset.height/2*-1;
		inset = playButton.pixelInset;
		inset.x = posPbY;
		playButton.pixelInset = inset;
		
		float posPbX = playButton.pixelInset.width/2*-1;
		inset = playButton.pixelInset;
		inset.y = posPbX;
		playButton.pixelInset = inset;
		
		// The title font is the shorter side over 8, so 720 gives 90.
		_fontSize = Mathf.Min(Screen.width, Screen.height)/8;
		text.fontSize = (int)_fontSize;
		// Keys are written only when absent, so a stored best score and counts survive restarts.
		// gameOver reads score and loses.
		if(!PlayerPrefs.HasKey("score")
		   )PlayerPrefs.SetInt("score", 0);
		if(!PlayerPrefs.HasKey("loses")
		   )PlayerPrefs.SetInt("loses", 0);
		if(!PlayerPrefs.HasKey("playes")
		   )PlayerPrefs.SetInt("playes", 0);
		if(!PlayerPrefs.HasKey("achveOne"))
			PlayerPrefs.SetInt("achveOne", 0);
		if(!PlayerPrefs.HasKey("achveTwo"))
			PlayerPrefs.SetInt("achveTwo", 0);
		if(!PlayerPrefs.HasKey("achveThree"))
			PlayerPrefs.SetInt("achveThree", 0);
		if(!PlayerPrefs.HasKey("achveFour"))
			PlayerPrefs.SetInt("achveFour", 0);
		if(!PlayerPrefs.HasKey("achveFive"))
			PlayerPrefs.SetInt("achveFive", 0);
	}
	
	// Update is called once per frame
	void Update () {
		//Touch
		if(Input.touches.Length>0)
		for(int i=0; i<Input.touchCount;i++)
				if(playButton.guiTexture.HitTest(Input.GetTouch(i).position))
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
							play = true;
		// play stays true once set, so the slide continues after the finger lifts.
		if(play)
		if(transform.position.x>background.transform.position.x-background.transform.localScale.x/1000/2.5f){
			transform.Translate(Vector3.right*-.02f);
		}else{
			// This branch runs on every frame after arrival, keeping start true and the objects
			// active.
			start = true;
			score.SetActive(true);
			scoreText.SetActive(true);
			tapToStart.SetActive(true);
		}
	}
}
