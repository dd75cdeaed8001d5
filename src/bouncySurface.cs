/*
 * Pushes a colliding ball along the negated normal of the first contact by bounceStrength, and
 * plays the hit sound if this object is tagged Paddle.
 */
using UnityEngine;

public class bouncySurface : MonoBehaviour
{

	public float bounceStrength;

	private void OnCollisionEnter2D(Collision2D collision)
	{
		

		var ball = collision.gameObject.GetComponent<ball> ();

		if(ball != null)
		{
			var contactPoint = collision.GetContact (0);

			var normal = contactPoint.normal;



			ball.AddForce (-normal * bounceStrength);
			if (gameObject.tag == "Paddle") {
				Music.playPingpong ();
			}

		}
	}
}
