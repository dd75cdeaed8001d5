/*
 * Drives the second paddle: in player-versus-computer mode it follows the ball's height; otherwise
 * P/L or the arrow keys move it.
 */
using UnityEngine;

public class compaddle : paddle
{
	public Rigidbody2D ball;
	


	private void FixedUpdate()
	{
		if (ButtonJudge.IsPVE)
		{
			// It tracks only while the ball moves toward positive x; otherwise the paddle stays
			// still.
			if(ball.velocity.x > 0)
			{
				if(ball.position.y > this.transform.position.y)
				{

					// Moves the transform directly at speed units per second.
					this.transform.position += new Vector3(0, speed* Time.deltaTime, 0);
				}
				else if (ball.position.y < this.transform.position.y)
				{

					this.transform.position += new Vector3(0, -speed * Time.deltaTime, 0);
				}
			}

			
		}
		else if (!ButtonJudge.IsPVE)
		{
			if (Input.GetKey(KeyCode.P) || Input.GetKey(KeyCode.UpArrow))
			{
				transform.position += new Vector3(0, speed * Time.deltaTime, 0);

			}
			else if (Input.GetKey(KeyCode.L) || Input.GetKey(KeyCode.DownArrow))
			{

				transform.position += new Vector3(0, -speed * Time.deltaTime, 0);
			}
		}
			
	}
}
