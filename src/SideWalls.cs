/*
 * Acts as a scoring trigger. When an object named Ball or Ball2 enters, it scores by this wall's
 * name, restarts that ball and resets both paddles.
 */
using UnityEngine;

public class SideWalls : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D hitInfo) {
		if(hitInfo.name == "Ball" || hitInfo.name == "Ball2"){
			GameManager.Score(transform.name);
			hitInfo.gameObject.SendMessage("RestartGame", 1.0f, SendMessageOptions.RequireReceiver);
			GameObject.FindGameObjectWithTag("Player1").SendMessage("ResetPaddle", 1.0f, SendMessageOptions.RequireReceiver);
			GameObject.FindGameObjectWithTag("Player2").SendMessage("ResetPaddle", 1.0f, SendMessageOptions.RequireReceiver);
		}
	}
}
