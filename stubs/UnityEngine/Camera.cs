// Stand-in for Unity's Camera: view settings and screen/viewport/world conversions for a camera looking along +z (rotation ignored).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float? aspectSet;

        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; } = -1f;
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public RenderTexture targetTexture { get; set; }

        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;

        public float aspect
        {
            get => aspectSet ?? (float)pixelWidth / pixelHeight;
            set => aspectSet = value;
        }

        /// <summary>
        /// Render has an empty body here, so nothing is drawn into targetTexture or the screen;
        /// Unity's Camera.Render renders the camera's view at once.
        /// </summary>
        public void Render()
        {
        }

        // Half the view's height at a distance in front of the camera.
        float HalfHeight(float distance)
        {
            return orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 cam = transform.position;
            float h = HalfHeight(v.z);
            return new Vector3(cam.x + (v.x - 0.5f) * 2f * h * aspect, cam.y + (v.y - 0.5f) * 2f * h, cam.z + v.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 cam = transform.position;
            float d = p.z - cam.z;
            float h = HalfHeight(d);
            return new Vector3((p.x - cam.x) / (2f * h * aspect) + 0.5f, (p.y - cam.y) / (2f * h) + 0.5f, d);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            return ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
    }
}
