/*
 * Stretches this object's sprite at start so it fills the orthographic camera's view.
 */
using UnityEngine;

public class size : MonoBehaviour {
	public Camera cam;
	// Use this for initialization
	void Start () {
		ResizeSpriteToScreen(gameObject, cam, 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Scale is reset to 1 so the sprite bounds are unscaled. Each axis then becomes view size /
	/// sprite size / divisor plus a margin, and a divisor of 0 leaves that axis at 1. For example,
	/// orthographicSize 5 on 1080×1920 gives a 10 by 5.625 view, so a 2-unit sprite gets y 5.1 and
	/// x about 2.82.
	/// </summary>
	public void ResizeSpriteToScreen(GameObject theSprite,
                                	 Camera theCamera,
		              	             int fitToScreenWidth,
	                    	         int fitToScreenHeight)
	{
	    SpriteRenderer sr = (SpriteRenderer) theSprite.GetComponent(typeof(SpriteRenderer));

	    if (sr == null) return; //no SpriteRenderer = no sprite! Return!

	    theSprite.transform.localScale = new Vector3(1, 1, 1);

	    float width = sr.sprite.bounds.size.x;
	    float height = sr.sprite.bounds.size.y;

	    float worldScreenHeight = theCamera.orthographicSize * 2.0f;
	    float worldScreenWidth = ( worldScreenHeight / Screen.height ) * Screen.width;

	    if (fitToScreenWidth != 0) {
	        Vector3 temp = theSprite.transform.localScale;
	        temp.x =  ( worldScreenWidth / width ) / fitToScreenWidth + .01f;
	        theSprite.transform.localScale = temp;
	    }
	    if (fitToScreenHeight != 0) {
			Vector3 temp = theSprite.transform.localScale;
			temp.y = ( worldScreenHeight / height ) / fitToScreenHeight + .1f;
			theSprite.transform.localScale = temp;
	    }
	}
}
