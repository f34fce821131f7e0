// Stand-in for the Unity engine's 2D physics (UnityEngine): gravity, boxes, triggers and one-way
// platforms, plainly. Not Unity's physics: written from the game's calls. See README.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public bool usedByEffector;
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal Rect box
		{
			get
			{
				Vector3 p = transform.position, s = transform.lossyScale;
				float w = size.x * Mathf.Abs(s.x), h = size.y * Mathf.Abs(s.y);
				return new Rect(p.x + offset.x - w / 2f, p.y + offset.y - h / 2f, w, h);
			}
		}
	}

	public class PlatformEffector2D : Behaviour
	{
		public bool useOneWay;
		public int colliderMask = -1;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// Each body falls and moves by its velocity, then is tested against every enabled box on
		/// an active object: a trigger reports once per overlap, anything else pushes the body out
		/// along the axis of least overlap and reports once per contact.
		/// </summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			if (dt <= 0f) return;
			List<BoxCollider2D> boxes = new List<BoxCollider2D>(Object.FindObjectsOfType<BoxCollider2D>());
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
			{
				body.velocity.y += -9.81f * dt;
				Vector3 move = body.velocity * dt;
				body.transform.position = body.transform.position + move;
				BoxCollider2D mine = body.GetComponent<BoxCollider2D>();
				if (mine == null || !mine.enabled) continue;
				foreach (BoxCollider2D other in boxes)
				{
					if (other.gameObject == body.gameObject || !other.enabled || other.destroyed) continue;
					Rect a = mine.box, b = other.box;
					float ox = Mathf.Min(a.x + a.width, b.x + b.width) - Mathf.Max(a.x, b.x);
					float oy = Mathf.Min(a.y + a.height, b.y + b.height) - Mathf.Max(a.y, b.y);
					var key = (mine, other);
					if (ox <= 0f || oy <= 0f || !Blocks(other, body, a.y - move.y, b.y + b.height))
					{
						contacts.Remove(key);
						continue;
					}
					bool enter = contacts.Add(key);
					if (mine.isTrigger || other.isTrigger)
					{
						if (enter) { other.SendMessage("OnTriggerEnter2D", mine); body.SendMessage("OnTriggerEnter2D", other); }
						continue;
					}
					Vector3 p = body.transform.position;
					if (ox < oy)
					{
						p.x += a.x + a.width / 2f < b.x + b.width / 2f ? -ox : ox;
						body.velocity.x = 0f;
					}
					else
					{
						p.y += a.y + a.height / 2f < b.y + b.height / 2f ? -oy : oy;
						body.velocity.y = 0f;
					}
					body.transform.position = p;
					if (enter)
					{
						other.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = body.gameObject, collider = mine });
						body.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject, collider = other });
					}
				}
			}
		}

		/// <summary>A one-way platform stops only a body of its mask's layers coming down onto it from above.</summary>
		static bool Blocks(Collider2D other, Rigidbody2D body, float bottomBefore, float top)
		{
			PlatformEffector2D effector = other.usedByEffector ? other.GetComponent<PlatformEffector2D>() : null;
			if (effector == null || !effector.useOneWay || other.isTrigger) return true;
			return (effector.colliderMask & (1 << body.gameObject.layer)) != 0 && body.velocity.y <= 0f && bottomBefore >= top - 0.01f;
		}
	}
}
