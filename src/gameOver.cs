/*
 * Sizes the end-screen buttons and texts from the screen dimensions. Once move.gameOver is set, it
 * slides this object left to x = 0 and shows the rounded score from position. It then stores the
 * best score and a loss count in PlayerPrefs. A touch that ends on the play-again button loads
 * scene 1.
 */
using UnityEngine;

public class gameOver : MonoBehaviour {
	public GameObject backGround;
	public GUITexture playAgainButton;
	public GUITexture leaderBoardButton;
	public GUIText title;
	public GUIText titleTwo;
	public GUIText c;
	public GUIText score;
	public float _fontSize;
	public float Ratio = 1.5f;
	public position position;
	public move move;
	public bool setLoses = false;
	
	
	// Use this for initialization
	void Start () {
		Rect inset;
		// Screen.width/3 is integer division before widening, so 1080 gives 360. The leaderboard
		// button is 1/3 by 1/5 of the screen width and is offset by minus half its size.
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
		inset = playAgainButton.pixelInset;
		inset.width = changePbW;
		playAgainButton.pixelInset = inset;
		float changePbH = Screen.width/1.5f;
		inset = playAgainButton.pixelInset;
		inset.height = changePbH;
		playAgainButton.pixelInset = inset;
		
		float posPbY = playAgainButton.pixelInset.height/2*-1;
		inset = playAgainButton.pixelInset;
		inset.x = posPbY;
		playAgainButton.pixelInset = inset;
		
		float posPbX = playAgainButton.pixelInset.width/2*-1;
		inset = playAgainButton.pixelInset;
		inset.y = posPbX;
		playAgainButton.pixelInset = inset;
		
		// Fonts scale from the shorter screen side. On 1080×1920 the titles get 1080/8 = 135 and
		// the small texts 1080/16 = 67.
		_fontSize = Mathf.Min(Screen.width, Screen.height);
		title.fontSize = (int)_fontSize/8;
		titleTwo.fontSize = (int)_fontSize/8;
		c.fontSize = (int)_fontSize/16;
		score.fontSize = (int)_fontSize/16;
	}
	
	// Update is called once per frame
	void Update () {
		//Endscreen
		if(move.gameOver){
			score.text = Mathf.Round((float)position.score).ToString();
			// This object slides 0.02 per frame while x is in (0, 1]. Any other x snaps to 0, so
			// the saving below runs on every frame after arrival.
			if(transform.position.x<=1&&transform.position.x>0){
				transform.Translate(Vector3.right*-.02f);
			}else{
				Vector3 tempPosition = transform.position;
				tempPosition.x = 0;
				transform.position = tempPosition;
				
				// The best score only ever rises. setLoses lets the loss counter grow once per
				// loaded scene, not once per frame.
				if(PlayerPrefs.GetInt("score")<int.Parse(score.text))
					PlayerPrefs.SetInt("score", int.Parse(score.text));
				if(setLoses==false){
					setLoses = true;
				PlayerPrefs.SetInt("loses", PlayerPrefs.GetInt("loses")+1);
				}
			}					
		}
		//Playagain
		if(Input.touches.Length<=0)
			return;
		for(int i=0; i<Input.touchCount;i++)
				if(playAgainButton.guiTexture.HitTest(Input.GetTouch(i).position))
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
							Application.LoadLevel(1);
	}
}
