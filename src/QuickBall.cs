/*
 * Moves like the standard ball, but each launch first changes the force from the shared scores.
 */
using UnityEngine;

public class QuickBall : MonoBehaviour {

	private Rigidbody2D rb2d;
	private float ballSpeed = 40f;

	void GoBall() {
		changingBallSpeed();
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
		if (coll.collider.CompareTag("Player1") || coll.collider.CompareTag("Player2"))
		{
			Vector2 vel;
			vel.x = rb2d.velocity.x;
            vel.y = (rb2d.velocity.y / 2.0f) + (coll.collider.attachedRigidbody.velocity.y / 3.0f);
            rb2d.velocity = vel;				
		}
	}

	void changingBallSpeed() {
			int i=1;
			// i++ is post-increment, so this tests PlayerScore1 > 1 and then, if that fails,
			// PlayerScore2 > 2. For example, at 2–0 the launch force rises from 40 to 41, and it
			// grows by one on every later launch while this holds.
			if (GameManager.PlayerScore1 > i++ || GameManager.PlayerScore2 > i++){
				ballSpeed++;
			}else if (GameManager.PlayerScore1 == 0 && GameManager.PlayerScore2 == 0){
				// The force returns to 40 only when both scores are zero.
				ballSpeed = 40f;
			} 
			
			
	}	

	void Start () {
		rb2d = GetComponent<Rigidbody2D>();
		Invoke("GoBall", 2);
	}
}
