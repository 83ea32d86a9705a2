/*
 * Moves a racket vertically from a named input axis each physics step.
 */
using UnityEngine;

public class Paddle : MonoBehaviour {

	public float speed = 30;
	public string axis = "Vertical";
	
	void FixedUpdate () {

		float v = Input.GetAxisRaw(axis);
		// Raw axis input is -1, 0 or 1 for keys.
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, v) * speed;

	}
}
