// Plays the editor's part: builds the Pong scene as its scene file would wire it, and runs a rally.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PongScene {

	static dynamic script;
	public static GameObject ball, racketLeft, racket, wallRight, wallLeft, button;
	public static Text left, right, rWins, lWins;

	public static void Main (string[] args) {
		Load (args.Length > 0 ? args[0] : "Ball");
		ball.SendMessage ("Update");
		Show ("Serve");
		Input.axes["Vertical"] = 1;
		racketLeft.SendMessage ("FixedUpdate");
		Console.WriteLine ("Up held: Racket Left " + Velocity (racketLeft));
		ball.transform.position = new Vector2 (-19, 1);
		Hit (racketLeft);
		Show ("Hit 1 above the centre of Racket Left");
		for (int i = 0; i < 20; i++)
			Hit (racketLeft);
		Show ("20 hits more");
		Misses (wallRight, 10);
		Show ("10 misses on the right");
		button.SendMessage ("restartGame");
		Show ("Restart");
	}

	// Puts the scene in the build's scene list as "Pong" and loads it, with Ball or NewBall on the ball.
	public static void Load (string scriptName) {
		SceneManager.scenes["Pong"] = () => Build (scriptName);
		SceneManager.LoadScene ("Pong");
	}

	static void Build (string scriptName) {
		left = NewText ("0");
		right = NewText ("0");
		rWins = NewText ("Right Wins");
		lWins = NewText ("Left Wins");
		racketLeft = NewRacket ("Racket Left", -20, "Vertical");
		racket = NewRacket ("Racket", 20, "Vertical2");
		wallRight = new GameObject ("Wall Right", "Respawn");
		wallLeft = new GameObject ("Wall Left", "RespawnLeft");
		button = new GameObject ("Restart");
		button.AddComponent<resetButton> ();
		ball = new GameObject ("Ball");
		script = scriptName == "NewBall" ? ball.AddComponent<NewBall> () : ball.AddComponent<Ball> ();
		script.rb = ball.AddComponent<Rigidbody2D> ();
		script.left = left;
		script.right = right;
		script.rWins = rWins;
		script.lWins = lWins;
		// The engine starts the loaded scene's scripts; only the ball has a Start.
		ball.SendMessage ("Start");
	}

	static Text NewText (string text) {
		Text t = new GameObject ("Text").AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static GameObject NewRacket (string name, float x, string axis) {
		GameObject paddle = new GameObject (name);
		paddle.transform.position = new Vector2 (x, 0);
		paddle.AddComponent<Collider2D> ().bounds.size = new Vector2 (1, 4);
		paddle.AddComponent<Rigidbody2D> ();
		paddle.AddComponent<Paddle> ().axis = axis;
		return paddle;
	}

	public static Vector2 Velocity (GameObject body) {
		return body.GetComponent<Rigidbody2D> ().velocity;
	}

	// The engine's message to the ball when it touches that object.
	public static void Hit (GameObject other) {
		ball.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other });
	}

	// Each miss is followed by the frame that serves again.
	public static void Misses (GameObject wall, int times) {
		for (int i = 0; i < times; i++) {
			Hit (wall);
			ball.SendMessage ("Update");
		}
	}

	static void Show (string step) {
		string wins = lWins.enabled ? "left wins" : rWins.enabled ? "right wins" : "no winner";
		Console.WriteLine (step + ": ball " + Velocity (ball) + ", speed " + script.speed + ", score " + left.text + "-" + right.text + ", " + wins + ", time scale " + Time.timeScale);
	}
}
