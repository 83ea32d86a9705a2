/*
 * Drives the Pong scene built by PongScene through the engine messages a host would send, and
 * checks serves, racket bounces, scoring, the ten-point win, paddle input and the restart button.
 * Each test calls Load first, but Time.timeScale and Input.axes are statics that keep their values
 * from earlier tests.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static PongScene;

// One class, so that no two tests share the engine's static state at once.
public class PongTests {

	// The speed, the sign of x, and 1 up a 4 across.
	static void Bounces (Vector2 velocity, float speed, int x) {
		Assert.Equal (speed, MathF.Sqrt (velocity.x * velocity.x + velocity.y * velocity.y), 3);
		Assert.Equal (x, Math.Sign (velocity.x));
		Assert.Equal (0.25f, velocity.y / Math.Abs (velocity.x), 3);
	}

	static void NoWinner () {
		Assert.False (lWins.enabled || rWins.enabled);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void ServeGoesLeftOrRightAtThirtyStraight () {
		HashSet<Vector2> serves = new ();
		// A hundred loads make it near certain that both directions appear: if each side is
		// equally likely, the chance of seeing only one is 2 to the power -99.
		for (int i = 0; i < 100; i++) {
			Time.timeScale = 0.25f;
			Load ("Ball");
			ball.SendMessage ("Update");
			serves.Add (Velocity (ball));
			NoWinner ();
		}
		Assert.Equal (new HashSet<Vector2> { new Vector2 (-30, 0), new Vector2 (30, 0) }, serves);
	}

	[Theory]
	[InlineData ("Ball", 200)]
	[InlineData ("NewBall", 230)]
	public void RacketsBounceAngledAndFaster (string scriptName, float topSpeed) {
		Load (scriptName);
		// This is 1 above Racket Left's centre, and NewRacket gives its collider a height of 4.
		ball.transform.position = new Vector2 (-19, 1);
		Hit (racketLeft);
		Bounces (Velocity (ball), 40, 1);
		Hit (racket);
		Bounces (Velocity (ball), 50, -1);
		for (int i = 0; i < 18; i++)
			Hit (racket);
		// Speed rises by 10 a hit from the serve of 30 (40, then 50), so 20 hits would give 230;
		// NewBall is expected to reach that, while Ball is expected to stop at 200.
		Bounces (Velocity (ball), topSpeed, -1);
	}

	[Theory]
	[InlineData (true, "10", 30)]
	[InlineData (false, "01", -30)]
	public void MissScoresAndServesAgain (bool rightWall, string scores, float serve) {
		Load ("Ball");
		ball.SendMessage ("Update");
		ball.transform.position = new Vector2 (5, 5);
		Hit (rightWall ? wallRight : wallLeft);
		Assert.Equal (scores, left.text + right.text);
		Assert.Equal (new Vector2 (0, 0), ball.transform.position);
		Assert.Equal (new Vector2 (0, 0), Velocity (ball));
		ball.SendMessage ("Update");
		Assert.Equal (new Vector2 (serve, 0), Velocity (ball));
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void TenPointsWin (bool leftScores) {
		Load ("Ball");
		GameObject wall = leftScores ? wallRight : wallLeft;
		Misses (wall, 9);
		NoWinner ();
		Misses (wall, 1);
		Assert.Equal (leftScores, lWins.enabled);
		Assert.Equal (!leftScores, rWins.enabled);
		Assert.Equal (0.25f, Time.timeScale);
	}

	[Fact]
	public void PaddleMovesAlongItsOwnAxis () {
		Load ("Ball");
		// Only Vertical is set, so the right racket's Vertical2 reads 0 and it stays still.
		Input.axes["Vertical"] = -1;
		racketLeft.SendMessage ("FixedUpdate");
		racket.SendMessage ("FixedUpdate");
		Assert.Equal (new Vector2 (0, -30), Velocity (racketLeft));
		Assert.Equal (new Vector2 (0, 0), Velocity (racket));
	}

	[Fact]
	public void RestartButtonBuildsThePongSceneAgain () {
		Load ("Ball");
		Misses (wallLeft, 10);
		button.SendMessage ("restartGame");
		Assert.Equal ("00", left.text + right.text);
		NoWinner ();
	}
}
