/*
 * Pushes its own Rigidbody2D by the forceBall vector each time it starts touching an object tagged
 * Player.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	
	private Rigidbody2D rigidBall;
	public Vector2 forceBall;
	
	// Use this for initialization
	void Start () {
		rigidBall = gameObject.GetComponent<Rigidbody2D>();
	}
	
	private void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Player") {
			rigidBall.AddForce(forceBall);
		}
	}
	
}
