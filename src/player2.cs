/*
 * Moves the paddle each frame by changing its transform directly, speed units per second up or
 * down, while P/L or the arrow keys are held.
 */
using UnityEngine;

public class player2 : paddle
{
	private Vector2 direction;
	// Update is called once per frame
	private void Update()
	{
		if (Input.GetKey(KeyCode.P) || Input.GetKey(KeyCode.UpArrow))
		{
			transform.position += new Vector3(0, speed * Time.deltaTime, 0);

		}else if (Input.GetKey(KeyCode.L) || Input.GetKey(KeyCode.DownArrow))
		{
			transform.position += new Vector3(0, -speed * Time.deltaTime, 0);
		}
	}
	private void FixedUpdate()
	{
		if (direction.sqrMagnitude != 0)
		{
			rb.AddForce(direction * speed);
		}
	}
}
