/*
 * Runs a Pong ball. Start picks a random serve direction, and Update launches the ball whenever a
 * serve is pending and shows a win label once a score reaches 10. Collisions with a racket bounce
 * the ball back at an angle set by where it struck, and each hit speeds it up. Touching a goal
 * tagged "Respawn" or "RespawnLeft" scores a point, recentres the ball and queues a new serve.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ball : MonoBehaviour {

	public float speed = 30;
	public int score;
	public int scoreRight;
	public Text left;
	public Text right;
	public Text rWins;
	public Text lWins;
	public Rigidbody2D rb;
	int direction;
	int coinFlip;
	/// <summary>
	/// 0 means a serve is pending; Update launches the ball and sets it to 1.
	/// </summary>
	int start;
	// Use this for initialization
	void Start () {

		// The integer overload excludes the upper bound, so this yields 1 or 2.
		coinFlip = Random.Range (1, 3);

		if (coinFlip == 1) {

			direction = -1;
		}

		if (coinFlip == 2) {

			direction = 1;
		}
		start = 0;
		rWins.enabled = false;
		lWins.enabled = false;
		// Resets the slowdown set by a win, since timeScale outlives scene reloads.
		Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {

		if (start == 0) {
			start = 1;
			speed = 30;
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (direction, 0) * speed;
		}

		if (score >= 10) {
			lWins.enabled = true;
			Time.timeScale = 0.25f;
		}
		if (scoreRight >= 10) {
			rWins.enabled = true;
			Time.timeScale = 0.25f;
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.name == "Racket Left")
		{
			// A ball 0.5 above the centre of a racket 2 tall gives y = 0.25.
			float y = hitFactor (transform.position, col.transform.position, col.collider.bounds.size.y);
			Vector2 dir = new Vector2(1, y).normalized;

			// The cap is checked before adding, so speed climbs 30, 40, and so on until it stops
			// at 200.
			if (speed < 200) {
				speed = speed + 10;
			}
			GetComponent<Rigidbody2D> ().velocity = dir * speed;
		}
		if (col.gameObject.name == "Racket")
		{
			float y = hitFactor(transform.position, col.transform.position, col.collider.bounds.size.y);
			Vector2 dir = new Vector2(-1, y).normalized;

			if (speed < 200) {
				speed = speed + 10;
			}
			GetComponent<Rigidbody2D> ().velocity = dir * speed;
		}

		//reset
		if (col.gameObject.tag == "Respawn")
		{	
			score ++;
			left.text = "" + score;
			// Zeroing the velocity holds the ball still until the next Update serves it toward +x
			// at speed 30.
			transform.position = new Vector2 (0, 0);
			rb.velocity = new Vector2 (0, 0);
			direction = 1;
			start = 0;

		}
		if (col.gameObject.tag == "RespawnLeft")
		{
			scoreRight ++;
			right.text = "" + scoreRight;
			transform.position = new Vector2 (0, 0);
			rb.velocity = new Vector2 (0, 0);
			direction = -1;
			start = 0;
		}
	}

	float hitFactor(Vector2 ballPos, Vector2 racketPos, float racketheight)
	{
		return (ballPos.y - racketPos.y) / racketheight;
	}
}
