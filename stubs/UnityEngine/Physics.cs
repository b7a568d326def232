// Stand-in for Unity's picking (Camera, Ray, Collider, Physics.Raycast). Nothing is rendered
// here: each collider has a screen area, set by the host, standing in for what the camera
// shows of it, and a ray from a screen point hits the collider whose area holds that point.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public class Collider : Component
	{
		public bool enabled = true;

		// Stand-in only: where the object is seen on the screen, in pixels.
		public Rect screenArea;
	}

	public class BoxCollider : Collider
	{
	}

	public class Camera : Behaviour
	{
		// The first enabled camera of an active object.
		public static Camera main {
			get {
				foreach (GameObject gameObject in GameObject.scene) {
					Camera camera = gameObject.GetComponent<Camera> ();
					if (gameObject.activeSelf && camera != null && camera.enabled) {
						return camera;
					}
				}
				return null;
			}
		}

		// The ray starts at the screen point and looks into the screen.
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (new Vector3 (position.x, position.y, 0f), new Vector3 (0f, 0f, 1f));
		}
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit ();
			foreach (GameObject gameObject in GameObject.scene) {
				Collider collider = gameObject.GetComponent<Collider> ();
				if (gameObject.activeSelf && collider != null && collider.enabled && collider.screenArea.Contains (origin)) {
					hitInfo.collider = collider;
					return true;
				}
			}
			return false;
		}
	}
}
