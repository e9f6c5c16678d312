/*
 * Each spawned object picks a random number at start, and once the score on the main camera's
 * position component passes 15, a "cube" that drew 5 shakes sideways. Every object is queued for
 * destruction six seconds out.
 */
using UnityEngine;

public class destroy : MonoBehaviour {
	public double rand;
	public position position;
	public bool move = false;
	public double time;
	void Start()
	{
		position = (position)GameObject.Find("Main Camera").GetComponent("position");
		// The integer overload returns 0 to 11, so one cube in twelve is picked to shake.
		rand = Random.Range(0, 12);
		rand = Mathf.Round((float)rand);
	}

	void Update()
	{
		 Destroy(this.gameObject, 6);
		if(position.score>15){
			if(rand==5){
				move = true;
				}
		}
		if(this.gameObject.name=="cube"){
			if(move){
			time+=Time.deltaTime;
			if(time>0&&time<.2f){
				this.transform.Translate(Vector2.right*.25f);
				}
			if(time>.2f&&time<=.4f){
				this.transform.Translate(Vector2.right*-.25f);
				}
			if(time>=.4f){
				time = 0;
				}
			}	
		}
	}
}
