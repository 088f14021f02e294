using UnityEngine;

public class PlayerControls : MonoBehaviour {

	public KeyCode moveUp = KeyCode.W;
	public KeyCode moveDown = KeyCode.S;

	public float speed = 10.0f;
	public float boundY = 2.5f;
    public float xPosition = 4.0f; 
	private Rigidbody2D rb2d;

	// To start at the beginning of the game
	public void ResetPaddle(){
		Vector3 position = transform.position;
		position.y = 0.0f;
        // Each paddle needs its own xPosition, or both would reset to the same x.
        position.x = xPosition;
		transform.position = position;
	}
	

	void Start () {
		rb2d = GetComponent<Rigidbody2D>();
	}
	
	void Update () {
		var vel = rb2d.velocity;
		
		// Paddle Movement
		if (Input.GetKey(moveUp))
		{
			vel.y = speed;
		}else
			if (Input.GetKey(moveDown))
		{
			vel.y = -speed;
		}else
		{
			vel.y = 0;
		}
		
		rb2d.velocity = vel;
		
		// Prevents the paddle from exiting the confined area
		var pos = transform.position;
		
		// Velocity is left as set, so physics can carry the paddle past the bound, but the next
		// frame snaps it back.
		if (pos.y > boundY)
		{
			pos.y = boundY;
		}else
			if (pos.y < -boundY)
		{
			pos.y = -boundY;
		}
		
		transform.position = pos;
	}
}
