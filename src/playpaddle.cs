/*
 * Moves the paddle each frame by changing its transform directly, speed units per second up or
 * down, while W/S or the arrow keys are held.
 */
using UnityEngine;

public class playpaddle : paddle
{
	private Vector3 direction;
	// Update is called once per frame
	private void Update()
	{
		if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
		{
			transform.position += new Vector3(0, speed * Time.deltaTime, 0);

		}
		else if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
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
