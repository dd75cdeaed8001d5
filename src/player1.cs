/*
 * Reads W/S or the arrow keys each frame into a direction. Each physics step then pushes the
 * Rigidbody2D that way with force speed.
 */
using UnityEngine;

public class player1 : paddle
{
	private Vector2 direction;

    // Update is called once per frame
    private void Update()
	{
		if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
		{
			direction = Vector2.up;
		}else if(Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
		{
			direction = Vector2.down;
		}
		else
		{
			direction = Vector2.zero;
		}
	}
	private void FixedUpdate()
	{
		if(direction.sqrMagnitude != 0)
		{
			rb.AddForce(direction * speed);
		}
	}
}
