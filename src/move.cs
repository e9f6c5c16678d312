/*
 * Drives the player forward 0.3 units per frame along its own right axis until gameOver. Each tap
 * flips its heading between 45 and 135 degrees and spawns a new line and circle. A tap is a
 * single-finger touch end, or a space release, after startScreen.start. The current line is
 * stretched every frame, and the camera follows this object's y. Trigger hits with a wall, or with
 * a cube while unshielded, end the game. A power up tints the sprites and shields the player for
 * ten seconds of play. position and gameOver read start and gameOver from here.
 */
using UnityEngine;

public class move : MonoBehaviour
{
	public double rot = 45;
	public GameObject cam;
	public bool start;
	public GameObject line;
	public GameObject curLine;
	public GameObject curCircle;
	public GameObject circle;
	public bool left;
	public bool gameOver;
	public startScreen startScreen;
	public AudioSource begin;
	public AudioSource loop;
	public double tapTime;
	public bool powerUp;
	public double powerUpTime;
	
	// Use this for initialization
	void Start ()
	{
				
	}
	
	// Update is called once per frame
	void Update ()
	{
		// tapTime rises to 0.5 and stops there; a touch tap resets it to 0.
		if(tapTime<0.5f)
			tapTime+=Time.deltaTime;
		if(gameOver==false)
		{
		transform.Translate(Vector2.right*.3f);
		
		//Touch Input
		if(Input.touches.Length<=0){
		}else{
			for(int i =0; i< Input.touchCount;i++){
				// Exactly one active touch is required, so a multi-finger tap does not turn. The
				// first tap also starts the looping music.
				if(Input.GetTouch(i).phase == TouchPhase.Ended&&startScreen.start==true&&Input.touchCount==1){
						if(start==false)
							loop.Play();
						tapTime=0;
						start = true;
				
				if(rot == 45){
					rot = 135;
					left = true;
					// The spawn point is offset by 1/12 of this object's scale on x and y. The
					// line for a leftward turn is rotated to 45 degrees, while the other keeps
					// this object's rotation at spawn time.
					curLine = (GameObject) Instantiate(line, new Vector3(transform.position.x + transform.localScale.x/12, transform.position.y + transform.localScale.y/12, 0),transform.rotation);
					curLine.transform.localEulerAngles = new Vector3(0,0,45);
					curCircle = (GameObject) Instantiate(circle, new Vector3(transform.position.x + transform.localScale.x/12, transform.position.y + transform.localScale.y/12, 0),transform.rotation);
					
				}else{
					rot = 45;
					left =false;
					curLine = (GameObject) Instantiate(line, new Vector3(transform.position.x + transform.localScale.x/12, transform.position.y + transform.localScale.y/12, 0),transform.rotation);
					
					curCircle = (GameObject) Instantiate(circle, new Vector3(transform.position.x + transform.localScale.x/12, transform.position.y + transform.localScale.y/12, 0),transform.rotation);
				}
				
		
				}}}
		// Turns exactly like a touch, but leaves the music and tapTime untouched.
		if(Input.GetKeyUp("space")&&startScreen.start){
						start = true;
				
				if(rot == 45){
					rot = 135;
					left = true;
					curLine = (GameObject) Instantiate(line, new Vector3(transform.position.x + transform.localScale.x/12, transform.position.y + transform.localScale.y/12, 0),transform.rotation);
					curLine.transform.localEulerAngles = new Vector3(0,0,45);
					curCircle = (GameObject) Instantiate(circle, new Vector3(transform.position.x + transform.localScale.x/12, transform.position.y + transform.localScale.y/12, 0),transform.rotation);
					
				}else{
					rot = 45;
					left =false;
					curLine = (GameObject) Instantiate(line, new Vector3(transform.position.x + transform.localScale.x/12, transform.position.y + transform.localScale.y/12, 0),transform.rotation);
					
					curCircle = (GameObject) Instantiate(circle, new Vector3(transform.position.x + transform.localScale.x/12, transform.position.y + transform.localScale.y/12, 0),transform.rotation);
				}
				
		
				
						}
		//Power up
		if(powerUp){
			// start is checked because curLine and curCircle exist only after the first turn.
			if(start){
			SpriteRenderer lineRen = (SpriteRenderer)curLine.GetComponent(typeof(SpriteRenderer));
			SpriteRenderer circleRen = (SpriteRenderer)curCircle.GetComponent(typeof(SpriteRenderer));
			SpriteRenderer ownRen = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
			Color tempColor = lineRen.color;
			// Red at 0 and half alpha mark the shield. The else branch sets red and alpha back to
			// 1 on every frame without a power up.
			tempColor.r = 0;
			tempColor.a = .5f;
			lineRen.color = tempColor;
			tempColor = circleRen.color;
			tempColor.r = 0;
			tempColor.a = .5f;
			circleRen.color = tempColor;
			tempColor = ownRen.color;
			tempColor.r = 0;
			ownRen.color = tempColor;
			// powerUpTime advances only after start. At 10 seconds the shield ends and the timer
			// resets.
			powerUpTime+=Time.deltaTime;
			
			}
		}
		else if(powerUp==false){
			if(start){
			SpriteRenderer lineRen = (SpriteRenderer)curLine.GetComponent(typeof(SpriteRenderer));
			SpriteRenderer circleRen = (SpriteRenderer)curCircle.GetComponent(typeof(SpriteRenderer));
			SpriteRenderer ownRen = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
			Color tempColor = lineRen.color;
			tempColor.r = 1;
			tempColor.a = 1f;
			lineRen.color = tempColor;
			tempColor = circleRen.color;
			tempColor.r = 1;
			tempColor.a = 1f;
			circleRen.color = tempColor;
			tempColor = ownRen.color;
			tempColor.r = 1;
			ownRen.color = tempColor;
			}
		}
		if(powerUpTime>=10)
		{
			powerUp=false;
			powerUpTime=0;
		}
		//Angle
		if(start)
		{
			transform.localEulerAngles=new Vector3(0,0,(float)rot);
			
			// Each frame the line grows by 0.6 in local y scale and moves 0.15 along its up axis,
			// upward for a left turn and downward otherwise.
			curLine.transform.localScale = curLine.transform.localScale + new Vector3(0,0.6f,0);
			
			if(left)
				curLine.transform.Translate(Vector2.up*.15f);
			else if(left==false)
				curLine.transform.Translate(Vector2.up*-.15f);
		}
		//Camera
		
			Vector3 tempPosition = cam.transform.position;
			// Only y is copied, so the camera's x and z stay where they were.
			tempPosition.y = transform.position.y;
			cam.transform.position = tempPosition;
		
		}else
			transform.Translate(Vector2.right*0);
	}
	
	/// <summary>
	/// Hits are matched by GameObject name. A cube ends the game only without the shield, and begin
	/// plays as the game-over sound.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.name=="wall")
		{
			gameOver = true;
			loop.Stop();
			begin.Play();
		}
		if(other.gameObject.name=="cube"&&powerUp==false)
		{
			gameOver = true;
			begin.Play();
			loop.Stop();
		}
		if(other.gameObject.name=="power up")
			powerUp=true;
	}
}
