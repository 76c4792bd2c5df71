// Stand-in for Unity's rendering side with all drawing left out: sprites with a name and a size,
// renderers and 2D colliders with their bounds, the camera's screen-to-world mapping, Screen and GUI.
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Sprite : Object
	{
		internal Rect rect;

		// At Unity's 100 pixels to a world unit.
		internal Vector3 size => new Vector3(rect.width / 100f, rect.height / 100f, 0f);

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { rect = rect };
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public string sortingLayerName;
		public int sortingOrder;

		// Centred on the object, the sprite's size times the object's scale.
		public Bounds bounds => SizedBounds(transform, sprite);

		internal static Bounds SizedBounds(Transform t, Sprite s)
		{
			Vector3 size = s == null ? Vector3.zero : s.size, scale = t.lossyScale;
			return new Bounds(t.position, new Vector3(System.Math.Abs(size.x * scale.x), System.Math.Abs(size.y * scale.y), 0f));
		}
	}

	// Fitted to the object's sprite, as Unity fits a new collider.
	public class Collider2D : Behaviour
	{
		public Bounds bounds => SpriteRenderer.SizedBounds(transform, GetComponent<SpriteRenderer>()?.sprite);
	}

	public class BoxCollider2D : Collider2D { }

	public class PolygonCollider2D : Collider2D { }

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;

		public static Camera main => Player.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float UnitsPerPixel => 2f * orthographicSize / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x - Screen.width / 2f) * UnitsPerPixel, p.y + (position.y - Screen.height / 2f) * UnitsPerPixel, p.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - p.x) / UnitsPerPixel, Screen.height / 2f + (position.y - p.y) / UnitsPerPixel, 0f);
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;

		public static void DrawTexture(Rect position, Texture image) { }
	}
}
