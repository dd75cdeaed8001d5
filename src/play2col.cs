using UnityEngine;

public class play2col : paddle
{
	private Vector2 direcation;

	// Update is called once per frame
	private void Update()
	{
		if (Input.GetKey(KeyCode.P) || Input.GetKey(KeyCode.UpArrow))
		{
			// This uses the same keys as player2, and UpArrow also drives player1.
			direcation = Vector2.up;
		}
		else if (Input.GetKey(KeyCode.L) || Input.GetKey(KeyCode.DownArrow))
		{
			direcation = Vector2.down;
		}
		else
		{
			// Clearing this each frame stops force once the keys are released.
			direcation = Vector2.zero;
		}
	}
	private void FixedUpdate()
	{
		if (direcation.sqrMagnitude != 0)
		{
			rb.AddForce(direcation * speed);
		}
	}
}
