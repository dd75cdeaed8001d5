// Stand-in for the Unity engine's 2D physics: box colliders, bodies, fully bouncy collisions and point casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public Vector2 position { get => transform.position; set => transform.position = value; }
		public void AddForce(Vector2 force) => velocity += force * Engine.step;
	}

	public class Collider2D : Component { }

	public class BoxCollider2D : Collider2D { public Vector2 size = new(1, 1); }

	public struct ContactPoint2D { public Vector2 normal; }

	public class Collision2D
	{
		public GameObject gameObject;
		internal ContactPoint2D contact;
		/// <summary>
		/// Ignores index and returns the single contact; Unity's reads the contact at that index.
		/// </summary>
		public ContactPoint2D GetContact(int index) => contact;
	}

	public struct RaycastHit2D { public Collider2D collider; }

	public static class Physics2D
	{
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

		/// <summary>
		/// Ignores direction and tests only the origin point; Unity's Raycast casts along the
		/// direction.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new()
		{
			collider = Engine.Live<BoxCollider2D>().FirstOrDefault(c => Overlap(c, origin, Vector2.zero, out _, out _))
		};

		static bool Overlap(BoxCollider2D box, Vector2 center, Vector2 size, out float x, out float y)
		{
			Vector2 gap = (Vector2)box.transform.position - center;
			x = (box.size.x + size.x) / 2 - Math.Abs(gap.x);
			y = (box.size.y + size.y) / 2 - Math.Abs(gap.y);
			return x > 0 && y > 0;
		}

		/// <summary>Moves the bodies, then bounces and reports each pair that begins to overlap.</summary>
		internal static void Step()
		{
			foreach (var body in Engine.Live<Rigidbody2D>()) body.position += body.velocity * Engine.step;
			var boxes = Engine.Live<BoxCollider2D>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					var (a, b) = (boxes[i], boxes[j]);
					bool hit = Overlap(a, b.transform.position, b.size, out float x, out float y)
						&& (a.GetComponent<Rigidbody2D>() ?? b.GetComponent<Rigidbody2D>()) != null;
					if (!hit) touching.Remove((a, b));
					if (!hit || !touching.Add((a, b))) continue;
					Vector2 gap = (Vector2)a.transform.position - b.transform.position;
					var normal = x < y ? new Vector2(Math.Sign(gap.x), 0) : new Vector2(0, Math.Sign(gap.y));
					Bounce(a, normal, Math.Min(x, y));
					Bounce(b, -normal, Math.Min(x, y));
					Report(a, b, normal);
					Report(b, a, -normal);
				}
		}

		static void Bounce(BoxCollider2D box, Vector2 normal, float depth)
		{
			var body = box.GetComponent<Rigidbody2D>();
			float into = body == null ? 0 : body.velocity.x * normal.x + body.velocity.y * normal.y;
			if (into >= 0) return;
			body.velocity -= normal * (2 * into);
			body.position += normal * depth;
		}

		static void Report(BoxCollider2D box, BoxCollider2D other, Vector2 normal)
		{
			var collision = new Collision2D { gameObject = other.gameObject, contact = new ContactPoint2D { normal = normal } };
			foreach (var script in box.gameObject.components.OfType<MonoBehaviour>()) Engine.Call(script, "OnCollisionEnter2D", collision);
		}
	}
}
