// Plays Unity's part: lays out the scenes, runs the frames and turns typed commands (README.md)
// into keys, clicks and hits.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Host {

	/// <summary>
	/// Seconds of game time per simulated frame, so "run 1" steps 50 frames.
	/// </summary>
	const float frame = 0.02f;
	/// <summary>
	/// Build index of the scene whose objects are currently laid out. After each command, Do
	/// compares it with the active scene to notice that a button has loaded another scene.
	/// </summary>
	int laid;

	public static void Main() {
		var host = new Host();
		for (string line; (line = Console.ReadLine()) != null;) {
			try {
				Console.WriteLine(host.Do(line));
			} catch (Exception e) {
				// Scripts run through reflection, which wraps what they throw, so GetBaseException
				// is used to print the script's own message.
				Console.WriteLine($"can't do '{line}': {e.GetBaseException().Message}");
			}
		}
	}

	public Host() {
		SceneManager.LoadScene(0);
		Lay();
	}

	public string Do(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
			case "click":
				// In a game scene, GUI.click makes GUI.Button return true for that text during one
				// frame of OnGUI. In the menu, the word instead names a MainMenu method that is
				// called directly, and a false result means there is no such method.
				if (laid > 0) {
					GUI.click = words[1];
					Frame();
				} else if (!Find("Menu").GetComponent<MainMenu>().Call(words[1], null))
					throw new ArgumentException("no button " + words[1]);
				break;
			case "hold":
				// Replaces the whole held set, so a bare "hold" releases every key; an unknown key
				// name throws and is reported by Main.
				Input.held = words.Skip(1).Select(Enum.Parse<KeyCode>).ToHashSet();
				break;
			case "run":
				// For example, "run 1.9" gives 1.9 / 0.02 = 95 frames; rounding stops a float
				// quotient such as 94.99 from truncating to 94.
				for (int n = (int)Math.Round(float.Parse(words[1]) / frame); n > 0; n--)
					Frame();
				break;
			case "hit":
				// Sends the trigger to the first-named object with the second object's collider,
				// so "hit RightWall Ball" tells the wall that the ball entered it. No frame runs.
				Find(words[1]).SendMessage("OnTriggerEnter2D", Find(words[2]).GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
				break;
			case "bounce":
				var ball = Find(words[1]);
				// The host reverses x itself before the message, so OnCollisionEnter2D already
				// sees the reflected x velocity.
				ball.GetComponent<Rigidbody2D>().velocity.x *= -1;
				ball.SendMessage("OnCollisionEnter2D", new Collision2D { collider = Find(words[2]).GetComponent<Collider2D>() }, SendMessageOptions.DontRequireReceiver);
				break;
			default:
				throw new ArgumentException("unknown command");
		}
		// A click may have called LoadScene, so the new scene is laid out before it is printed.
		if (laid != SceneManager.GetActiveScene().buildIndex)
			Lay();
		var shown = $"scene {laid} | {string.Join(" ", GUI.labels)}";
		foreach (var body in Bodies) {
			var p = body.transform.position;
			shown += $" | {body.name} ({p.x:0.00}, {p.y:0.00}) v({body.velocity.x:0.00}, {body.velocity.y:0.00})";
		}
		return shown;
	}

	static IEnumerable<Rigidbody2D> Bodies => GameObject.scene.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null);

	static GameObject Find(string name) =>
		GameObject.scene.Find(o => o.name == name) ?? throw new ArgumentException("no " + name + " in this scene");

	// Lays out the active scene: 0 the menu; 1 normal, 2 quick, 3 multi-ball, 4 small paddles.
	void Lay() {
		laid = SceneManager.GetActiveScene().buildIndex;
		GameObject.scene.Clear();
		// Drops Invokes still pending from the old scene so they never fire on the new objects.
		MonoBehaviour.invokes.Clear();
		GUI.labels.Clear();
		if (laid == 0) {
			Make("Menu", typeof(MainMenu));
		} else {
			Make("GameManager", typeof(GameManager));
			Make("LeftWall", typeof(Collider2D), typeof(SideWalls));
			Make("RightWall", typeof(Collider2D), typeof(SideWalls));
			Paddle("Player1", KeyCode.W, KeyCode.S, -4);
			Paddle("Player2", KeyCode.UpArrow, KeyCode.DownArrow, 4);
			Make("Ball", typeof(Rigidbody2D), typeof(Collider2D), laid == 2 ? typeof(QuickBall) : typeof(BallControl));
			if (laid == 3)
				Make("Ball2", typeof(Rigidbody2D), typeof(Collider2D), typeof(BallControl));
		}
		// Start goes out only after every object exists, so a script can find the others by tag.
		Send("Start");
	}

	// Each object is tagged with its name, as the paddles and balls are.
	static GameObject Make(string name, params Type[] components) {
		var o = new GameObject(name) { tag = name };
		foreach (var type in components)
			o.AddComponent(type);
		GameObject.scene.Add(o);
		return o;
	}

	static void Paddle(string name, KeyCode up, KeyCode down, float x) {
		var paddle = Make(name, typeof(Rigidbody2D), typeof(Collider2D), typeof(PlayerControls)).GetComponent<PlayerControls>();
		paddle.moveUp = up;
		paddle.moveDown = down;
		paddle.xPosition = x;
		paddle.transform.position = new Vector2(x, 0);
	}

	static void Send(string method) {
		foreach (var o in GameObject.scene)
			o.SendMessage(method, null, SendMessageOptions.DontRequireReceiver);
	}

	void Frame() {
		MonoBehaviour.time += frame;
		// The frame/10 slack lets a call fire even when the summed float clock lands just short of
		// its due time.
		var due = MonoBehaviour.invokes.FindAll(i => i.at <= MonoBehaviour.time + frame / 10);
		// Due calls are removed before they run, so any Invoke they make stays queued for a later
		// frame.
		MonoBehaviour.invokes.RemoveAll(due.Contains);
		foreach (var i in due)
			i.target.Call(i.method, null);
		Send("Update");
		foreach (var body in Bodies) {
			// Positions move after Update, so velocities set from keys this frame move the paddles
			// this same frame.
			body.transform.position.x += body.velocity.x * frame;
			body.transform.position.y += body.velocity.y * frame;
		}
		GUI.labels.Clear();
		Send("OnGUI");
		// Clearing the click makes a button fire for one frame only.
		GUI.click = null;
	}
}
