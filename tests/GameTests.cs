/*
 * Drives the game scripts through Host with the same text commands a user types, and checks either
 * the printed line or a ball's Rigidbody2D. xUnit builds a new GameTests for each test, so each
 * test gets a fresh Host, which starts in the menu scene. The constructor resets the static scores
 * and held keys, which would otherwise carry over from the previous test. Play keeps only the line
 * printed after its last command, so every assertion sees the state after that final command. Body
 * finds an object by tag, which Host.Make sets to the object's name.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, as the scripts share static state: scores, held keys and the clock.
public class GameTests {

	Host host = new Host();

	public GameTests() {
		GameManager.PlayerScore1 = GameManager.PlayerScore2 = 0;
		Input.held.Clear();
	}

	// Runs the commands and returns what the host printed after the last.
	string Play(params string[] commands) {
		string shown = null;
		foreach (var command in commands)
			shown = host.Do(command);
		return shown;
	}

	static Rigidbody2D Body(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<Rigidbody2D>();

	[Theory]
	[InlineData("Normal", 1)]
	[InlineData("Quick", 2)]
	[InlineData("MultiBall", 3)]
	[InlineData("SmallPaddles", 4)]
	public void MenuButtonsOpenTheirModesAndBackReturns(string button, int scene) {
		Assert.StartsWith($"scene {scene} |", Play("click " + button));
		Assert.StartsWith("scene 0 |", Play("click BACK"));
	}

	[Fact]
	public void BallIsServedTwoSecondsAfterTheSceneStartsAtSpeed40() {
		// 1.9 seconds is 95 frames, just before the 2-second serve; 0.2 more seconds passes it.
		Play("click Normal", "run 1.9");
		Assert.Equal(0, Body("Ball").velocity.x);
		Play("run 0.2");
		Assert.Equal(40, Math.Abs(Body("Ball").velocity.x));
	}

	[Fact]
	public void KeysMoveThePaddlesWithinTheBound() {
		// Paddles moving at 10 per second shift 0.2 in one frame. After one more second the test
		// expects them stopped at ±2.5 rather than ±10.2.
		Assert.Contains("Player1 (-4.00, 0.20) v(0.00, 10.00) | Player2 (4.00, -0.20) v(0.00, -10.00)", Play("click Normal", "hold W DownArrow", "run 0.02"));
		Assert.Contains("Player1 (-4.00, 2.50) v(0.00, 0.00) | Player2 (4.00, -2.50) v(0.00, 0.00)", Play("run 1", "hold", "run 0.02"));
	}

	[Theory]
	[InlineData("MultiBall", "Ball2")]
	[InlineData("Quick", "LeftWall")]
	public void PaddleBendsTheBounceAndOtherThingsDoNot(string mode, string other) {
		Play("click " + mode, "hold UpArrow", "run 0.02");
		var ball = Body("Ball");
		ball.velocity = new Vector2(40, 6);
		Play("bounce Ball Player2");
		Assert.Equal(-40, ball.velocity.x);
		// Incoming y of 6 and Player2's upward 10 must give 3 + 10/3. The next bounce, off
		// something else, must leave y alone.
		Assert.Equal(3 + 10 / 3f, ball.velocity.y, 3);
		Play("bounce Ball " + other);
		Assert.Equal(40, ball.velocity.x);
		Assert.Equal(3 + 10 / 3f, ball.velocity.y, 3);
	}

	[Theory]
	[InlineData("Normal", "Ball")]
	[InlineData("MultiBall", "Ball2")]
	public void GoalScoresForTheOtherPlayerAndRestartsTheBall(string mode, string ball) {
		Play("click " + mode, "run 2.1", "hold W UpArrow", "run 0.5", "hold");
		// A ball entering RightWall scores for Player1, and both paddles return to y 0.
		Assert.Contains("| 1 0 | Player1 (-4.00, 0.00) v(0.00, 0.00) | Player2 (4.00, 0.00)", Play("hit RightWall " + ball, "run 0.02"));
		Assert.Equal(0, Body(ball).velocity.x);
		Assert.Equal(0, Body(ball).transform.position.x);
		Play("run 1");
		Assert.Equal(40, Math.Abs(Body(ball).velocity.x));
		Assert.Contains("| 1 1 |", Play("hit LeftWall " + ball, "run 0.02"));
	}

	[Theory]
	[InlineData("Normal", "Ball")]
	[InlineData("MultiBall", "Ball Ball2")]
	public void RestartZeroesTheScoresAndAWinAtTenHoldsTheBalls(string mode, string balls) {
		Play("click " + mode, "run 2.1", "hit RightWall Ball", "hold W", "run 1.1", "hold", "click RESTART");
		Assert.Contains("| 0 0 | Player1 (-4.00, 0.00)", Play("run 0.02"));
		var bodies = balls.Split(' ').Select(Body);
		Assert.All(bodies, b => Assert.Equal(0, b.velocity.x));
		Play("run 1");
		Assert.All(bodies, b => Assert.Equal(40, Math.Abs(b.velocity.x)));
		// Setting the score to 9 makes the next goal the tenth.
		GameManager.PlayerScore1 = 9;
		Assert.Contains("| 10 0 WIN |", Play("hit RightWall Ball", "run 3"));
		Assert.All(bodies, b => Assert.Equal(default, b.velocity));
	}

	[Fact]
	public void QuickBallSpeedsUpOncePlayer1PassesOne() {
		Play("click Quick", "run 2.1");
		foreach (var speed in new[] { 40, 41, 42 }) {
			Play("hit RightWall Ball", "run 1.1");
			Assert.Equal(speed, Math.Abs(Body("Ball").velocity.x));
		}
	}
}
