// Stand-in for the engine's built-in components: camera, colliders and 2D raycast, sprite
// renderer, animator and text and sprite assets. No rendering and no real physics.
namespace UnityEngine
{
	// Screen points map to world points one to one.
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 _position) { return _position; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal bool Overlaps(BoxCollider _other)
		{
			Vector3 t_Delta = (transform.position + center) - (_other.transform.position + _other.center);
			return Mathf.Abs(t_Delta.x) < (size.x + _other.size.x) * 0.5f && Mathf.Abs(t_Delta.y) < (size.y + _other.size.y) * 0.5f;
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset = Vector2.zero;
		public Vector2 size = new Vector2(1f, 1f);
	}

	public class PolygonCollider2D : Collider2D { }

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// A zero-length ray hits the active box whose area holds the point.
		public static RaycastHit2D Raycast(Vector2 _origin, Vector2 _direction)
		{
			foreach(BoxCollider2D t_Box in Object.FindObjectsOfType<BoxCollider2D>())
			{
				if(!t_Box.enabled) continue;
				Vector2 t_Delta = _origin - ((Vector2)t_Box.transform.position + t_Box.offset);
				if(Mathf.Abs(t_Delta.x) <= t_Box.size.x * 0.5f && Mathf.Abs(t_Delta.y) <= t_Box.size.y * 0.5f)
				{
					return new RaycastHit2D { collider = t_Box };
				}
			}
			return new RaycastHit2D();
		}
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Sprite sprite;
	}

	public class Sprite : Object { }

	public class Animator : Behaviour { }

	public class TextAsset : Object
	{
		public string text = string.Empty;
	}
}
