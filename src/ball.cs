/*
 * Places the ball at rest at the origin, then after time seconds pushes it randomly left or right.
 */
using UnityEngine;

public class ball : MonoBehaviour
{

	Rigidbody2D rb;

	public float speed = 100f;


	public  float time;


	private void Awake()
	{
		rb = GetComponent<Rigidbody2D> ();
	}

	void Start()
	{
		ResetPosition ();

		Wait ();
	}

	public void ResetPosition()
	{
		rb.position = Vector2.zero;
		rb.velocity = Vector2.zero;
	}


	public void Wait()
	{

		Invoke ("AddStartingForce",time);
	}

	public void AddStartingForce()
	{

		float x = Random.value < 0.5f ? -1 : 1;
		// The vertical magnitude stays within 0.5 to 1, so the launch never runs flat.
		float y = Random.value < 0.5f ? Random.Range (-1f, -0.5f) : Random.Range (.5f, 1f);


		rb.AddForce (new Vector2 (x, y) * speed);
	}

	public void AddForce(Vector2 force)
	{
		rb.AddForce (force);
	}
}
