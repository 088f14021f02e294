/*
 * Launches the ball with a random horizontal force of ballSpeed, left or right, plus a small
 * random vertical push, and re-centres it at a random height on reset. Start launches after two
 * seconds; RestartGame resets it, then launches after one.
 */
using UnityEngine;

public class BallControl : MonoBehaviour {

	private Rigidbody2D rb2d;
	private float ballSpeed = 40f;

	void GoBall() {
		// With integer arguments this returns only 0 or 1, so each side is equally likely.
		float rand = Random.Range(0, 2);

		float randDirection = Random.Range(-15, 15);
	
		if (rand < 1){
            rb2d.AddForce(new Vector2(ballSpeed, randDirection));
		}
		else{
            rb2d.AddForce(new Vector2(-ballSpeed, randDirection));
		}
	}

    void ResetBall(){
        float boundFactor = Random.Range(-1.5f, 1.5f);
        rb2d.velocity = Vector2.zero;
        transform.position = new Vector2(0, boundFactor);
	}

    void RestartGame(){
        ResetBall();
        Invoke("GoBall", 1);
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.collider.CompareTag("Player1") || coll.collider.CompareTag("Player2")){
			Vector2 vel;
			vel.x = rb2d.velocity.x;
            // Halves the ball's vertical speed and adds a third of the paddle's, e.g. ball 6 and
            // paddle 9 give 3 + 3 = 6.
            vel.y = (rb2d.velocity.y / 2.0f) + (coll.collider.attachedRigidbody.velocity.y / 3.0f);
            rb2d.velocity = vel;				
		}
	}	

	void Start () {
		rb2d = GetComponent<Rigidbody2D>();
		Invoke("GoBall", 2);
	}
}
