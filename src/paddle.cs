/*
 * Base paddle holding its Rigidbody2D; ResetPosition recentres it vertically, keeps x, and stops
 * it.
 */
using UnityEngine;

public class paddle : MonoBehaviour
{
	protected Rigidbody2D rb;

	public float speed = 10f;

	private void Awake()
	{
		rb = GetComponent<Rigidbody2D> ();
	}

	public void ResetPosition()
	{

		rb.position = new Vector2(rb.position.x, 0f);
		rb.velocity = Vector2.zero;
	}
}
