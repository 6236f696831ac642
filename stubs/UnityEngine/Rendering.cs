// Stand-in of the Unity engine (camera, renderers, materials, sprites, text meshes, particles), for running the scripts without Unity.
namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		Material _material;
		public bool enabled { get; set; } = true;
		public Material material { get { return _material ?? (_material = new Material()); } }
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		/// The active camera tagged "MainCamera", else the first active camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject g in Engine.Objects)
					if (g.activeInHierarchy)
						foreach (Camera c in g.GetComponents<Camera>())
						{
							if (!c.enabled) continue;
							if (g.CompareTag("MainCamera")) return c;
							if (first == null) first = c;
						}
				return first;
			}
		}

		/// A ray from the camera's position through the screen point.
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1f)) - transform.position);
		}

		/// The point under the screen point at depth p.z in front of the camera (perspective, fieldOfView tall).
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * p.z, aspect = (float)Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3((2f * p.x / Screen.width - 1f) * h * aspect, (2f * p.y / Screen.height - 1f) * h, p.z);
		}
	}
}
