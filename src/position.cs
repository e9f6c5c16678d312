/*
 * Counts score and spawns obstacles while move.start is set and the game is not over. Score is
 * elapsed seconds, displayed rounded. After a two-second delay, cubes spawn above the left wall at
 * random spacing. Past scores of 20 and 40 it fades spriteRen's colours. Every frame it sizes and
 * places the score box from the background.
 */
using UnityEngine;

public class position : MonoBehaviour {
	public GameObject wallLeft;
	public GameObject wallRight;
	public GameObject corner;
	public GameObject cornerleft;
	public double time;
	public double timeTwo;
	public GameObject curLeftCorner;
	public GameObject curRightCorner;
	public move move;
	public bool timeTrue;
	public GameObject cube;
	public GameObject background;
	public double timeDif = 4.5f;
	public GameObject scoreBox;
	public GUIText scoreText;
	public GUIText text;
	public float _fontSize = 16;
	public float Ratio = 16;
	public double score;
	public int scoreWholeNum;
	public SpriteRenderer spriteRen;
	// Use this for initialization
	void Start () {
		_fontSize = Mathf.Min(Screen.width, Screen.height)/Ratio;
		scoreText.fontSize = (int)_fontSize;
		text.fontSize = (int)(_fontSize/1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if(move.start&&move.gameOver==false){
			Color textColor = text.color;
			textColor.a = 0;
			text.color = textColor;
		time+=Time.deltaTime;
		timeTwo+=Time.deltaTime;
		// Score is seconds of play, so 2.6 seconds shows as 3.
		score+=Time.deltaTime;
		scoreWholeNum = (int)Mathf.Round((float)score);
				scoreText.text = scoreWholeNum.ToString();
		
		//Spawns
		if(timeTwo>2){
		// The pass count comes from the background's width: x scale 1200 with this scale 1 gives
		// 1200/100/1/2 = 6 passes. Spawning resets time to 0, so at most one cube spawns per
		// frame, further right for larger i.
		for(int i = 0; i < background.transform.localScale.x/100/transform.localScale.x/2 ; i++){
			//random time delay				
				if(time>Random.Range(.2f, .5f)){
					time = 0;
					
					//Boxes
					GameObject instBox = (GameObject) Instantiate(cube, new Vector3(wallLeft.transform.position.x-1 + cube.transform.localScale.x * Random.Range(2.5f, (float)timeDif) * (i+1), wallLeft.transform.position.y + wallLeft.transform.localScale.y*1.5f, -7), Quaternion.identity);	
					instBox.name = "cube";
										}
				}	//end random
			// timeDif, the upper bound of the random spacing, shrinks from 4.5 by 1/8 per second.
			// It drops below 3 after about 12 seconds, then resets, and timeTwo = 0 restores the
			// two-second pause.
			timeDif -= Time.deltaTime/8;	
			if(timeDif<3){
				timeDif = 4.5f;
				timeTwo = 0;
			}
			}
		if(score>20)
		if(spriteRen.color.b>.6f){
			Color tempColor = spriteRen.color;
			// Each channel falls by 1/15 per second until it is no longer above 0.6.
			tempColor.b -= (1*Time.deltaTime)/15;
			tempColor.g -= (1*Time.deltaTime)/15;
			spriteRen.color = tempColor;
		}
		if(score>40)
		if(spriteRen.color.r>.6f){
			Color tempColor = spriteRen.color;
			tempColor.r -= (1*Time.deltaTime)/15;
			spriteRen.color = tempColor;
		}
		}
		Vector3 tempScale = scoreBox.transform.localScale;
		tempScale.x = background.transform.localScale.x/100/6;
		tempScale.y = background.transform.localScale.x/100/8;
		scoreBox.transform.localScale = tempScale;
		
		Vector3 tempPosition = scoreBox.transform.position;
		tempPosition.x = background.transform.position.x;
		tempPosition.y = background.transform.position.y + wallLeft.transform.localScale.y/1.5f;
		scoreBox.transform.position = tempPosition;
	}
}
