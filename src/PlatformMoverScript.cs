/*
 * Moves a platform around a rectangle whose corners lie half of rangex and half of rangey from its
 * start position. Direction 1 to 4 means right, up, left, down. When the current axis passes its
 * limit, ChangeDirection steps to the next side: counter-clockwise normally, clockwise when
 * mirrored.
 */
using UnityEngine;

public class PlatformMoverScript : MonoBehaviour {

	/// <summary>
	/// A value outside 1 to 4 matches no branch in Update, so the platform stays still.
	/// </summary>
	public int direction = 1;
    public bool mirrored = false;
    
	public float rangex = 10f;
	public float rangey = 10f;
	public float speed = 1f;

	private float startingx;
	private float startingy;

	void Start() {
		startingx = transform.position.x;
		startingy = transform.position.y;
	}

	void ChangeDirection(){
		// Wraps within 1 to 4 both ways: 1 minus one becomes 4, and 4 plus one becomes 1.
		if(mirrored){
			direction--;
			if(direction == 0) direction = 4;
		} else {
			direction++;
			if(direction == 5) direction = 1;
		}
	}

	void Update(){
		if (direction == 1){
			// Each frame either moves one step or only turns. For example, with rangex 10 from x
			// 0, it moves right until x reaches 5.
			if(transform.position.x < startingx+rangex/2) transform.Translate(Vector3.right * Time.deltaTime * speed);
			else ChangeDirection();
		} else if(direction == 2) {
			if(transform.position.y < startingy+rangey/2) transform.Translate(Vector3.up * Time.deltaTime * speed);
			else ChangeDirection();
		} else if(direction == 3){
			if(transform.position.x > startingx-rangex/2) transform.Translate(Vector3.left * Time.deltaTime * speed);
			else ChangeDirection();
		} else if(direction == 4) {
			if(transform.position.y > startingy-rangey/2) transform.Translate(Vector3.down * Time.deltaTime * speed);
			else ChangeDirection();
		}
	}	
}
