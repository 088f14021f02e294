/*
 * Keeps both scores in static fields that other scripts read and change, and draws them with BACK
 * and RESTART buttons. Once a score reaches 10 it shows WIN and holds the balls still. Start finds
 * the balls and paddles by tag. It drives them by method name through SendMessage, so each target
 * needs a matching method.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static int PlayerScore1 = 0;
	public static int PlayerScore2 = 0;

	public GUISkin layout;

	GameObject ball1;
	GameObject ball2;

	GameObject paddle1;
	GameObject paddle2;

	void Start(){
		ball1 = GameObject.FindGameObjectWithTag("Ball");	
		// FindGameObjectWithTag returns null when no object has this tag, which is why ball2 is
		// reached only through ?. below.
		ball2 = GameObject.FindGameObjectWithTag("Ball2");	

		paddle1 = GameObject.FindGameObjectWithTag("Player1");	
		paddle2 = GameObject.FindGameObjectWithTag("Player2");	
	}

	void ResetPaddles(){
		paddle1.SendMessage("ResetPaddle", 0.5f, SendMessageOptions.RequireReceiver);
		paddle2.SendMessage("ResetPaddle", 0.5f, SendMessageOptions.RequireReceiver);
	}
	
	public static void Score(string wallID){
		// Any wall name other than "RightWall" scores for player 2.
		if (wallID == "RightWall")
			PlayerScore1 = PlayerScore1 + 1;
		else
			PlayerScore2 = PlayerScore2 + 1;
	}
	
	void OnGUI(){
		GUI.skin = layout;
		// The labels sit 162 pixels either side of the screen centre.
		GUI.Label(new Rect(Screen.width / 2 - 150 - 12, 30, 100, 100), "" + PlayerScore1);
		GUI.Label(new Rect(Screen.width / 2 + 150 + 12, 30, 100, 100), "" + PlayerScore2);

		if (GUI.Button(new Rect(100, 35, 120, 53), "BACK")) {
			MainMenu.Back();
		}

		if (GUI.Button(new Rect(Screen.width / 2 - 425, 35, 120, 53), "RESTART")) {
			PlayerScore1 = 0;
			PlayerScore2 = 0;
			
			ball1.SendMessage("RestartGame", 0.5f, SendMessageOptions.RequireReceiver);
			ball2?.SendMessage("RestartGame", 0.5f, SendMessageOptions.RequireReceiver);
            ResetPaddles();
		}
		
		// OnGUI runs on every GUI event, so while a score stays at 10 the balls and paddles are
		// reset again and again. Only RESTART sets the scores back to zero.
		if (PlayerScore1 == 10){
			GUI.Label(new Rect(Screen.width / 2 - 200, 420, 2000, 1000), "WIN");
			ball1.SendMessage("ResetBall", null, SendMessageOptions.RequireReceiver);
			ball2?.SendMessage("ResetBall", null, SendMessageOptions.RequireReceiver);
            ResetPaddles();

		}else
			if (PlayerScore2 == 10){
			GUI.Label(new Rect(Screen.width / 2 + 90, 420, 2000, 1000), "WIN");
			ball1.SendMessage("ResetBall", null, SendMessageOptions.RequireReceiver);
			ball2?.SendMessage("ResetBall", null, SendMessageOptions.RequireReceiver);
            ResetPaddles();
			}
	}	

}
